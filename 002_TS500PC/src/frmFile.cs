/*
 * Offers three ways to write data out: export through frmExportImport in USB mode, write to the
 * device at the configured IP address after a confirmation, or copy the database, the voice
 * dictionary and sentence files and the MESSAGE folder into a folder the user picks. The
 * constructor reads the shared ProgramBase._stInitSelect to lay the form out either as a wizard
 * step or as a small standalone window, then disables the three action buttons when the logged-in
 * user's Auth5 value is "0". In wizard mode the Next and Return handlers set base.NextForm and
 * close the form. Return first runs SoundApp.exe and picks the next form from its exit code. The
 * mouse handlers swap each button's background image on hover.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.VisualBasic;

using TS_500PC.Base;
using TS_500PC.Share;
using TS_500PC.Logic;
using TS_500PC.Database;
using TS_500PC.Entities;
using TS_500PC.Properties;

namespace TS_500PC
{
    public partial class frmFile : frmWizardBase
    {
        #region "定数定義"

        // パネル座標位置
        private const int PANEL_POSITION_X = 148;
        /// <summary>
        /// The panel offset is applied only in wizard mode; standalone mode places the panel at 0,0
        /// instead.
        /// </summary>
        private const int PANEL_POSITION_Y = 230;

        // パネルの高さ
        private const int PANEL_HEIGHT_WIZARD = 200;
        /// <summary>
        /// Standalone mode uses the taller panel (233 against 200 in the wizard). The width keeps
        /// the designer's 505 in both modes.
        /// </summary>
        private const int PANEL_HEIGHT = 233;

        // ウィンドウの幅
        private const int WINDOW_WIDTH_WIZARD = 786;
        /// <summary>
        /// Wizard size 786x687 is applied through SetBounds, which keeps the current location.
        /// </summary>
        private const int WINDOW_HEIGHT_WIZARD = 687;
        /// <summary>
        /// Standalone size 511x258 is set through Width and Height, which roughly fits the 505x233
        /// panel at 0,0 plus the window frame.
        /// </summary>
        private const int WINDOW_WIDTH = 511;
        private const int WINDOW_HEIGHT = 258;

        #endregion

        #region "フォームイベント"

        /// <summary>
        /// コンストラクタ処理です。
        /// </summary>
        public frmFile()
        {
            // デザイナによって必要
            InitializeComponent();

            // 新設定モード
            if (ProgramBase._stInitSelect.NewSet)
            {
                // 小間番作成あり
                if (ProgramBase._stInitSelect.ScheduleUse)
                {
                    // The count and the position get the same value: 6 when ScheduleUse is set, 4
                    // when it is not.
                    this.WizardNum = 6;
                    this.WizardPosition = 6;
                }
                // 小間番作成なし
                else
                {
                    this.WizardNum = 4;
                    this.WizardPosition = 4;
                }

                // WizardVisible and WizardTitleImage come from frmWizardBase and show the step
                // indicator and the title banner.
                this.WizardVisible = true;
                this.WizardTitleImage = Resources.TS500上部タブ_データ書込み;

                // ナビゲーションボタン表示
                this.btnNext.Visible = true;
                // In wizard mode, navigation goes through Next and Return, so the in-panel Close
                // button is hidden.
                this.btnReturn.Visible = true;
                this.btnClose.Visible = false;

                // 戻るボタンを左に移動
                this.btnReturn.Left = 12;

                // メニューパネルの色・位置を変更
                this.pnlMenu.SetBounds(PANEL_POSITION_X, PANEL_POSITION_Y, pnlMenu.Width, PANEL_HEIGHT_WIZARD);
                // The wizard panel uses the Control color, matching the form background, with the
                // wizard variant of the background art.
                this.pnlMenu.BackgroundImage = Resources.TS500メッセージデータ書込みバック2;
                this.pnlMenu.BackColor = SystemColors.Control;

                // 初期化ウィンドウの大きさに変更
                this.SetBounds(this.Location.X, this.Location.Y, frmFile.WINDOW_WIDTH_WIZARD, frmFile.WINDOW_HEIGHT_WIZARD);
            }
            // 通常モード
            else
            {
                // Standalone mode hides the wizard header and both navigation buttons, leaving
                // only the menu panel with its Close button.
                this.WizardVisible = false;

                // ナビゲーションボタン非表示
                this.btnNext.Visible = false;
                this.btnReturn.Visible = false;
                this.btnClose.Visible = true;

                // メニューパネルの色・位置を変更
                this.pnlMenu.SetBounds(0, 0, pnlMenu.Width, PANEL_HEIGHT);
                this.pnlMenu.BackgroundImage = null;
                this.pnlMenu.BackColor = SystemColors.Window;
                // Standalone mode gives the panel the Window color and the alternate (2_2)
                // background image.
                this.pnlMenu.BackgroundImage = Resources.TS500メッセージデータ書込みバック2_2;

                // ウィンドウの大きさを変更
                this.Width = WINDOW_WIDTH;
                this.Height = WINDOW_HEIGHT;
            }

            // FixedSingle replaces the designer's FixedDialog in both modes.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;

            // ログイン状態確認
            if (ProgramBase._stLocalData.LoginStatus)
            {
                // ユーザ1
                if (ProgramBase._stLocalData.LoginUser == LoginUserMode.User1)
                {
                    // User1's permissions are in stUser[0]. When Auth5 is "0", all three buttons
                    // get the greyed "03" foreground images and are disabled. When nobody is
                    // logged in, or LoginUser is any other value, the buttons stay enabled.
                    if (ProgramBase._stSecurity.stUser[0].Auth5 == "0") // ユーザ1権限
                    {
                        btnUsbWrite.Image = Resources.TS500データ書込みアイコン_USB03;
                        btnMachineWrite.Image = Resources.TS500データ書込みアイコン_装置03;
                        btnSave.Image = Resources.TS500データ書込みアイコン_ファイル03;
                        this.btnUsbWrite.Enabled = false;
                        this.btnMachineWrite.Enabled = false;
                        this.btnSave.Enabled = false;
                    }
                }
                // ユーザ2
                else if (ProgramBase._stLocalData.LoginUser == LoginUserMode.User2)
                {
                    // Same check as for User1, but reads stUser[1].
                    if (ProgramBase._stSecurity.stUser[1].Auth5 == "0") // ユーザ2権限
                    {
                        btnUsbWrite.Image = Resources.TS500データ書込みアイコン_USB03;
                        btnMachineWrite.Image = Resources.TS500データ書込みアイコン_装置03;
                        btnSave.Image = Resources.TS500データ書込みアイコン_ファイル03;
                        this.btnUsbWrite.Enabled = false;
                        this.btnMachineWrite.Enabled = false;
                        this.btnSave.Enabled = false;
                    }
                }
            }

            // ボタン背景色統一
            this.btnUsbWrite.BackColor = SystemColors.Window;
            // All three buttons get the Window color in both modes, matching the white
            // FlatAppearance colors set in the designer.
            this.btnMachineWrite.BackColor = SystemColors.Window;
            this.btnSave.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// 次へボタンクリック時の処理です。
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Only the destination is recorded here. The form is closed next, so NextForm must be
            // set before Close.
            base.NextForm = TabForm.MAIN_MENU;

            Close();
        }

        /// <summary>
        /// 戻るボタンクリック時の処理です。
        /// </summary>
        private void btnReturn_Click(object sender, EventArgs e)
        {
            // Filled by ExecuteOtherApplication with the external program's exit code.
            int iRetClose = 0;

            // The form is hidden while SoundApp.exe runs, so only the external program is on
            // screen.
            this.Visible = false;

            if (ProgramBase._stInitSelect.NewSet)
            {
                // 小間番作成モードならばメッセージ収録（外部アプリケーション呼出し）
                if (ProgramBase._stInitSelect.ScheduleUse)
                {
                    // Launches SoundApp.exe with login arguments, and ScheduleUse is passed
                    // through. This call is the same as in the non-schedule branch; the two
                    // branches differ only in where the Return exit code leads.
                    ProgramBase.ExecuteOtherApplication(ref iRetClose
                        , true, "メッセージ編集"
                        , ProgramBase.MakeFullPath("SoundApp.exe")
                        , ProgramBase.MakeUserLoginArguments(true, ProgramBase._stInitSelect.ScheduleUse));

                    // The last-operation time is refreshed after the external program returns,
                    // since the user was working in it.
                    ProgramBase.UpdateLastCtrlTime();
                    // Exit code NEXT reopens this form (TabForm.FILE), and RETURN goes to
                    // SCHEDULE_EDIT. Any other code turns NewSet off and calls Application.Exit.
                    if (iRetClose == ProgramBase.APP_EXIT_CODE_NEXT)
                    {
                        // 自身終了
                        base.NextForm = TabForm.FILE;
                    }
                    else if (iRetClose == ProgramBase.APP_EXIT_CODE_RETURN)
                    {
                        // 小間番作成
                        base.NextForm = TabForm.SCHEDULE_EDIT;
                    }
                    else
                    {
                        // 新設定をオフにする
                        ProgramBase._stInitSelect.NewSet = false;
                        // メニュー表示
                        Application.Exit();
                    }
                }
                // 小間番作成モードでないならばベースライン登録
                else
                {
                    // Same launch as the schedule branch. Here the RETURN exit code leads to
                    // LINE_SETTING instead of SCHEDULE_EDIT.
                    ProgramBase.ExecuteOtherApplication(ref iRetClose
                        , true, "メッセージ編集"
                        , ProgramBase.MakeFullPath("SoundApp.exe")
                        , ProgramBase.MakeUserLoginArguments(true, ProgramBase._stInitSelect.ScheduleUse));

                    ProgramBase.UpdateLastCtrlTime();
                    if (iRetClose == ProgramBase.APP_EXIT_CODE_NEXT)
                    {
                        // 自身終了
                        base.NextForm = TabForm.FILE;
                    }
                    else if (iRetClose == ProgramBase.APP_EXIT_CODE_RETURN)
                    {
                        // ベースライン登録
                        base.NextForm = TabForm.LINE_SETTING;
                    }
                    else
                    {
                        // 新設定をオフにする
                        ProgramBase._stInitSelect.NewSet = false;
                        // メニュー表示
                        Application.Exit();
                    }
                }
            }
            else
            {
                // Outside wizard mode, the main menu opens modally with false as its argument, and
                // this form closes once that menu is dismissed.
                using (frmMainMenu frm = new frmMainMenu(false))
                {
                    frm.ShowDialog(this);
                }
            }

            // Close runs after every branch, including the branch that has already called
            // Application.Exit.
            Close();
        }

        /// <summary>
        /// 閉じるボタンクリック時の処理です。
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The form is hidden before Close so it disappears at once, as the Return handler also
            // does.
            this.Visible = false;

            Close();
        }

        /// <summary>
        /// USB書込み(ファイル書出し)ボタンクリック時の処理です。
        /// </summary>
        private void btnUsbWrite_Click(object sender, EventArgs e)
        {
            // The export form runs modally in UsbWrite mode and is disposed by the using block
            // when it returns.
            using (frmExportImport frm = new frmExportImport(FileOperatMode.UsbWrite))
            {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// 装置へ書込み(ファイル書出し)ボタンクリック時の処理です。
        /// </summary>
        private void btnMachineWrite_Click(object sender, EventArgs e)
        {
            // 接続先IPアドレスが空
            if (string.IsNullOrEmpty(ProgramBase._stInitSelect.IpAdr))
            {
                // With no target IP address configured, the write is refused before any prompt.
                MessageBox.Show(
                    "接続先IPアドレスが設定されていません。"
                    , "TS-500データ入力ソフト"
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The default button is No (Button2), so pressing Enter cancels. Only an explicit Yes
            // continues to the export form.
            if (MessageBox.Show(
                string.Format("{0}に接続します。よろしいですか？", ProgramBase._stInitSelect.IpAdr)
                , "TS-500データ入力ソフト"
                , MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                == DialogResult.No)
            {
                return;
            }

            // Same export form as the USB button, opened in MachineWrite mode.
            using (frmExportImport frm = new frmExportImport(FileOperatMode.MachineWrite))
            {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// ファイル保存(ファイル出力)ボタンクリック時の処理です。
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // 処理中ファイル保存
            var frm = new frmProcessingMessage();
            // Set by SetFolderSelect through ref. It is also stored as the history path after a
            // successful save.
            string saveFolder = string.Empty;

            // CDataAccess does the deletes at the destination, and CDbTable_Message supplies the
            // message list used to prune the MESSAGE folder.
            var logic = new CDataAccess();
            var messageList = new List<T_MESSAGE>();
            var db = new CDbTable_Message();

            // Every exit from the block runs the finally clause, including the early returns for a
            // cancelled dialog and a missing database. The settings update after the block is
            // reached only when none of those returns happened.
            try
            {
                // 保存先フォルダ取得
                if (ProgramBase.SetFolderSelect(ref saveFolder, true, true) != DialogResult.OK)
                    return;

                // The processing window is shown and then repainted with Refresh, because the
                // copies that follow run on the UI thread and block normal painting.
                frm.Message = "しばらくお待ちください。";
                frm.Show();
                frm.Refresh();

                //保存先パス
                var recordingPath = string.Format("{0}\\{1}", ProgramBase._RegPath, "MESSAGE");
                // Each voice file path is _RegPath joined with a fixed file name, and each file is
                // copied under the same name into saveFolder.
                var recordingTextDicPath = string.Format("{0}\\{1}", ProgramBase._RegPath, "VoiceCreateDic.csv");
                var recordingTextPath = string.Format("{0}\\{1}", ProgramBase._RegPath, "VoiceSentence.xml");
                var recordingTextDicEngPath = string.Format("{0}\\{1}", ProgramBase._RegPath, "VoiceCreateDicEng.csv");
                var recordingTextEngPath = string.Format("{0}\\{1}", ProgramBase._RegPath, "VoiceSentenceEng.xml");

                // データベース読込
                db.ReadMessageTbl(ref messageList);

                // DB ファイルコピー
                if (Microsoft.VisualBasic.FileIO.FileSystem.FileExists(ProgramBase._DataBaseFilePath))
                {
                    // Any existing ts-500.db in the destination is deleted first, and then the
                    // copy runs with overwrite set to true.
                    logic.DeleteFileSave(string.Format("{0}\\{1}", saveFolder, "ts-500.db"));
                    Microsoft.VisualBasic.FileIO.FileSystem.CopyFile(ProgramBase._DataBaseFilePath, string.Format("{0}\\{1}", saveFolder
                        , "ts-500.db"), true);
                }
                else
                {
                    // A missing database aborts the whole save. None of the voice files or the
                    // MESSAGE folder are copied, and the history path is not updated.
                    ProgramBase.WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0, "ファイル保存に失敗しました。(データベースファイルなし)");
                    System.Windows.Forms.MessageBox.Show("ファイル保存に失敗しました。", "TS-500データ入力ソフト"
                        , MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //読み上げ辞書・原稿 ファイルコピー
                if (Microsoft.VisualBasic.FileIO.FileSystem.FileExists(recordingTextDicPath))
                {
                    // The dictionary and sentence files are optional. Each one is copied only if
                    // it exists, and a missing one is skipped without a message.
                    logic.DeleteFileSave(string.Format("{0}\\{1}", saveFolder, "VoiceCreateDic.csv"));
                    Microsoft.VisualBasic.FileIO.FileSystem.CopyFile(recordingTextDicPath, string.Format("{0}\\{1}", saveFolder
                        , "VoiceCreateDic.csv"), true);
                }
                // Japanese sentence file, handled the same way as the dictionary.
                if (Microsoft.VisualBasic.FileIO.FileSystem.FileExists(recordingTextPath))
                {
                    logic.DeleteFileSave(string.Format("{0}\\{1}", saveFolder, "VoiceSentence.xml"));
                    Microsoft.VisualBasic.FileIO.FileSystem.CopyFile(recordingTextPath, string.Format("{0}\\{1}", saveFolder
                        , "VoiceSentence.xml"), true);
                }
                // English dictionary, optional like the Japanese files.
                if (Microsoft.VisualBasic.FileIO.FileSystem.FileExists(recordingTextDicEngPath))
                {
                    logic.DeleteFileSave(string.Format("{0}\\{1}", saveFolder, "VoiceCreateDicEng.csv"));
                    Microsoft.VisualBasic.FileIO.FileSystem.CopyFile(recordingTextDicEngPath, string.Format("{0}\\{1}", saveFolder
                        , "VoiceCreateDicEng.csv"), true);
                }
                // English sentence file, optional like the others.
                if (Microsoft.VisualBasic.FileIO.FileSystem.FileExists(recordingTextEngPath))
                {
                    logic.DeleteFileSave(string.Format("{0}\\{1}", saveFolder, "VoiceSentenceEng.xml"));
                    Microsoft.VisualBasic.FileIO.FileSystem.CopyFile(recordingTextEngPath, string.Format("{0}\\{1}", saveFolder
                        , "VoiceSentenceEng.xml"), true);
                }

                // 音声フォルダ存在確認
                if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(recordingPath))
                {
                    // 不要ファイル削除
                    logic.DeleteExportFile(messageList, string.Format("{0}\\{1}", saveFolder, "MESSAGE"), false, false, false, true);
                    // コピー先ファイルを削除
                    logic.DeleteFileSave(string.Format("{0}\\{1}", saveFolder, "MESSAGE"));
                    // 音声ファイルを保存先にコピー
                    Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(recordingPath, string.Format("{0}\\{1}", saveFolder
                        , "MESSAGE"), true);
                }
            }
            catch (Exception ex)
            {
                // Any failure during reading or copying is logged with the exception message. The
                // user sees only a generic error, and the settings are left unchanged.
                ProgramBase.WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0, string.Format("ファイル保存に失敗しました。{0}", ex.Message));
                System.Windows.Forms.MessageBox.Show("ファイル保存に失敗しました。", "TS-500データ入力ソフト"
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // Closes the processing window on success, cancellation, missing database and
                // exception alike.
                frm.Close();
            }

            // The chosen folder is saved as the history path only after a completed save. A
            // MESSAGE folder that does not exist still counts as success.
            Settings.Default.FileSavePathHistory = saveFolder;
            Settings.Default.Save();

            // Success is logged at INFO level and shown with the Asterisk (information) icon.
            ProgramBase.WriteTextLog(LogType.INFO, ProgramBase.LOG_CODE_INFO, 0, "ファイル保存に成功しました。");
            System.Windows.Forms.MessageBox.Show("ファイル保存に成功しました。", "TS-500データ入力ソフト"
                , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }

        #endregion

        #region "メソッド"

        #region マウスイベント

        /// <summary>
        /// USB書込み(ファイル書出し)カーソルON時の処理です。
        /// </summary>
        private void btnUsbWrite_MouseEnter(object sender, EventArgs e)
        {
            // USB書込み(ファイル書出し)ボタンの画像を変更する
            this.btnUsbWrite.BackgroundImage = Resources.TS500データ書込みアイコン_USB02;
        }

        /// <summary>
        /// USB書込み(ファイル書出し)カーソルオフ時の処理です。
        /// </summary>
        private void btnUsbWrite_MouseLeave(object sender, EventArgs e)
        {
            // USB書込み(ファイル書出し)ボタンの画像を変更する
            this.btnUsbWrite.BackgroundImage = Resources.TS500データ書込みアイコン_USB;
        }

        /// <summary>
        /// 装置へ書込み(ファイル書出し)カーソルON時の処理です。
        /// </summary>
        private void btnMachineWrite_MouseEnter(object sender, EventArgs e)
        {
            // 装置へ書込み(ファイル書出し)ボタンの画像を変更する
            this.btnMachineWrite.BackgroundImage = Resources.TS500データ書込みアイコン_装置02;
        }

        /// <summary>
        /// 装置へ書込み(ファイル書出し)カーソルオフ時の処理です。
        /// </summary>
        private void btnMachineWrite_MouseLeave(object sender, EventArgs e)
        {
            // 装置へ書込み(ファイル書出し)ボタンの画像を変更する
            this.btnMachineWrite.BackgroundImage = Resources.TS500データ書込みアイコン_装置;
        }

        /// <summary>
        /// ファイル保存(ファイル出力)カーソルON時の処理です。
        /// </summary>
        private void btnSave_MouseEnter(object sender, EventArgs e)
        {
            // ファイル保存(ファイル出力)ボタンの画像を変更する
            this.btnSave.BackgroundImage = Resources.TS500データ書込みアイコン_ファイル02;
        }

        /// <summary>
        /// ファイル保存(ファイル出力)カーソルオフ時の処理です。
        /// </summary>
        private void btnSave_MouseLeave(object sender, EventArgs e)
        {
            // ファイル保存(ファイル出力)ボタンの画像を変更する
            this.btnSave.BackgroundImage = Resources.TS500データ書込みアイコン_ファイル;
        }

        #endregion

        #endregion
    }
}
