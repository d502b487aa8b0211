// Stand-in for Windows Media Player (a device and host program; there is no sound here). It keeps
// the playlist it is given and writes one console line for each item it plays, so that what an
// alert would play can be seen; Log keeps the same lines.
using System;
using System.Collections.Generic;

namespace WMPLib
{
    public interface IWMPMedia
    {
        string sourceURL { get; }
    }

    public class WindowsMediaPlayer
    {
        public static readonly List<string> Log = new List<string>();

        private class Media : IWMPMedia
        {
            public string sourceURL { get; set; }
        }

        public class Playlist : IWMPPlaylist
        {
            public readonly List<IWMPMedia> Items = new List<IWMPMedia>();
            public void clear() { Items.Clear(); }
            public void appendItem(IWMPMedia pIWMPMedia) { Items.Add(pIWMPMedia); }
            // The COM type's vtable gaps; nothing calls them.
            void IWMPPlaylist._VtblGap1_9() { }
            void IWMPPlaylist._VtblGap2_1() { }
        }

        public class Controls
        {
            private readonly WindowsMediaPlayer player;
            internal Controls(WindowsMediaPlayer owner) { player = owner; }

            public void play()
            {
                foreach (IWMPMedia item in ((Playlist)player.currentPlaylist).Items) Write("play " + item.sourceURL);
            }

            public void stop() { Write("stop"); }
        }

        public class Settings
        {
            public int volume { get; set; } = 50;
        }

        public class PlaylistCollection
        {
            public IWMPPlaylist newPlaylist(string bstrName) { return new Playlist(); }
        }

        private IWMPPlaylist playlist = new Playlist();
        private string url;

        public WindowsMediaPlayer()
        {
            controls = new Controls(this);
        }

        public Controls controls { get; private set; }
        public Settings settings { get; } = new Settings();
        public PlaylistCollection playlistCollection { get; } = new PlaylistCollection();

        /// <summary>
        /// Setting a URL makes it the whole playlist, as opening one file does.
        /// </summary>
        public string URL
        {
            get { return url; }
            set
            {
                url = value;
                playlist = new Playlist();
                playlist.appendItem(newMedia(value));
            }
        }

        public IWMPMedia newMedia(string bstrURL) { return new Media { sourceURL = bstrURL }; }

        public IWMPPlaylist currentPlaylist
        {
            get { return playlist; }
            set { playlist = value; }
        }

        private static void Write(string line)
        {
            Log.Add(line);
            Console.WriteLine("WindowsMediaPlayer: " + line);
        }
    }
}
