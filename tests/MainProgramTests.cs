using System.IO;
using System.Linq;
using System.Windows.Forms;
using TS_500PC;
using TS_500PC.Base;
using TS_500PC.Controls;
using TS_500PC.Logic;
using Xunit;

namespace Tests
{
    /// <summary>The main program (002): its start, the main menu, frmSystemInfo and frmSelectMachine with its address box.</summary>
    public class MainProgramTests
    {
        [Fact]
        public void Start_CreatesTheDatabaseAndFillsTheGlobals_AndOpensTheMenu()
        {
            if (File.Exists(TestData.DbPath)) File.Delete(TestData.DbPath);
            TestData.UnregisterIpcChannels();
            ProgramBase._stInitSelect = new stInitSelect();

            Assert.True((bool)TestData.Call(typeof(frmMainMenu).Assembly.GetType("TS_500PC.Program"), "Start"));

            Assert.True(File.Exists(TestData.DbPath));
            Assert.Equal("192.168.0.100", ProgramBase._stInitSelect.IpAdr);
            Assert.Equal(55100, ProgramBase._stInitSelect.Port);
            Assert.Equal(ActionMode.TS500_ExtSound, ProgramBase._stInitSelect.ActMode);
            Assert.Equal(2, ProgramBase._stSecurity.stUser.Length);
            Assert.Equal("0", ProgramBase._stSecurity.stUser[1].Auth5);
            Assert.Equal("30", ProgramBase._stSetting.ReservationTime);
            Assert.Equal("6", ProgramBase._stBSetting.RecCount);
            Assert.NotNull(ProgramBase._IpcCli);
            using (frmMainMenu menu = new frmMainMenu(false))
            {
                Assert.Contains("バージョン情報", menu.Controls[0].Controls.Cast<Control>().Select(c => c.Text));
            }
        }

        [Fact]
        public void SystemInfo_ShowsTheDatabaseVersionReadFromTheDatabase()
        {
            TestData.FreshDatabase();
            TestData.Sql("UPDATE t_Setting SET KeyValue = '1.0.2.0' WHERE Section = 'Base' AND KeyName = 'DatabaseVer'");
            object settings = typeof(frmSystemInfo).Assembly.GetType("TS_500PC.Properties.Settings").GetProperty("Default").GetValue(null);
            settings.GetType().GetProperty("ServiceMode").SetValue(settings, true);
            using (frmSystemInfo form = new frmSystemInfo(false))
            {
                TestData.Call(form, "frmSystemInfo_Load", null, System.EventArgs.Empty);
                Label read = (Label)TestData.Field(typeof(frmSystemInfo), "lblReadDbVerson").GetValue(form);
                Assert.Equal("(1.0.2.0)", read.Text);
                Assert.Equal("Ver.1.0.3.0", ((Label)TestData.Field(typeof(frmSystemInfo), "lblDbVerson").GetValue(form)).Text);
            }
        }

        [Fact]
        public void SelectMachine_ConnectWritesTheAddressAndPort_CancelChangesNothing()
        {
            TestData.FreshDatabase();
            Assert.True(new CSettingLogic().ReadInitSelect(ref ProgramBase._stInitSelect));
            string[] shown = { "192.168.0.100", "55100" };
            foreach (var (button, entered) in new[] { ("btnConnect", new[] { "10.1.2.3", "55200" }), ("btnCancel", new[] { "10.9.9.9", "1" }) })
            {
                using (frmSelectMachine form = new frmSelectMachine())
                {
                    form.Show();
                    UCIPTextBox ip = (UCIPTextBox)TestData.Field(typeof(frmSelectMachine), "iptxbIpAdr").GetValue(form);
                    TextBox port = (TextBox)TestData.Field(typeof(frmSelectMachine), "txtPort").GetValue(form);
                    Assert.Equal(shown, new[] { ip.IPString, port.Text });
                    ip.IPString = entered[0];
                    port.Text = entered[1];
                    ((Button)TestData.Field(typeof(frmSelectMachine), button).GetValue(form)).PerformClick();
                    Assert.False(form.Visible);
                }
                shown = new[] { "10.1.2.3", "55200" };
                stInitSelect read = new stInitSelect();
                Assert.True(new CSettingLogic().ReadInitSelect(ref read));
                Assert.Equal(shown, new[] { read.IpAdr, read.Port.ToString() });
                Assert.Equal(shown, new[] { ProgramBase._stInitSelect.IpAdr, ProgramBase._stInitSelect.Port.ToString() });
            }
            using (frmSelectMachine form = new frmSelectMachine())
            {
                form.Show();
                ((TextBox)TestData.Field(typeof(frmSelectMachine), "txtPort").GetValue(form)).Text = "";
                var messages = TestData.AnswerMessageBoxes(((Button)TestData.Field(typeof(frmSelectMachine), "btnConnect").GetValue(form)).PerformClick);
                Assert.Contains("ポート番号", Assert.Single(messages));
                Assert.True(form.Visible);
            }
            stInitSelect kept = new stInitSelect();
            Assert.True(new CSettingLogic().ReadInitSelect(ref kept));
            Assert.Equal(shown, new[] { kept.IpAdr, kept.Port.ToString() });
            Assert.Equal(shown, new[] { ProgramBase._stInitSelect.IpAdr, ProgramBase._stInitSelect.Port.ToString() });
        }

        [Fact]
        public void IpTextBox_ClampsEachOctetWithItsMessage_AndJoinsTheString()
        {
            using (UCIPTextBox ip = new UCIPTextBox())
            {
                var messages = TestData.AnswerMessageBoxes(() =>
                {
                    ip.IP1 = "250";
                    ip.IP2 = "300";
                    ip.IP4 = "0";
                });
                Assert.Equal("223.255.0.1", ip.IPString);
                Assert.Equal(3, messages.Count);
                Assert.StartsWith("250 の入力は無効です。\r\n有効範囲は1から223まで", messages[0]);

                messages = TestData.AnswerMessageBoxes(() => ip.IP1 = "127");
                Assert.Equal("126", ip.IP1);
                Assert.Equal("127 の入力は無効です。", Assert.Single(messages));

                ip.IP3 = "";
                Assert.Equal("126.255.0.1", ip.IPString);
                ip.IPString = "10.1.2.3";
                Assert.Equal("10.1.2.3", ip.IP.ToString());
            }
        }

        [Fact]
        public void IpTextBox_NonDigitPaste_RestoresTheTextTheFieldHadOnEntry()
        {
            using (UCIPTextBox ip = new UCIPTextBox())
            {
                TextBox octet = (TextBox)TestData.Field(typeof(UCIPTextBox), "txtIP2").GetValue(ip);
                octet.Text = "12";
                TestData.Call(ip, "txtIP_Enter", octet, System.EventArgs.Empty);
                octet.Text = "1x";
                Assert.Equal("12", octet.Text);
            }
        }
    }
}
