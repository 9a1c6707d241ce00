using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TS_500PC.Base;
using TS_500PC.Database;
using TS_500PC.Entities;
using TS_500PC.Logic;
using TS_500PC.Properties;
using TS_500PC.SoundLogic;

namespace TS_500PC
{
    /// <summary>
    /// データ書込み/読込み。
    /// USB書込み(UsbWrite)は選んだフォルダへ受け渡しファイルを書き出し、データ読込(FileRead / UsbRead)は選んだフォルダから取り込む。
    /// 装置書込み(MachineWrite)は作業フォルダへ書き出して装置へ FTP で送り、装置読込(MachineRead)は装置から作業フォルダへ受け取って取り込む。
    /// </summary>
    public class frmExportImport : frmWinProcBase
    {
        private readonly FileOperatMode _Mode;
        private readonly CheckBox chkInitSet = new CheckBox { Name = "chkInitSet", Text = "初期設定", Checked = true };
        private readonly CheckBox chkSchedule = new CheckBox { Name = "chkSchedule", Text = "スケジュール", Checked = ProgramBase._stInitSelect.ScheduleUse };
        private readonly CheckBox chkMessage = new CheckBox { Name = "chkMessage", Text = "メッセージ", Checked = true };
        private readonly RadioButton rdbFile = new RadioButton { Name = "rdbFile", Text = "ファイル(SETTEI)から読込" };
        private readonly RadioButton rdbUsb = new RadioButton { Name = "rdbUsb", Text = "USB(SYUKEI)から読込" };
        private readonly RadioButton rdbMachine = new RadioButton { Name = "rdbMachine", Text = "装置から読込" };

        public frmExportImport(FileOperatMode Mode)
        {
            _Mode = Mode;
            bool Read = Mode == FileOperatMode.FileRead || Mode == FileOperatMode.UsbRead || Mode == FileOperatMode.MachineRead;
            Text = Mode == FileOperatMode.UsbWrite ? "USB書込み" : Read ? "データ読込" : Mode == FileOperatMode.MachineWrite ? "装置書込み" : "装置読込";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, Read ? 256 : 170);

            GroupBox grpData = new GroupBox { Text = "対象データ", Bounds = new Rectangle(12, 8, 276, 110) };
            chkInitSet.Bounds = new Rectangle(16, 22, 240, 24);
            chkSchedule.Bounds = new Rectangle(16, 48, 240, 24);
            chkMessage.Bounds = new Rectangle(16, 74, 240, 24);
            grpData.Controls.AddRange(new Control[] { chkInitSet, chkSchedule, chkMessage });
            Controls.Add(grpData);
            if (Read)
            {
                rdbFile.Bounds = new Rectangle(16, 124, 270, 24);
                rdbUsb.Bounds = new Rectangle(16, 150, 270, 24);
                rdbMachine.Bounds = new Rectangle(16, 176, 270, 24);
                rdbFile.Checked = Mode == FileOperatMode.FileRead;
                rdbUsb.Checked = Mode == FileOperatMode.UsbRead;
                rdbMachine.Checked = Mode == FileOperatMode.MachineRead;
                Controls.AddRange(new Control[] { rdbFile, rdbUsb, rdbMachine });
            }

            Button btnExecute = new Button { Name = "btnExecute", Text = Read ? "読込み" : "書込み", Bounds = new Rectangle(82, ClientSize.Height - 42, 100, 30) };
            Button btnClose = new Button { Name = "btnClose", Text = "閉じる", Bounds = new Rectangle(188, ClientSize.Height - 42, 100, 30), DialogResult = DialogResult.Cancel };
            btnExecute.Click += btnExecute_Click;
            CancelButton = btnClose;
            Controls.AddRange(new Control[] { btnExecute, btnClose });
        }

        /// <summary>
        /// 書込み/読込みボタン: フォルダを選び(装置とは作業フォルダを使う)、処理中メッセージを出して実行し、結果を知らせる。
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            FileOperatMode Mode = _Mode;
            if (Mode == FileOperatMode.FileRead || Mode == FileOperatMode.UsbRead || Mode == FileOperatMode.MachineRead)
            {
                Mode = rdbUsb.Checked ? FileOperatMode.UsbRead : rdbMachine.Checked ? FileOperatMode.MachineRead : FileOperatMode.FileRead;
            }
            bool Machine = Mode == FileOperatMode.MachineWrite || Mode == FileOperatMode.MachineRead;
            bool Write = Mode == FileOperatMode.UsbWrite || Mode == FileOperatMode.MachineWrite;
            string Folder = ProgramBase._FtpWorkPath;
            if (!Machine && ProgramBase.SetFileSaveFileName(ref Folder, Mode) != DialogResult.OK)
            {
                return;
            }
            if (Write && !CheckMessage(Mode))
            {
                return;
            }

