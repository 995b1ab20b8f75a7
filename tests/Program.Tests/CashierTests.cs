using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Program.Tests
{
    public class CashierTests
    {
        // What the host passes: the user settings, the users' rights and the POS stations.
        private const string UserConfig = "[{\"UserID\":1,\"Option\":44,\"Value\":\"0\"}]";
        private const string UsersAccess = "[{\"UserID\":1,\"Access\":10,\"Value\":1}]";
        private const string Stations = "[{\"Pos\":1,\"Dungle\":0,\"Name\":\"POS 1\",\"DataPath\":\"data\",\"DataBase\":\"pos\",\"ServerName\":\"127.0.0.1\",\"User1\":1,\"User2\":0,\"ComputerName\":\"\"}]";

        [Fact]
        public void StartAppOpensTheLoginWithTheStations()
        {
            string[] stations = null;
            RunStartApp(form =>
            {
                stations = ((ComboBox)Find(form, "cmbPosStation")).Items.Cast<object>().Select(o => o.ToString()).ToArray();
            });
            Assert.Equal(new[] { "POS 1" }, stations);
        }

        /// <summary>
        /// Starts the cashier as the host does; act runs on the login window once it is shown,
        /// and every window still open afterwards is closed.
        /// </summary>
        private static void RunStartApp(Action<Form> act)
        {
            Timer timer = new Timer { Interval = 200 };
            bool done = false;
            timer.Tick += (s, e) =>
            {
                if (!done)
                {
                    Form login = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "frmLoginCahier");
                    if (login == null) return;
                    done = true;
                    act(login);
                }
                foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToArray())
                    f.Close();
            };
            timer.Start();
            Host.Program.Call("CashierDLL.Startup", "StartApp", new[] { "", "", Directory.GetCurrentDirectory(), "0", UserConfig, UsersAccess, Stations, "", "" });
            timer.Dispose();
            Assert.True(done);
        }

        private static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true).Single();
        }
    }
}
