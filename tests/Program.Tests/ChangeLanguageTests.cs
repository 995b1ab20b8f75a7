/*
 * Calls ChangeLanguage by class and method name through Host.Program.Call, first with "1" and then
 * with "0", and checks after each call that the current input layout name contains "US".
 */
using System.Windows.Forms;
using Xunit;

namespace Program.Tests
{
    public class ChangeLanguageTests
    {
        [Fact]
        public void HostSwitchesToTheUsLayoutAndLeavesItWhenNoArabicLayoutIsInstalled()
        {
            Host.Program.Call("ChangeLanguageDll.ChangeLanguageClass", "ChangeLanguage", new[] { "1" });
            Assert.Contains("US", InputLanguage.CurrentInputLanguage.LayoutName);
            Host.Program.Call("ChangeLanguageDll.ChangeLanguageClass", "ChangeLanguage", new[] { "0" });
            Assert.Contains("US", InputLanguage.CurrentInputLanguage.LayoutName);
        }
    }
}
