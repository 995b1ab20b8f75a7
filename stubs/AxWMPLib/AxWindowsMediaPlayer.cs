// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer), a host
// program that no registry serves. It is a plain control that keeps what its callers read and set:
// the URL (setting it makes a one-item playlist and the current media, as the player does)
// and the playlist. It plays nothing; it shows the media's name.
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WMPLib;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private readonly WMPPlaylist playlist = new WMPPlaylist();
        private readonly WMPControls controls = new WMPControls();
        private IWMPMedia media;
        private string url = "";

        public AxWindowsMediaPlayer()
        {
            BackColor = Color.Black;
            ForeColor = Color.White;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>The saved ActiveX state the designer assigns; kept, not read.</summary>
        [Browsable(false)]
        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public string URL
        {
            get { return url; }
            set
            {
                url = value ?? "";
                playlist.clear();
                media = null;
                if (url.Length > 0)
                {
                    media = new WMPMedia(url);
                    playlist.appendItem(media);
                }
                Invalidate();
            }
        }

        public IWMPControls Ctlcontrols
        {
            get { return controls; }
        }

        public IWMPMedia currentMedia
        {
            get { return media; }
        }

        public IWMPPlaylist currentPlaylist
        {
            get { return playlist; }
        }

        /// <summary>Closes the current media: stopped, nothing open.</summary>
        public void close()
        {
            controls.stop();
            media = null;
            url = "";
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (media != null)
                TextRenderer.DrawText(e.Graphics, Path.GetFileName(media.sourceURL), Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
