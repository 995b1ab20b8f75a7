/*
 * Checks the key-access parts on a machine with no key attached. The Host call to LogIn, HaspDLL's
 * id and licence-block reads, and Hasp's login and reading all report failure and leave their
 * default values. The settings-file constructor is checked for what it parses from a two-line
 * file.
 */
using System.IO;
using Xunit;

namespace Program.Tests
{
    public class HaspTests
    {
        [Fact]
        public void HostLogsInToTheLocalKeyAndIsRefusedWithNoKey()
        {
            Assert.Equal(false, Host.Program.Call("HaspDLL.HaspDLL", "LogIn", new[] { "" }));
        }

        [Fact]
        public void NoKeyGivesNoIdAndAnErrorForTheLicenceBlock()
        {
            HaspDLL.HaspDLL dll = new HaspDLL.HaspDLL();
            // id starts as "x" so that the later check proves GetHaspId clears it to "" instead of
            // leaving it as it was.
            string id = "x", message = "";
            Assert.False(dll.GetHaspId(ref id));
            Assert.Equal("", id);
            // The second argument is the block position, which the expected error text repeats
            // between dashes.
            dll.Read_Net_Hasp(ref message, "5");
            Assert.Equal("Error: Hasp Not Connected Or Position -5- Empty ", message);
        }

        [Fact]
        public void HaspReportsFailureAndKeepsUnsetValuesWithNoKey()
        {
            Hasp.Hasp hasp = new Hasp.Hasp("no-such-file.txt", "", "3");
            Hasp.MyStruct login = hasp.SingleLogin();
            Assert.False(login.Success);
            Assert.Equal("HaspNotFound", login.status);
            Assert.False(hasp.isLoggedIn());

            // HaspReadingProcess returns nothing, so its outcome is read from _haspStruct, which
            // still holds Version -1 and HaspID "0" after the failed login.
            hasp.HaspReadingProcess();
            Assert.False(hasp._haspStruct.HaspReadingProcessSuccess);
            Assert.Equal("Hasp not logged in", hasp._haspStruct.HaspReadingProcessReturnMessage);
            Assert.Equal(-1, hasp._haspStruct.Version);
            Assert.Equal("0", hasp._haspStruct.HaspID);

            Hasp.HaspStruct read = hasp.ReadFileWithoutLogin();
            Assert.False(read.HaspReadingProcessSuccess);
            Assert.Equal("0", read.HaspID);
        }

        [Fact]
        public void NetworkKeyFromTheSettingsFileIsRefusedWithNoKey()
        {
            string file = Path.GetTempFileName();
            // Line one is the host name and line two the offset; the test expects this to give
            // NetWork 1 and HaspOffset "4".
            File.WriteAllLines(file, new[] { "licence-host", "4" });
            Hasp.Hasp hasp = new Hasp.Hasp(file, "", "3");
            Assert.Equal(1, hasp._haspStruct.NetWork);
            Assert.Equal("4", hasp._haspStruct.HaspOffset);
            Assert.False(hasp.SingleLogin().Success);
            File.Delete(file);
        }
    }
}
