// Stand-in for the licence dongle vendor's .NET API (Aladdin.HASP), which no registry serves and
// which drives a USB device. It holds only the members that HaspDLL calls and answers as the API
// does when no key is attached: every login and query reports HaspNotFound, and nothing can be
// read or written. It makes no key.
namespace Aladdin.HASP
{
    public enum HaspStatus
    {
        StatusOk = 0,
        HaspNotFound = 7,
        NotLoggedIn = 9,
    }

    public enum HaspFileId
    {
        Main = 0xfff0,
        License = 0xfff2,
    }

    public class HaspFeature
    {
        private readonly int id;

        private HaspFeature(int id)
        {
            this.id = id;
        }

        public static HaspFeature Default
        {
            get { return new HaspFeature(0); }
        }

        public static HaspFeature ProgNumDefault
        {
            get { return FromProgNum(0); }
        }

        public static HaspFeature FromProgNum(int progNum)
        {
            return new HaspFeature(progNum);
        }

        public override string ToString()
        {
            return id.ToString();
        }
    }

    public class HaspFile
    {
        public int FilePos { get; set; }

        public HaspStatus FileSize(ref int size)
        {
            return HaspStatus.NotLoggedIn;
        }

        public HaspStatus Write(byte value) { return HaspStatus.NotLoggedIn; }

        public HaspStatus Write(short value) { return HaspStatus.NotLoggedIn; }

        public HaspStatus Write(ushort value) { return HaspStatus.NotLoggedIn; }

        public HaspStatus Read(ref byte value) { return HaspStatus.NotLoggedIn; }

        public HaspStatus Read(ref ushort value) { return HaspStatus.NotLoggedIn; }
    }

    public class Hasp
    {
        public Hasp(HaspFeature feature)
        {
        }

        public HaspStatus Login(string vendorCode)
        {
            return HaspStatus.HaspNotFound;
        }

        public HaspStatus Login(string vendorCode, string scope)
        {
            return HaspStatus.HaspNotFound;
        }

        public HaspStatus Logout()
        {
            return HaspStatus.NotLoggedIn;
        }

        public HaspFile GetFile()
        {
            return new HaspFile();
        }

        public HaspFile GetFile(HaspFileId fileId)
        {
            return new HaspFile();
        }

        public HaspStatus GetSessionInfo(string format, ref string info)
        {
            return HaspStatus.NotLoggedIn;
        }

        public static HaspStatus GetInfo(string scope, string format, string vendorCode, ref string info)
        {
            return HaspStatus.HaspNotFound;
        }

        public static HaspStatus Detach(string action, string scope, string vendorCode, string recipient, ref string info)
        {
            return HaspStatus.HaspNotFound;
        }
    }
}
