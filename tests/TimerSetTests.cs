using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using TS_500PC;
using TS_500PC.Base;
using TS_500PC.Logic;
using Xunit;

namespace Tests
{
    /// <summary>応答/タイマー (frmTimerSet) against the device stand-in stubs/device_control_port.py.</summary>
    public class TimerSetTests : IDisposable
    {
        private Process _Device;
        private frmTimerSet _Form;
        private Timer _Answer;
        private readonly BlockingCollection<string> _DeviceLines = new BlockingCollection<string>();
        /// <summary>What the dialogs opened over the form showed: message box texts and frmCheckData rows.</summary>
        private readonly List<string> _Shown = new List<string>();

        /// <summary>A fresh database pointing Network/IpAddress at 127.0.0.1 and ControlPort at a free port; the stand-in listens there unless args is null.</summary>
        private void Settings(params string[] args)
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            TestData.FreshDatabase();
            TestData.Sql("UPDATE t_Setting SET KeyValue = CASE KeyName WHEN 'IpAddress' THEN '127.0.0.1' ELSE :p01 END " +
                "WHERE Section = 'Network' AND KeyName IN ('IpAddress', 'ControlPort')", port);
            Assert.True(new CSettingLogic().ReadInitSelect(ref ProgramBase._stInitSelect));
            ProgramBase._stSecurity.init(ref ProgramBase._stSecurity);
            if (args == null) return;
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            _Device = Process.Start(new ProcessStartInfo("python3", "stubs/device_control_port.py " + port + " " + string.Join(" ", args))
            { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true });
            _Device.OutputDataReceived += (s, e) => { if (e.Data != null) _DeviceLines.Add(e.Data); };
            _Device.BeginOutputReadLine();
            Expect("listening " + port);
        }

        /// <summary>Waits for the stand-in to report a line (a command it handled), skipping others such as keep-alives.</summary>
        private void Expect(string line)
        {
            string got;
            while (_DeviceLines.TryTake(out got, 10000))
            {
                if (got == line) return;
            }
            Assert.Fail("the device stand-in did not report: " + line);
        }

        /// <summary>Opens the form as the main menu does and answers each dialog over it: OK to message boxes, 続行 to frmCheckData, 開始 to frmMoveUp.</summary>
        private frmTimerSet Open()
        {
            frmTimerSet form = _Form = new frmTimerSet();
            Timer answer = _Answer = new Timer { Interval = 100 };
            HashSet<Form> clicked = new HashSet<Form>();
            answer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                {
                    if (f is frmCheckData)
                    {
                        _Shown.AddRange(f.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                        f.DialogResult = DialogResult.OK;
                    }
                    else if (f is frmMoveUp && clicked.Add(f))
                    {
                        f.BeginInvoke(new Action(f.Controls.OfType<Button>().First(b => b.Text == "開始").PerformClick));
                    }
                    else if (TestData.Field(f.GetType(), "msgbox_text") != null)
                    {
                        _Shown.Add((string)TestData.Field(f.GetType(), "msgbox_text").GetValue(f));
                        f.Close();
                    }
                }
            };
            answer.Start();
            form.Show();
            Pump(() => form.IsDisposed || Field<Button>(form, "btnReturn").Enabled);
            return form;
        }

        private static void Pump(Func<bool> until)
        {
            for (DateTime end = DateTime.Now.AddSeconds(15); !until() && DateTime.Now < end; System.Threading.Thread.Sleep(20))
            {
                Application.DoEvents();
            }
            Assert.True(until());
        }

        private static T Field<T>(object form, string name)
        {
            return (T)TestData.Field(form.GetType(), name).GetValue(form);
        }

        public void Dispose()
        {
            _Answer?.Dispose();
            _Form?.Dispose();
            if (_Device != null && !_Device.HasExited) _Device.Kill();
        }

        [Fact]
        public void TimerSet_ShowsTheStatus_SendsEachChoice_ChecksUnrecorded_MovesUp_AndUnlocksOnClose()
        {
            Settings("--mode", "3");
            frmTimerSet form = Open();
            Expect("lock 1");
            Assert.Equal("応答解除中/タイマー応答中", Field<Label>(form, "lblResponseStatus").Text + "/" + Field<Label>(form, "lblTimerStatus").Text);
            Assert.Equal(new[] { false, true }, new[] { Field<bool>(form, "_ResponseMode"), Field<bool>(form, "_TimerMode") });

            foreach (var (answer, timer, code) in new[] { (true, false, 2), (false, false, 1), (false, true, 3), (true, true, 4) })
            {
                _Shown.Clear();
                Field<RadioButton>(form, answer ? "rdbResponceTrue" : "rdbResponceFalse").Checked = true;
                Field<RadioButton>(form, timer ? "rdbTimerTrue" : "rdbTimerFalse").Checked = true;
                TestData.Call(form, "btnOk_Click", null, EventArgs.Empty);
                Expect("mode " + code);
                Assert.Equal((answer ? "応答セット中" : "応答解除中") + (timer ? "タイマー応答中" : "タイマー解除中"),
                    Field<Label>(form, "lblResponseStatus").Text + Field<Label>(form, "lblTimerStatus").Text);
                // The default lists: answer 1,2,3 and timer 300 assigned, 1 and 2 recorded.
                string unrecorded = code == 2 ? "割付されている案内メッセージ3が録音されていません。（不足）"
                    : code == 1 ? null : "挨拶メッセージが録音されていません。（不足）";
                Assert.Equal(new[] { unrecorded, "設定を更新しました。" }.Where(t => t != null), _Shown);
            }
            Assert.True(Field<Button>(form, "btnMovingSet").Enabled);
            TestData.Call(form, "btnMovingSet_Click", null, EventArgs.Empty);
            Expect("moveup");
            Assert.False(form.IsDisposed);

            form.Close();
            Expect("lock 0");
        }

        [Fact]
        public void Send_RefusedByTheDevice_KeepsTheFormOpen_AndStillUnlocksOnClose()
        {
            Settings("--mode", "4", "--set-error", "205");
            frmTimerSet form = Open();
            Expect("lock 1");
            Field<RadioButton>(form, "rdbResponceFalse").Checked = true;
            Field<RadioButton>(form, "rdbTimerFalse").Checked = true;
            TestData.Call(form, "btnOk_Click", null, EventArgs.Empty);
            Expect("mode 1 refused 205");
            Assert.Equal(new[] { "設定更新に失敗しました。\r\n（装置操作中）" }, _Shown);
            Assert.False(form.IsDisposed);

            form.Close();
            Expect("lock 0");
        }

        [Fact]
        public void MoveUp_WhenTheDeviceIsGone_EndsTheSessionAndClosesTheForm()
        {
            Settings("--mode", "4");
            frmTimerSet form = Open();
            _Device.Kill();
            _Device.WaitForExit();
            TestData.Call(form, "btnMovingSet_Click", null, EventArgs.Empty);
            Assert.True(form.IsDisposed);
            Assert.Equal(new[] { "本体装置との通信に失敗しました。" }, _Shown);
        }

        [Fact]
        public void TimerSet_WithNoDeviceListening_ShowsTheErrorAndCloses()
        {
            Settings(null);
            frmTimerSet form = Open();
            Assert.True(form.IsDisposed);
            Assert.Equal(new[] { "本体装置との接続に失敗しました。" }, _Shown);
            Assert.Contains("本体装置との接続に失敗しました。", TestData.ReadLog());
        }
    }
}
