/*
 * Runs a hidden tray form that, once a second, reloads the automatic aggregation settings when
 * asked over IPC, and launches TS-500PC.exe one minute before the scheduled start. The constructor
 * sets up the IPC server and two timers. The 100 ms Forms timer fires once to hide the form, and
 * the 1 s Timers timer drives Timer_AutoDownload. The settings are shared through
 * ProgramBase._stAutoAccount, which is loaded in frmMain_Load and reloaded when the remote
 * object's RegUp flag is set. _DbReadErrCnt carries failed reads from Load into the reload
 * retries.
 */
using System;
using System.Windows.Forms;
using TS_500PC.Base;
using TS_500PC.Logic;

namespace TS_500PC_MAG
{
    public partial class frmMain : Form
    {
        private const string APP_TITLE_TEXT_MAG = "FENTEBEX TS-500マネージャー";
		private static System.Timers.Timer _Timer = new System.Timers.Timer();
        private static System.Windows.Forms.Timer _StartTimer = new System.Windows.Forms.Timer();
        private const int RETRY_COUNT = 3;
	    /// <summary>
	    /// Counts consecutive failed settings reads, including one from frmMain_Load; it is
	    /// compared against RETRY_COUNT in Timer_AutoDownload.
	    /// </summary>
	    private int _DbReadErrCnt;

		public frmMain()
        {
            InitializeComponent();
          
            // Stored on ProgramBase so Timer_AutoDownload can poll RemoteObject.RegUp, which the
            // other side sets to request a settings reload.
            ProgramBase._IpcSrv = new CIpcServer();
			TskTray.Text = "TS-500PC-MAG";
            _StartTimer.Tick += new System.EventHandler(OnTick_FormsTimer);
            _StartTimer.Interval = 100;

            _Timer.Elapsed += OnElapsed_TimersTimer;
            _Timer.Interval = 1000;

            _StartTimer.Start();
            _Timer.Start();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
			//DB読み込み
  	        CSettingLogic logic = new CSettingLogic();
            _DbReadErrCnt = 0;

            //自動集計条件読み込み
            if (logic.ReadAutoAccount(ref ProgramBase._stAutoAccount) == false)
            {
                ProgramBase.WriteTextLog(LogType.SYSTEM_LOG, (int)SYS_LOG.AUTOACCOUNT_READ_ERR, 0, string.Format("自動集計読み込みに失敗しました。{0}", logic.ErrorMessage));
                _DbReadErrCnt++;
            }

            // The tray icon carries the only user control, the exit menu item.
            TskTray.Visible = true;
        }

		private void OnElapsed_TimersTimer(Object sender, System.Timers.ElapsedEventArgs e)
		{
			//タイマー停止
			_Timer.Stop();

			// The timer is stopped before the work and restarted in finally, so ticks cannot
			// overlap and the schedule keeps running even if Timer_AutoDownload throws.
			try
			{
		        Timer_AutoDownload();
			}
			finally
			{
				//タイマー再開
				_Timer.Start();
			}
		}

		/// <summary>タイマー用 ピック割り込み処理(Formsタイマー用)</summary>
        public void OnTick_FormsTimer(Object sender, System.EventArgs e)
        {
            // Runs once about 100 ms after startup, hiding the form that Application.Run
            // displayed, then stops itself.
            this.Hide();
            _StartTimer.Stop();
            _StartTimer.Enabled = false;
        }

        private void tsmEnd_Click(object sender, EventArgs e)
        {
			// Closing the main form ends Application.Run in Main, and with it the process.
			Close();
        }
		
