using System;
using System.Runtime.InteropServices;

namespace WMPLib
{
    /// <summary>
    /// Only the members used here are declared; each DispId must match the COM type. The gaps
    /// stand for the undeclared members before them (count, name get and set, attributeCount,
    /// attributeName, Item, getItemInfo, setItemInfo, isIdentical; insertItem), so that each
    /// call reaches its own vtable slot.
    /// </summary>
    [Guid("D5F0F4F1-130C-11d3-B14E-00C04F79FAA6")]
    [ComImport]
    [TypeIdentifier]
    public interface IWMPPlaylist
    {
        void _VtblGap1_9();

        [DispId(205)]
        void clear();

        void _VtblGap2_1();

        [DispId(207)]
        void appendItem([In] [MarshalAs(UnmanagedType.Interface)] IWMPMedia pIWMPMedia);
    }
}
