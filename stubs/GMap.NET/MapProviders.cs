// Stand-in for the GMap.NET map providers: the tile servers and geocoders cannot be reached here,
// so a provider is only its identity.
using System;
using System.Net;

namespace GMap.NET.MapProviders
{
    public abstract class GMapProvider
    {
        public static IWebProxy WebProxy { get; set; }

        public abstract Guid Id { get; }
        public abstract string Name { get; }
    }

    public class GoogleMapProvider : GMapProvider
    {
        public static readonly GoogleMapProvider Instance = new GoogleMapProvider();
        private static readonly Guid id = new Guid("D7287DA0-A7FF-405F-8166-B6BAF26D066C");
        public override Guid Id { get { return id; } }
        public override string Name { get { return "GoogleMap"; } }
    }

    public static class GMapProviders
    {
        public static GMapProvider TryGetProvider(Guid id)
        {
            return id == GoogleMapProvider.Instance.Id ? GoogleMapProvider.Instance : null;
        }
    }
}
