// Stand-in for Telerik UI for WinForms' docking (Telerik.WinControls.UI.Docking: RadDock,
// ToolTabStrip, ToolWindow, DocumentContainer), a commercial suite that no registry serves.
// Written from 009's calls: RadDock lays its strips side by side (the last shown one fills the
// rest; mirrored right to left), each strip shows its selected tool window under a caption, and
// showing or hiding a window or a strip lays the dock out again. Panels are not dragged, floated
// or auto-hidden by the user.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI.Docking
{
    /// <summary>
    /// Telerik's DockState also has TabbedDocument and AutoHide, which this stub leaves out.
    /// </summary>
    public enum DockState
    {
        Docked,
        Hidden,
        Floating,
    }

    public enum AutoHidePosition
    {
        Right,
    }

    /// <summary>
    /// Telerik also has Absolute and Relative modes. Here each shown panel except the one that
    /// fills keeps its AbsoluteSize width, capped at the dock's width.
    /// </summary>
    public enum SplitPanelSizeMode
    {
        Auto,
        Fill,
    }

    [Flags]
    public enum ToolStripCaptionButtons
    {
        None = 0,
        Close = 1,
        AutoHide = 2,
        All = Close | AutoHide,
    }

    /// <summary>A panel's size in its dock; changing it lays the dock out again.</summary>
    public class SplitPanelSizeInfo
    {
        private readonly Control owner;
        private Size absoluteSize = new Size(200, 200);

        internal SplitPanelSizeInfo(Control owner)
        {
            this.owner = owner;
        }

        public Size AbsoluteSize
        {
            get { return absoluteSize; }
            set
            {
                absoluteSize = value;
                if (owner.Parent != null)
                    owner.Parent.PerformLayout();
            }
        }

        public SizeF AutoSizeScale { get; set; }

        public Size SplitterCorrection { get; set; }

        public SplitPanelSizeMode SizeMode { get; set; }
    }

    /// <summary>A panel of a RadDock (a tool strip or the document container).</summary>
    public class SplitPanel : RadControl
    {
        private bool shownByCaller = true;
        private bool layingOut;

        public SplitPanel()
        {
            SizeInfo = new SplitPanelSizeInfo(this);
        }

        public SplitPanelSizeInfo SizeInfo { get; private set; }

        public int SplitterWidth { get; set; }

        public bool Collapsed { get; set; }

        /// <summary>Whether the caller showed it (Show/Hide/Visible), whatever its parents are.</summary>
        internal bool ShownByCaller
        {
            get { return shownByCaller; }
        }

        internal virtual bool HasContent
        {
            get { return !Collapsed; }
        }

        internal void SetShownByLayout(bool value)
        {
            layingOut = true;
            try
            {
                Visible = value;
            }
            finally
            {
                layingOut = false;
            }
        }

        protected override void SetVisibleCore(bool value)
        {
            if (!layingOut)
            {
                shownByCaller = value;
                if (Parent is RadDock)
                {
                    base.SetVisibleCore(value && HasContent);
                    Parent.PerformLayout();
                    return;
                }
            }
            base.SetVisibleCore(value);
        }
    }

    public class ToolWindow : Panel
    {
        private DockState dockState = DockState.Docked;

        public ToolWindow()
        {
            ToolCaptionButtons = ToolStripCaptionButtons.All;
            PreviousDockState = DockState.Docked;
        }

        public string Caption { get; set; }

        /// <summary>
        /// This is internal and read-only here, and only Show and Hide change it. Telerik's
        /// ToolWindow has a public, settable DockState.
        /// </summary>
        internal DockState DockState
        {
            get { return dockState; }
        }

        public DockState PreviousDockState { get; set; }

        /// <summary>
        /// This is only stored. This stub's caption is a plain Label with no close or auto-hide
        /// buttons, which Telerik's strip caption draws.
        /// </summary>
        public ToolStripCaptionButtons ToolCaptionButtons { get; set; }

        internal ToolTabStrip TabStrip
        {
            get { return Parent as ToolTabStrip; }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                if (TabStrip != null)
                    TabStrip.UpdateCaption();
            }
        }

        /// <summary>Docks the window again in its strip, which shows it.</summary>
        public new void Show()
        {
            SetDockState(DockState.Docked);
        }

        /// <summary>Hides the window; a strip with no window left is hidden with it.</summary>
        public new void Hide()
        {
            SetDockState(DockState.Hidden);
        }

        private void SetDockState(DockState state)
        {
            if (dockState != state)
                PreviousDockState = dockState;
            dockState = state;
            if (TabStrip != null)
                TabStrip.PerformLayout();
            else
                base.Visible = state != DockState.Hidden;
            if (TabStrip != null && TabStrip.Parent != null)
                TabStrip.Parent.PerformLayout();
        }
    }

    public class ToolTabStrip : SplitPanel
    {
        private readonly Label caption = new Label();
        private int selectedIndex;

        public ToolTabStrip()
        {
            caption.Dock = DockStyle.Top;
            caption.Height = 22;
            caption.TextAlign = ContentAlignment.MiddleLeft;
            caption.BackColor = SystemColors.ActiveCaption;
            caption.ForeColor = SystemColors.ActiveCaptionText;
            Controls.Add(caption);
        }

        public bool CanUpdateChildIndex { get; set; }

        public AutoHidePosition AutoHidePosition { get; set; }

        /// <summary>The tool windows of the strip, in order.</summary>
        internal IList<ToolWindow> ToolWindows
        {
            get { return Controls.OfType<ToolWindow>().ToList(); }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value;
                PerformLayout();
            }
        }

        internal ToolWindow ActiveWindow
        {
            get
            {
                List<ToolWindow> shown = ToolWindows.Where(w => w.DockState != DockState.Hidden).ToList();
                if (shown.Count == 0)
                    return null;
                ToolWindow all = ToolWindows.ElementAtOrDefault(selectedIndex);
                return all != null && shown.Contains(all) ? all : shown[0];
            }
        }

        internal override bool HasContent
        {
            get { return ToolWindows.Any(w => w.DockState != DockState.Hidden); }
        }

        internal void UpdateCaption()
        {
            ToolWindow active = ActiveWindow;
            caption.Text = active == null ? "" : active.Text;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is ToolWindow)
            {
                e.Control.Dock = DockStyle.Fill;
                e.Control.BringToFront();
                PerformLayout();
            }
        }

        /// <summary>
        /// Only the active window shows and no tabs are drawn, so, unlike in Telerik's
        /// ToolTabStrip, the user cannot switch windows; only SelectedIndex does.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            ToolWindow active = ActiveWindow;
            foreach (ToolWindow window in ToolWindows)
                window.Visible = window == active;
            UpdateCaption();
            base.OnLayout(e);
        }
    }

    public class DocumentContainer : SplitPanel
    {
        internal override bool HasContent
        {
            get
            {
                RadDock dock = Parent as RadDock;
                return !Collapsed && (dock == null || dock.MainDocumentContainer != this || dock.MainDocumentContainerVisible);
            }
        }
    }

    public class RadDock : RadControl
    {
        private bool mainDocumentContainerVisible = true;

        public RadDock()
        {
            SplitterWidth = 4;
        }

        /// <summary>
        /// This is only stored here. In Telerik, setting ActiveWindow activates that window.
        /// </summary>
        public Control ActiveWindow { get; set; }

        public bool IsCleanUpTarget { get; set; }

        public DocumentContainer MainDocumentContainer { get; set; }

        public bool MainDocumentContainerVisible
        {
            get { return mainDocumentContainerVisible; }
            set
            {
                mainDocumentContainerVisible = value;
                PerformLayout();
            }
        }

        /// <summary>
        /// This is only a gap here. Telerik puts a splitter there that the user can drag to resize
        /// the panels.
        /// </summary>
        public int SplitterWidth { get; set; }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            List<SplitPanel> panels = Controls.OfType<SplitPanel>().ToList();
            List<SplitPanel> shown = panels.Where(p => p.ShownByCaller && p.HasContent).ToList();
            foreach (SplitPanel panel in panels)
                panel.SetShownByLayout(shown.Contains(panel));
            if (shown.Count == 0)
                return;

            Rectangle area = DisplayRectangle;
            int fill = shown.FindIndex(p => p.SizeInfo.SizeMode == SplitPanelSizeMode.Fill);
            if (fill < 0)
                fill = shown.Count - 1;
            int fixedWidth = 0;
            for (int i = 0; i < shown.Count; i++)
                if (i != fill)
                    fixedWidth += shown[i].SizeInfo.AbsoluteSize.Width + SplitterWidth;
            int fillWidth = Math.Max(0, area.Width - fixedWidth);

            int x = 0;
            bool mirrored = RightToLeft == RightToLeft.Yes;
            for (int i = 0; i < shown.Count; i++)
            {
                int width = i == fill ? fillWidth : Math.Min(shown[i].SizeInfo.AbsoluteSize.Width, area.Width);
                int left = mirrored ? area.Right - x - width : area.Left + x;
                shown[i].Dock = DockStyle.None;
                shown[i].Bounds = new Rectangle(left, area.Top, width, area.Height);
                x += width + SplitterWidth;
            }
        }
    }
}
