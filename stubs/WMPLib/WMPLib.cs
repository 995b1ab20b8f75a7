// Stand-in for the Windows Media Player type library (WMPLib, Interop.WMPLib), a host program's
// COM interfaces that no registry serves. It holds the media, playlist and controls that 009
// reads; they keep state (the playlist's items, the play state) and play nothing.
using System.Collections.Generic;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3,
    }

    public interface IWMPMedia
    {
        string sourceURL { get; }
        string name { get; }
    }

    public interface IWMPPlaylist
    {
        int count { get; }
        IWMPMedia get_Item(int lIndex);
        void appendItem(IWMPMedia pIWMPMedia);
        void removeItem(IWMPMedia pIWMPMedia);
        void clear();
    }

    public interface IWMPControls
    {
        void play();
        void stop();
        void pause();
    }

    /// <summary>A media item: the file or address it plays.</summary>
    public class WMPMedia : IWMPMedia
    {
        public WMPMedia(string url)
        {
            sourceURL = url ?? "";
        }

        public string sourceURL { get; private set; }

        public string name
        {
            get { return System.IO.Path.GetFileNameWithoutExtension(sourceURL); }
        }
    }

    public class WMPPlaylist : IWMPPlaylist
    {
        private readonly List<IWMPMedia> items = new List<IWMPMedia>();

        public int count
        {
            get { return items.Count; }
        }

        public IWMPMedia get_Item(int lIndex)
        {
            return items[lIndex];
        }

        public void appendItem(IWMPMedia pIWMPMedia)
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

    /// <summary>Play, stop and pause change the play state; nothing is played.</summary>
    public class WMPControls : IWMPControls
    {
        public WMPPlayState playState { get; private set; }

        public void play()
        {
            playState = WMPPlayState.wmppsPlaying;
        }

        public void stop()
        {
            playState = WMPPlayState.wmppsStopped;
        }

        public void pause()
        {
            playState = WMPPlayState.wmppsPaused;
        }
    }
}
