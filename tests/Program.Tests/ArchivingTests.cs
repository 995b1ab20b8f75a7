using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Program.Tests
{
    [Collection("Archiving: the current folder is the process's")]
    public class ArchivingTests
    {
        /// <summary>Runs the body in a new empty folder as the current directory (the part reads Connection\ there).</summary>
        private static void InTempFolder(Action<string> body)
        {
            string old = Directory.GetCurrentDirectory();
            string dir = Path.Combine(Path.GetTempPath(), "archiving-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
            try
            {
                body(dir);
            }
            finally
            {
                Directory.SetCurrentDirectory(old);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>Closes every open form (message boxes included) from a timer while the body runs; returns how many.</summary>
        private static int ClosingDialogs(Action body)
        {
            int closed = 0;
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    closed++;
                    f.Close();
                }
            };
            timer.Start();
            try
            {
                body();
            }
            finally
            {
                timer.Stop();
            }
            return closed;
        }

        [Fact]
        public void OpenConnectionSettingsShowsTheConnectionForm()
        {
            InTempFolder(dir =>
            {
                new ArchivingIntegrationDll.ArchivingIntegration().OpenConnectionSettings();
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "UsersOptions");
                Assert.NotNull(form);
                try
                {
                    Assert.True(form.Visible);
                    Assert.Equal(RightToLeft.Yes, form.RightToLeft);
                    // first run: the form creates the Connection folder with its two files
                    Assert.True(File.Exists(Path.Combine(dir, "Connection", "ConnectionString1.txt")));
                }
                finally
                {
                    form.Close();
                }
            });
        }

        [Fact]
        public void LoginWithNoServerReachableFailsAndLogs()
        {
            InTempFolder(dir =>
            {
                // connection settings as the settings form writes them, pointing at a closed port here
                Assembly part = typeof(ArchivingIntegrationDll.ArchivingIntegration).Assembly;
                MethodInfo encrypt = part.GetType("ArchivingIntegrationDll.Util").GetMethod("Encrypt");
                Directory.CreateDirectory(Path.Combine(dir, "Connection"));
                File.WriteAllText(Path.Combine(dir, "Connection", "ConnectionString1.txt"), "Server=127.0.0.1,1;DataBase=Archive;");
                File.WriteAllText(Path.Combine(dir, "Connection", "ConnectionString2.txt"),
                    (string)encrypt.Invoke(null, new object[] { "UID=sa;Password=none;", true }));

                // the error path shows the error (and may ask whether to change the settings): close it
                ArchivingIntegrationDll.ArchivingIntegration archiving = new ArchivingIntegrationDll.ArchivingIntegration();
                bool result = true;
                int closed = ClosingDialogs(() => result = archiving.Login("user", "secret"));

                Assert.False(result);
                Assert.True(closed > 0);
                Assert.Contains("SqlException", File.ReadAllText(Path.Combine(dir, "IntegrationLog.txt")));
                Assert.False(archiving.GetSessionState());
            });
        }

        [Fact]
        public void CallsWithoutASessionAreRefused()
        {
            ArchivingIntegrationDll.ArchivingIntegration archiving = new ArchivingIntegrationDll.ArchivingIntegration();
            System.Data.DataTable tasks = null;
            int closed = ClosingDialogs(() => tasks = archiving.GetTasks());
            Assert.Equal(1, closed);
            Assert.Equal(0, tasks.Columns.Count);
            Assert.False(archiving.GetSessionState());
        }
    }
}
