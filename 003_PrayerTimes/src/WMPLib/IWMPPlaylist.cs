using System;
using System.Runtime.InteropServices;

namespace WMPLib
{
    /// <summary>
    /// Only the members used here are declared; each DispId must match the COM type.
    /// </summary>
    [Guid("D5F0F4F1-130C-11d3-B14E-00C04F79FAA6")]
    [ComImport]
    [TypeIdentifier]
    public interface IWMPPlaylist
    {
        [DispId(205)]
        void clear();

        [DispId(207)]
        void appendItem([In] [MarshalAs(UnmanagedType.Interface)] IWMPMedia pIWMPMedia);
    }
}
