// Stand-in for Dynamsoft Dynamic .NET TWAIN (Dynamsoft.DotNet.TWAIN), a scanner SDK that no
// registry serves and that drives TWAIN devices. It answers as the SDK does on a machine with no
// scanner attached: no source, so selecting or opening one fails, capability queries return no
// items, and nothing is acquired.
using System.Windows.Forms;
using Dynamsoft.DotNet.TWAIN.Enums;

namespace Dynamsoft.DotNet.TWAIN.Enums
{
    public enum TWCapability
    {
        ICAP_YRESOLUTION = 0x1119,
    }

    public enum TWCapType
    {
        TWTY_BOOL = 6,
        TWTY_FIX32 = 7,
    }
}

namespace Dynamsoft.DotNet.TWAIN
{
    /// <summary>A TWAIN failure (the stand-in raises none: with no source, calls answer false).</summary>
    public class TwainException : System.Exception
    {
        public TwainException(string message)
            : base(message)
        {
        }
    }

    public class DynamicDotNetTwain : Control
    {
        public DynamicDotNetTwain(string productKey)
        {
        }

        public TWCapability Capability { get; set; }

        public TWCapType CapType { get; set; }

        /// <summary>The number of TWAIN sources: none is attached.</summary>
        public short SourceCount
        {
            get { return 0; }
        }

        public string SourceNameItems(short index)
        {
            return "";
        }

        public bool SelectSourceByIndex(int index)
        {
            return false;
        }

        public bool OpenSource()
        {
            return false;
        }

        public bool CloseSource()
        {
            return true;
        }

        /// <summary>Reads the capability: with no open source, nothing.</summary>
        public bool CapGet()
        {
            CapNumItems = 0;
            return false;
        }

        public int CapNumItems { get; private set; }

        public double GetCapItems(int index)
        {
            return 0;
        }

        public bool AcquireImage()
        {
            return false;
        }
    }
}
