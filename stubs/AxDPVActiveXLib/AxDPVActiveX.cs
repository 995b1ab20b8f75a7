// Stand-in for the Debenu PDF viewer ActiveX control (AxDPVActiveXLib.AxDPVActiveX, the Windows
// Forms wrapper of a COM renderer that no registry serves). It is a plain control that keeps the
// state its callers read: the open file, its page count, the current page and the zoom, raising
// pageChanged as the viewer does. It renders no page: it paints the file's name and "page n of
// m". Its DQPL* calls go to the library the real viewer embeds, here the PDFLibrary stand-in.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DebenuPDFLibraryDLL1111;

namespace AxDPVActiveXLib
{
    public class _DDPVActiveXEvents_pageChangedEvent
    {
        public int page;

        public _DDPVActiveXEvents_pageChangedEvent(int page)
        {
            this.page = page;
        }
    }

    public delegate void _DDPVActiveXEvents_pageChangedEventHandler(object sender, _DDPVActiveXEvents_pageChangedEvent e);

    public class AxDPVActiveX : Control, ISupportInitialize
    {
        private readonly PDFLibrary library = new PDFLibrary("");
        private string fileName = "";
        private int currentPage;
        private int zoom = 100;

        public event _DDPVActiveXEvents_pageChangedEventHandler pageChanged;

        public AxDPVActiveX()
        {
            BackColor = SystemColors.AppWorkspace;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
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

        /// <summary>The open file ("" when none).</summary>
        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>Zoom in percent.</summary>
        public int Zoom
        {
            get { return zoom; }
            set
            {
                zoom = Math.Max(25, Math.Min(400, value));
                Invalidate();
            }
        }

        /// <summary>Opens a PDF file at its first page; the previous one stays loaded in the library.</summary>
        public int OpenFile(string file)
        {
            if (library.LoadFromFile(file, "") != 1)
                return 0;
            fileName = file;
            ShowPage(library.PageCount() > 0 ? 1 : 0);
            return 1;
        }

        private void ShowPage(int page)
        {
            currentPage = page;
            if (page > 0)
                library.SelectPage(page);
            Invalidate();
            if (pageChanged != null)
                pageChanged(this, new _DDPVActiveXEvents_pageChangedEvent(page));
        }

        public int GetCurrentPage()
        {
            return currentPage;
        }

        public void GotoPage(int page)
        {
            if (page >= 1 && page <= library.PageCount())
                ShowPage(page);
        }

        public void NextPage()
        {
            GotoPage(currentPage + 1);
        }

        public void PrevPage()
        {
            GotoPage(currentPage - 1);
        }

        public void ZoomIn()
        {
            zoom = Math.Min(zoom + 25, 400);
            Invalidate();
        }

        public void ZoomOut()
        {
            zoom = Math.Max(zoom - 25, 25);
            Invalidate();
        }

        /// <summary>Shows the library's selected document again (after DQPL calls changed it).</summary>
        public override void Refresh()
        {
            int count = library.PageCount();
            currentPage = count == 0 ? 0 : Math.Max(1, Math.Min(currentPage, count));
            if (currentPage > 0)
                library.SelectPage(currentPage);
            base.Refresh();
        }

        // ---- the embedded library ----

        public int DQPLPageCount()
        {
            return library.PageCount();
        }

        public int DQPLSelectedDocument()
        {
            return library.SelectedDocument();
        }

        public int DQPLRemoveDocument(int documentID)
        {
            int result = library.RemoveDocument(documentID);
            if (library.PageCount() == 0)
            {
                fileName = "";
                currentPage = 0;
            }
            Invalidate();
            return result;
        }

        public int DQPLSaveToFile(string file)
        {
            return library.SaveToFile(file);
        }

        public int DQPLSelectPage(int page)
        {
            return library.SelectPage(page);
        }

        public int DQPLPageRotation()
        {
            return library.PageRotation();
        }

        public int DQPLRotatePage(int pageRotation)
        {
            int result = library.RotatePage(pageRotation);
            Invalidate();
            return result;
        }

        public int DQPLPrintOptions(int pageScaling, int autoRotateCenter, string title)
        {
            return library.PrintOptions(pageScaling, autoRotateCenter, title);
        }

        public string DQPLGetPrinterNames()
        {
            return library.GetPrinterNames();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = fileName.Length == 0
                ? ""
                : string.Format("{0}\npage {1} of {2}   {3}%", Path.GetFileName(fileName), currentPage, library.PageCount(), zoom);
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
