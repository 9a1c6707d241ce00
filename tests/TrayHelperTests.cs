using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;
using TS_500PC.Base;
using TS_500PC.Logic;
using TS_500PC_MAG;
using Xunit;

namespace Tests
{
    /// <summary>The tray helper (001): settings read, scheduled start, reload on RegUp, logging.</summary>
    public class TrayHelperTests
    {
        private static frmMain _Form;

        /// <summary>
        /// The helper form without its constructor, so no timer runs and no IPC channel is taken in
        /// this process; the tests drive the one-second check themselves over an unpublished flag.
        /// </summary>
        private static frmMain Form()
        {
            if (_Form == null)
            {
                TestData.FreshDatabase();
                _Form = (frmMain)FormatterServices.GetUninitializedObject(typeof(frmMain));
                ProgramBase._IpcSrv = (CIpcServer)FormatterServices.GetUninitializedObject(typeof(CIpcServer));
                ProgramBase._IpcSrv.RemoteObject = new IpcRemoteObject();
            }
            return _Form;
        }

        private static void SetSchedule(string on, string mode, int week, int hour, int minute)
        {
            TestData.Sql("UPDATE t_Setting SET KeyValue = CASE KeyName WHEN 'AutoAccount' THEN :p01 WHEN 'AutoStartMode' THEN :p02 WHEN 'AutoStartWeek' THEN :p03 " +
                "WHEN 'AutoStartTimeHour' THEN :p04 ELSE :p05 END WHERE Section = 'AutoAccount'", on, mode, week, hour, minute);
        }

        /// <summary>Sets the schedule one minute ahead of now, then runs one timer check and returns the log lines it wrote.</summary>
        private static string RunCheckAt(string mode, Func<DateTime, int> week)
        {
            frmMain form = Form();
            for (int attempt = 0; ; attempt++)
            {
                DateTime target = DateTime.Now.AddMinutes(1);
                SetSchedule("1", mode, week(target), target.Hour, target.Minute);
                Assert.True(new CSettingLogic().ReadAutoAccount(ref ProgramBase._stAutoAccount));
                int before = TestData.ReadLog().Length;
                TestData.Call(form, "Timer_AutoDownload");
                // A minute that turned over between the setting and the check is tried once more.
                if (DateTime.Now.AddMinutes(1).Minute == target.Minute || attempt > 0)
                {
                    return TestData.ReadLog().Substring(before);
                }
            }
        }

        [Fact]
        public void ScheduledStart_InTheMinuteBefore_TriesTheMainProgramBesideItsOwnExe()
        {
            // The main program's exe is not beside the test host, so each due start logs its failure code -1.
            Assert.Contains("TS-500PC起動失敗（時集計）(-1)", RunCheckAt("0", t => 0));
            Assert.Contains("TS-500PC起動失敗（日集計）(-1)", RunCheckAt("1", t => 0));
            Assert.Contains("TS-500PC起動失敗（週集計）(-1)", RunCheckAt("2", t => (int)t.DayOfWeek));
        }

        [Fact]
        public void ScheduledStart_OnAnotherDayOfTheWeek_DoesNothing()
        {
            Assert.Equal(string.Empty, RunCheckAt("2", t => ((int)t.DayOfWeek + 1) % 7));
        }

        [Fact]
        public void RunningHelper_RefusesASecondStart_AndReloadsWhenAClientSetsRegUp()
        {
            TestData.FreshDatabase();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TS-500PC-MAG.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process helper = Process.Start(start))
            {
                try
                {
                    TestData.UnregisterIpcChannels();
                    IpcRemoteObject remote = new CIpcClient().RemoteObject;
                    Stopwatch sw = Stopwatch.StartNew();
                    while (true)
                    {
                        try { remote.RegUp = true; break; }
                        catch (Exception) when (sw.Elapsed.TotalSeconds < 20) { Thread.Sleep(200); }
                    }
                    Assert.True(remote.RegUp);
                    // A second start is refused while this helper runs.
                    Assert.False((bool)TestData.Call(typeof(frmMain).Assembly.GetType("TS_500PC_MAG.Program"), "LockInstanceFile"));
                    // The helper re-reads the settings within a second and then clears the flag.
                    sw.Restart();
                    while (remote.RegUp && sw.Elapsed.TotalSeconds < 3) Thread.Sleep(100);
                    Assert.False(remote.RegUp);
                }
                finally
                {
                    if (!helper.HasExited) helper.Kill();
                }
            }
        }

        [Fact]
        public void RegUp_WithUnreadableSettings_RetriesThreeTimesThenClearsTheFlag()
        {
            frmMain form = Form();
            TestData.Sql("DROP TABLE t_Setting");
            ProgramBase._IpcSrv.RemoteObject.RegUp = true;
            try
            {
                for (int i = 1; i <= 3; i++)
                {
                    TestData.Call(form, "Timer_AutoDownload");
                    Assert.True(ProgramBase._IpcSrv.RemoteObject.RegUp);
                    Assert.Equal(i, TestData.Field(typeof(frmMain), "_DbReadErrCnt").GetValue(form));
                }
                TestData.Call(form, "Timer_AutoDownload");
                Assert.False(ProgramBase._IpcSrv.RemoteObject.RegUp);
                Assert.Equal(0, TestData.Field(typeof(frmMain), "_DbReadErrCnt").GetValue(form));
                Assert.Contains("自動集計読み込みに失敗しました。", TestData.ReadLog());
            }
            finally
            {
                TestData.FreshDatabase();
            }
        }

        [Fact]
        public void TimerCheck_ThatFails_StillStartsTheTimerAgain()
        {
            frmMain form = Form();
            System.Timers.Timer timer = (System.Timers.Timer)TestData.Field(typeof(frmMain), "_Timer").GetValue(null);
            // A settings database without the start minute row: the reload on RegUp fails with an exception.
            TestData.Sql("DELETE FROM t_Setting WHERE Section = 'AutoAccount' AND KeyName = 'AutoStartTimeMinute'");
            ProgramBase._IpcSrv.RemoteObject.RegUp = true;
            try
            {
                Record.Exception(() => TestData.Call(form, "OnElapsed_TimersTimer", null, null));
                Assert.True(timer.Enabled);
            }
            finally
            {
                timer.Stop();
                ProgramBase._IpcSrv.RemoteObject.RegUp = false;
                TestData.FreshDatabase();
            }
        }

        [Fact]
        public void WriteTextLog_WritesOneLineWithTypeLabelAndCode()
        {
            int before = TestData.ReadLog().Length;
            ProgramBase.WriteTextLog(LogType.CAUTION, 0x1234, 0, "テスト");
            ProgramBase.WriteTextLog(LogType.ERROR, 1, 0, "エラー");
            string[] lines = TestData.ReadLog().Substring(before).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("注意,", lines[0]);
            Assert.Contains(",0x00001234,0x00000000,,テスト,", lines[0]);
            Assert.StartsWith("警告,", lines[1]);
        }
    }
}
