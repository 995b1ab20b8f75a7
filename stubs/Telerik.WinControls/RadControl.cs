// Stand-in for the core of Telerik UI for WinForms (assembly Telerik.WinControls, namespace
// Telerik.WinControls), a commercial control suite that no registry serves. Written from 009's
// calls: RadControl is a UserControl that hosts one Windows Forms control doing the real work
// (Telerik.WinControls.UI builds on it) and hands its keys and clicks on as the control's own;
// RadElement keeps the element properties the designers set (RootElement, GetChildAt).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public enum RadDropDownStyle
    {
        DropDown,
        DropDownList,
    }

    public enum RadFitToSizeMode
    {
        FitToParentBounds,
    }

    public enum RadAutoSizeMode
    {
        Auto,
    }

    public enum GradientStyles
    {
        Solid,
    }

    /// <summary>An element of a control's tree: the properties the designers set, kept.</summary>
    public class RadElement
    {
        private string text = "";

        public RadElement()
        {
            Children = new RadElementCollection();
            AccessibleName = "";
            AccessibleDescription = "";
            ToolTipText = "";
            KeyTip = "";
        }

        public RadElementCollection Children { get; private set; }

        public virtual string Text
        {
            get { return text; }
            set { text = value ?? ""; }
        }

        public Padding Margin { get; set; }

        public ContentAlignment Alignment { get; set; }

        public Orientation TextOrientation { get; set; }

        public bool FlipText { get; set; }

        public float AngleTransform { get; set; }

        public string AccessibleName { get; set; }

        public string AccessibleDescription { get; set; }

        public bool StretchVertically { get; set; }

        public Size MinSize { get; set; }

        public string ToolTipText { get; set; }

        public string KeyTip { get; set; }

        public RadFitToSizeMode FitToSizeMode { get; set; }

        public RadAutoSizeMode AutoSizeMode { get; set; }

        public virtual bool RightToLeft { get; set; }
    }

    public class RadElementCollection : Collection<RadElement>
    {
    }

    /// <summary>An element that takes keys; its control raises them through it.</summary>
    public class RadItem : RadElement
    {
        public event KeyEventHandler KeyDown;

        public event KeyPressEventHandler KeyPress;

        protected internal virtual void OnKeyDown(KeyEventArgs e)
        {
            if (KeyDown != null)
                KeyDown(this, e);
        }

        protected internal virtual void OnKeyPress(KeyPressEventArgs e)
        {
            if (KeyPress != null)
                KeyPress(this, e);
        }
    }

    public class RootRadElement : RadElement
    {
    }

    /// <summary>
    /// The base of the stand-in's controls: a UserControl that hosts one Windows Forms control
    /// (HostedControl, docked to fill it) and raises that control's keys and clicks as its own.
    /// </summary>
    public class RadControl : UserControl, ISupportInitialize
    {
        private Control hosted;

        public RadControl()
        {
            RootElement = new RootRadElement();
            ThemeName = "";
        }

        [Browsable(false)]
        public RootRadElement RootElement { get; private set; }

        public string ThemeName { get; set; }

        public bool AllowShowFocusCues { get; set; }

        /// <summary>The element at an index of the root's children.</summary>
        public RadElement GetChildAt(int index)
        {
            return RootElement.Children[index];
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        /// <summary>The Windows Forms control that does the work.</summary>
        protected Control HostedControl
        {
            get { return hosted; }
            set
            {
                hosted = value;
                hosted.Dock = DockStyle.Fill;
                hosted.KeyDown += (s, e) => OnKeyDown(e);
                hosted.KeyPress += (s, e) => OnKeyPress(e);
                hosted.Click += (s, e) => OnClick(e);
                hosted.DoubleClick += (s, e) => OnDoubleClick(e);
                hosted.MouseDown += (s, e) => OnMouseDown(e);
                hosted.MouseUp += (s, e) => OnMouseUp(e);
                Controls.Add(hosted);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (hosted != null && hosted.CanFocus)
                hosted.Focus();
        }
    }
}