            CDataAccess Logic = new CDataAccess();
            stSetting stSet = new stSetting();
            stInitSelect stSel = new stInitSelect();
            bool Result = false;
            string FtpError = null;
            ProgramBase.ShowProcessingMessage(() =>
            {
                if (Mode == FileOperatMode.MachineRead)
                {
                    Logic.DeleteFileSave(string.Format("{0}\\{1}", Folder, "MESSAGE"));
                    Result = Transfer(false, Folder, ref FtpError) && Import(Logic, Folder, false, ref stSet, ref stSel);
                }
                else
                {
                    Result = Write ? Export(Logic, Folder) && (!Machine || Transfer(true, Folder, ref FtpError))
                                   : Import(Logic, Folder, Mode == FileOperatMode.UsbRead, ref stSet, ref stSel);
                }
            }, "しばらくお待ちください。");

            string Name = Mode == FileOperatMode.UsbWrite ? "USB書込み" : Mode == FileOperatMode.MachineWrite ? "装置書込み" : Mode == FileOperatMode.MachineRead ? "装置読込" : "データ読込";
            if (!Result)
            {
                string Error = FtpError ?? Logic.ErrorMessage;
                ProgramBase.WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0, string.Format("{0}に失敗しました。{1}", Name, Error));
                MessageBox.Show(string.Format("{0}に失敗しました。\n{1}", Name, Error), ProgramBase.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!Write && chkInitSet.Checked)
            {
                // 読み込んだ設定を画面の設定に反映し、トレイ常駐プログラムに設定変更を知らせる
                CSettingLogic SetLogic = new CSettingLogic();
                SetLogic.UpdateSelectData(stSel);
                SetLogic.UpdateSettingData(stSet);
                try
                {
                    ProgramBase._IpcCli.RemoteObject.RegUp = true;
                }
                catch (Exception ex)
                {
                    // トレイ常駐プログラムが動いていなければ届かない(取り込んだデータはそのまま)
                    ProgramBase.WriteTextLog(LogType.WARNING, ProgramBase.LOG_CODE_WARNING, 0, string.Format("設定変更の通知に失敗しました。{0}", ex.Message));
                }
            }
            if (!Machine)
            {
                Settings.Default.FileExportPathHistory = Folder;
                Settings.Default.Save();
            }
            ProgramBase.WriteTextLog(LogType.INFO, ProgramBase.LOG_CODE_INFO, 0, string.Format("{0}に成功しました。", Name));
            MessageBox.Show(string.Format("{0}に成功しました。", Name), ProgramBase.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>日課ステップに割り付けた案内メッセージのうち録音の無いものを並べ、あれば続行してよいか確かめる。</summary>
        private bool CheckMessage(FileOperatMode Mode)
        {
            List<T_MESSAGE> MesTbl = new List<T_MESSAGE>();
            List<T_DAYSTEP> DayStep = new List<T_DAYSTEP>();
            new CDbTable_Message().ReadMessageTbl(ref MesTbl);
            if (!chkSchedule.Checked || !new CDbTable_DayStep().ReadDayStepTbl(ref DayStep))
            {
                return true;
            }
            List<stErrorMes> Messes = DayStep.Select(x => x.MessageChannel).Where(ch => ch > 0).Distinct()
                .Where(ch => MesTbl.Any(x => x.MessageId == CCommonLogic.GetMessageId(ch, ProgramBase._stInitSelect.ActMode) && x.ExistFlag == 0))
                .Select(ch => new stErrorMes
                {
                    Type = ProgramBase.LogTypeConv(LogType.CAUTION),
                    ErrorMes = string.Format("割付されている案内メッセージ{0}が録音されていません。（不足）", ch),
                }).ToList();
            if (Messes.Count == 0)
            {
                return true;
            }
            using (frmCheckData frm = new frmCheckData(Mode, Messes))
            {
                return frm.ShowDialog(this) == DialogResult.OK;
            }
        }

        /// <summary>USB書込み: 選んだ種類の受け渡しファイルを Folder に書き出す。</summary>
        private bool Export(CDataAccess Logic, string Folder)
        {
            if (chkInitSet.Checked && !Logic.InitSetExport(Folder))
                return false;
            if (chkSchedule.Checked && !Logic.ScheduleSetExport(Folder))
                return false;
            if (chkMessage.Checked)
            {
                List<T_MESSAGE> MesTbl = new List<T_MESSAGE>();
                new CDbTable_Message().ReadMessageTbl(ref MesTbl);
                List<stExportMes> MesCheck = AllChannels(MesTbl);
                Logic.DeleteExportFile(MesTbl, string.Format("{0}\\{1}", Folder, "MESSAGE"), false, false, false, true);
                return Logic.MessageSetExport(Folder, MesTbl, MesCheck, MesCheck.Count, true);
            }
            return true;
        }

        /// <summary>
        /// データ読込: 選んだ種類を設定・スケジュール・メッセージの順に取り込む。3 種類とも選んだときは全体チェック
        /// (動作モードは現在のものでなく、読み込んだファイルどうしで揃っていればよい)。
        /// </summary>
        private bool Import(CDataAccess Logic, string Folder, bool UsbMode, ref stSetting stSet, ref stInitSelect stSel)
        {
            bool AllCheck = chkInitSet.Checked && chkSchedule.Checked && chkMessage.Checked;
            if (chkInitSet.Checked)
            {
                List<T_LINEGROUP> LineGrpTbl = new List<T_LINEGROUP>();
                List<T_GROUP> GrpTbl = new List<T_GROUP>();
                if (!Logic.InitSetImport(Folder, true, ref stSet, ref stSel, ref LineGrpTbl, ref GrpTbl, AllCheck, UsbMode))
                    return false;
            }
            if (chkSchedule.Checked && !Logic.ScheduleSetImport(Folder, AllCheck))
                return false;
            if (chkMessage.Checked)
            {
                List<T_MESSAGE> MesTbl = new List<T_MESSAGE>();
                new CDbTable_Message().ReadMessageTbl(ref MesTbl);
                List<stExportMes> MesCheck = AllChannels(MesTbl);
                return Logic.MessageSetImport(Folder, MesCheck, MesCheck.Count, true, ref MesTbl, AllCheck, true, true);
            }
            return true;
        }

        /// <summary>
        /// 装置との FTP 転送。書込みは作業フォルダの受け渡しファイルを装置の SETTEI / SCHEDULE / MESSAGE へ送る。
        /// 読込みはそれらを作業フォルダへ受け取る(音声ファイルは装置の MESSAGE にあるチャンネルのもの)。
        /// </summary>
        private bool Transfer(bool Upload, string Folder, ref string Error)
        {
            List<T_MESSAGE> MesTbl = new List<T_MESSAGE>();
            new CDbTable_Message().ReadMessageTbl(ref MesTbl);
            List<stExportMes> MesCheck = AllChannels(MesTbl);
            CFtpLogic Ftp = new CFtpLogic(string.Empty, string.Empty);
            Ftp = new CFtpLogic(Ftp.AccountName, Ftp.Password);
            bool Result;
            if (Upload)
            {
                Result = Ftp.FtpSetUpload(Folder, MesTbl, MesCheck, chkInitSet.Checked, chkSchedule.Checked, chkMessage.Checked);
            }
            else
            {
                string List = string.Empty;
                CChannelLogic ChLogic = new CChannelLogic();
                if (chkMessage.Checked && Ftp.FtpGetList("MESSAGE", ref List))
                {
                    MesCheck = MesCheck.Where(x => List.Contains(ChLogic.GetWaveFile(x.MesCh))).ToList();
                }
                Result = Ftp.FtpSetDownload(Folder, MesCheck, chkInitSet.Checked, chkSchedule.Checked, chkMessage.Checked);
            }
            Error = Result ? null : Ftp.ErrorMessage;
            return Result;
        }

        /// <summary>メッセージテーブルの全チャンネルを選択にする</summary>
        private static List<stExportMes> AllChannels(List<T_MESSAGE> MesTbl)
        {
            return MesTbl.Select(x => x.MessageChannelId).Distinct().Select(ch => new stExportMes { MesCh = ch, MesCheck = true }).ToList();
        }
    }
}