		/// <summary>
		/// 定期ダウンロード確認用タイマー（1秒単位）
		/// </summary>
		private void Timer_AutoDownload()
		{
			int errCode = 0;
			DateTime now = DateTime.Now;
			DateTime start = DateTime.Now;

			Console.WriteLine("cnt = {0}", ProgramBase._IpcSrv.RemoteObject.RegUp);
			//システム更新あり？
			if (ProgramBase._IpcSrv.RemoteObject.RegUp == true)
			{
				//DB読み込み
  	  	        CSettingLogic logic = new CSettingLogic();

                //自動集計条件読み込み
                if (_DbReadErrCnt < RETRY_COUNT)
                {
                    // On failure, RegUp stays true and the method returns, so the read is retried
                    // on the next one-second tick.
                    if (logic.ReadAutoAccount(ref ProgramBase._stAutoAccount) == false)
                    {
                        ProgramBase.WriteTextLog(LogType.SYSTEM_LOG, (int)SYS_LOG.AUTOACCOUNT_READ_ERR, 0, string.Format("自動集計読み込みに失敗しました。{0}", logic.ErrorMessage));
                        _DbReadErrCnt++;
                        return;
                    }
                }

                // Reached after a successful read, or once RETRY_COUNT failures have piled up. For
                // example, after three failed ticks the fourth skips the read, resets the count
                // and clears RegUp, keeping the previous settings.
                _DbReadErrCnt = 0;
				ProgramBase._IpcSrv.RemoteObject.RegUp = false;
			}

            if (ProgramBase._stAutoAccount.AutoAccount)
            {
                if (ProgramBase._stAutoAccount.AutoStartMode == AutoAccountMode.Time)
                {
                    //開始時刻
                    start = new DateTime(now.Year, now.Month, now.Day, now.Hour, ProgramBase._stAutoAccount.AutoStartTimeMinute, 0);
                    // The launch fires one minute before the configured start. With
                    // AutoStartTimeMinute = 0, start becomes hh:59 of the previous hour, so the
                    // app launches when the current minute is 59 in any hour.
                    start = start.AddMinutes(-1);
                    //開始時（分）ならTS-500PC.exeを起動する
                    if (now.Minute == start.Minute)
                    {
                        // A failed launch is logged only when errCode is negative.
                        if (ProgramBase.ExecuteOtherApplication(ref errCode, true, ProgramBase.MakeFullPath("TS-500PC.exe"), string.Empty) == true)
                        {
                            ProgramBase.WriteTextLog(LogType.SYSTEM_LOG, (int)SYS_LOG.TS500_ON, 0, "TS-500PC起動（時集計）");
                        }
                        else if (errCode < 0)
                        {
                            ProgramBase.WriteTextLog(LogType.SYSTEM_LOG, (int)SYS_LOG.TS500_ON, 0, string.Format("TS-500PC起動失敗（時集計）({0})", errCode));
                        }
                    }
                }
                else if (ProgramBase._stAutoAccount.AutoStartMode == AutoAccountMode.Day)
                {
                    //開始時刻
                    start = new DateTime(now.Year, now.Month, now.Day, ProgramBase._stAutoAccount.AutoStartTimeHour, ProgramBase._stAutoAccount.AutoStartTimeMinute, 0);
                    // Example: a start of 08:30 launches at 08:29, and 00:00 launches at 23:59,
                    // because only the hour and minute are compared.
                    start = start.AddMinutes(-1);
                    //開始時（時＋分）なら起動
                    if (now.Hour == start.Hour && now.Minute == start.Minute)
                    {
                        if (ProgramBase.ExecuteOtherApplication(ref errCode, true, ProgramBase.MakeFullPath("TS-500PC.exe"), string.Empty) == true)
                        {
                            ProgramBase.WriteTextLog(LogType.SYSTEM_LOG, (int)SYS_LOG.TS500_ON, 0, "TS-500PC起動（日集計）");
                        }
                        else if (errCode < 0)
                        {
                            ProgramBase.WriteTextLog(LogType.SYSTEM_LOG, (int)SYS_LOG.TS500_ON, 0, string.Format("TS-500PC起動失敗（日集計）({0})", errCode));
                        }
                    }
                }
                else
                {
                    // Because the launch comes one minute early, a 00:00 start is matched at 23:59
                    // of the previous day, so the weekday is stepped back by one.
                    int iWeek = 0;
                    //日曜日の0時0分開始なら、前日（土曜＝6）で判定する
                    if (ProgramBase._stAutoAccount.AutoStartWeek == 0 && ProgramBase._stAutoAccount.AutoStartTimeHour == 0 && ProgramBase._stAutoAccount.AutoStartTimeMinute == 0)
                    {
                        // Sunday is 0, and 0 − 1 would give −1, which no DayOfWeek value matches,
                        // so Saturday (6) is used instead.
                        iWeek = (int)DayOfWeek.Saturday;
                    }
                    else 
                    {
                        //0時0分開始なら、前日の曜日で判定する
                        if (ProgramBase._stAutoAccount.AutoStartTimeHour == 0 && ProgramBase._stAutoAccount.AutoStartTimeMinute == 0)
                        {
                            iWeek = ProgramBase._stAutoAccount.AutoStartWeek - 1;
                        }
                        else
                        {
                            iWeek = ProgramBase._stAutoAccount.AutoStartWeek;
                        }
                    }

                    //開始時刻
                    start = new DateTime(now.Year, now.Month, now.Day, ProgramBase._stAutoAccount.AutoStartTimeHour, ProgramBase._stAutoAccount.AutoStartTimeMinute, 0);
                    start = start.AddMinutes(-1);
                    //開始時（曜日＋時＋分）なら起動
                    if ((int)now.DayOfWeek == iWeek && now.Hour == start.Hour && now.Minute == start.Minute)
                    {
                        if (ProgramBase.ExecuteOtherApplication(ref errCode, true, ProgramBase.MakeFullPath("TS-500PC.exe"), string.Empty) == true)
                        {
                            // The success message also records errCode.
                            ProgramBase.WriteTextLog(LogType.SYSTEM_LOG, (int)SYS_LOG.TS500_ON, 0, string.Format("TS-500PC起動（週集計）({0})", errCode));
                        }
                        else if (errCode < 0)
                        {
                            ProgramBase.WriteTextLog(LogType.SYSTEM_LOG, (int)SYS_LOG.TS500_ON, 0, string.Format("TS-500PC起動失敗（週集計）({0})", errCode));
                        }
                    }
                }
            }
        }

    }
}
