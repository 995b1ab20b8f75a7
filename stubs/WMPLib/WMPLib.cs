// Stand-in for the Windows Media Player type library (WMPLib, Interop.WMPLib), a host program's
// COM interfaces that no registry serves. It holds the media, playlist and controls that 009
// reads; they keep state (the playlist's items) and play nothing.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("AxInterop.WMPLib")]

namespace WMPLib
{
    public interface IWMPMedia
    {
        string sourceURL { get; }
    }

    public interface IWMPPlaylist
    {
        void removeItem(IWMPMedia pIWMPMedia);
        void clear();
    }

    public interface IWMPControls
    {
        void play();
        void stop();
    }

    /// <summary>A media item: the file or address it plays.</summary>
    public class WMPMedia : IWMPMedia
    {
        public WMPMedia(string url)
        {
            sourceURL = url ?? "";
        }

        public string sourceURL { get; private set; }
    }

    public class WMPPlaylist : IWMPPlaylist
    {
        private readonly List<IWMPMedia> items = new List<IWMPMedia>();

        internal void appendItem(IWMPMedia pIWMPMedia)
        {
            items.Add(pIWMPMedia);
        }

        public void removeItem(IWMPMedia pIWMPMedia)
        {
            items.Remove(pIWMPMedia);
        }

        public void clear()
        {
            items.Clear();
        }
    }

    /// <summary>Nothing is played.</summary>
    public class WMPControls : IWMPControls
    {
        public void play()
        {
        }

        public void stop()
        {
        }
    }
}
