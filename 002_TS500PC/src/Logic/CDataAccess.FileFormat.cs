using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic.FileIO;
using TS_500PC.Base;
using TS_500PC.Database;
using TS_500PC.Entities;
using TS_500PC.SoundLogic;

namespace TS_500PC.Logic
{
    /// <summary>
    /// データ入力クラス(受け渡しファイルの書式、書き出し、DB 登録)。
    /// 各ファイルは 64 バイトのヘッダ(HeaderInfo)の後にデータが続く。テキストの設定ファイルは「NNN:値」の行で、
    /// ts500set.bin は WriteSetting の 24 行、ts500lin.bin は [t_Group] 10 行(グループ番号)と [t_Line] 32 回線×26 項目(LINE_ITEMS)、
    /// ts500opm.bin は [t_Group] 10 行(グループの案内メッセージ)、ts500setpc.bin は [t_Setting] 24 行(機器名称、データ名称、IP アドレス、
    /// ポート番号、残りは予備 DUMMY_STRING)と [t_Group] 42 行(グループ名称 10、回線の所属グループ 32)。
    /// </summary>
    internal partial class CDataAccess
    {
        /// <summary>ts500lin.bin の [t_Line] の1回線分の項目(T_LINEGROUP のプロパティ)</summary>
        private static readonly string[] LINE_ITEMS =
        {
            "LineId", "GroupId", "UseFlag", "LineType", "BellCount", "DisconnectCheck", "BellOnTime", "BellOffTime", "BellNoFixTime",
            "DialActiveGuard", "ParaTel", "ParaTelDeley", "MesageDeley", "BusyDetectMethod", "BusyJudgCount", "BusyDetectFreq",
            "ReverseCheck", "BusyToneCheck", "TalkEndDeley", "Cpc", "CpcTime", "BusyOnDeley", "BusyOffDeley", "BusyEchoCancel",
            "LineLevel", "OpeMessage",
        };

        /// <summary>グループ数(ts500lin.bin / ts500opm.bin / ts500setpc.bin の [t_Group] のグループ分)</summary>
        private const int GROUP_COUNT = ProgramBase.DATA_COUNT_GUIDE_MES;

        private string _ErrorMessage = string.Empty;

        /// <summary>読み込んだファイルの動作モード。全体チェック(AllCheck)では次のファイルがこれと同じでなければならない。</summary>
        private ActionMode _ActMode = ProgramBase._stInitSelect.ActMode;

        /// <summary>エラーメッセージ</summary>
        public string ErrorMessage
        {
            get { return _ErrorMessage; }
        }

        #region ヘッダ
        /// <summary>
        /// 受け渡しファイルのヘッダ(64 バイト): 0-3 種別(init/line/opme/mess/sche/dpat/hday/ysch)、4 動作モード、
        /// 8-11 データ長、12-13 合計値、16-29 作成日時(yyyyMMddHHmmss)、残りは 0。
        /// </summary>
        internal static class HeaderInfo
        {
            public static byte[] MakeHeader(DateTime Date, string Name, UInt32 Length, ushort Sum)
            {
                byte[] header = new byte[64];
                Encoding.ASCII.GetBytes(Name, 0, 4, header, 0);
                header[4] = (byte)ProgramBase._stInitSelect.ActMode;
                BitConverter.GetBytes(Length).CopyTo(header, 8);
                BitConverter.GetBytes(Sum).CopyTo(header, 12);
                Encoding.ASCII.GetBytes(Date.ToString("yyyyMMddHHmmss")).CopyTo(header, 16);
                return header;
            }

            /// <summary>種別・データ長・(SumCheck のとき)合計値を確かめ、ファイルの動作モードを返す。合わなければ例外。</summary>
            public static ActionMode CheckHeader(byte[] Header, UInt32 Length, ushort Sum, string Name, bool SumCheck)
            {
                if (Encoding.ASCII.GetString(Header, 0, 4) != Name)
                    throw new Exception("ファイルが異常です。\nファイルの種類を確認してください。");
                if (BitConverter.ToUInt32(Header, 8) != Length)
                    throw new Exception("ファイルが異常です。\nファイルサイズを確認してください。");
                if (SumCheck && BitConverter.ToUInt16(Header, 12) != Sum)
                    throw new Exception("ファイルが異常です。\nチェックサムが一致しません。");
                if (!Enum.IsDefined(typeof(ActionMode), (int)Header[4]))
                    throw new Exception("ファイルが異常です。\n動作モードを確認してください。");
                return (ActionMode)Header[4];
            }
        }

        /// <summary>データの合計値(1 バイトずつの和の下位 16 ビット。後ろの 0 は値を変えない)</summary>
        private static ushort MakeSum(byte[] Data)
        {
            ushort sum = 0;
            foreach (byte b in Data)
            {
                sum = unchecked((ushort)(sum + b));
            }
            return sum;
        }
        #endregion

        #region 設定書き出し
        /// <summary>
        /// 初期設定書き出し(SETTEI フォルダの ts500set.bin / ts500lin.bin / ts500opm.bin / ts500setpc.bin)
        /// </summary>
        public bool InitSetExport(string FileName)
        {
            stInitSelect stSel = new stInitSelect();
            stSetting stSet = new stSetting();
            stBSetting stBSet = new stBSetting();
            List<T_GROUP> GrpTbl = new List<T_GROUP>();
            List<T_LINEGROUP> LineGrpTbl = new List<T_LINEGROUP>();
            CSettingLogic cSetLogic = new CSettingLogic();
            CDbTable_LineGroup cDbLine = new CDbTable_LineGroup();
            string Folder = string.Format("{0}\\{1}", FileName, "SETTEI");

            if (!cSetLogic.ReadInitSelect(ref stSel) || !cSetLogic.ReadSetting(ref stSet) || !cSetLogic.ReadBSetting(ref stBSet))
            {
                this._ErrorMessage = String.Format("設定読み込みに失敗しました。{0}", cSetLogic.ErrorMessage);
                return false;
            }
            if (!cDbLine.ReadGroupTbl(ref GrpTbl) || !cDbLine.ReadLineGroupTbl(ref LineGrpTbl))
            {
                this._ErrorMessage = String.Format("設定読み込みに失敗しました。{0}", cDbLine.ErrorMessage);
                return false;
            }

            try
            {
                if (!FileSystem.DirectoryExists(Folder))
                    FileSystem.CreateDirectory(Folder);
                Encoding utf8 = new UTF8Encoding(false);

                WriteTextFile(Folder, "ts500set.bin", "init", utf8, sw => WriteSetting(sw, stSel, stSet, stBSet));
                WriteTextFile(Folder, "ts500lin.bin", "line", utf8, sw =>
                {
                    int i = 1;
                    sw.Write("[t_Group]\n");
                    foreach (T_GROUP grp in GrpTbl)
                        sw.Write(String.Format("{0:D3}:{1}\n", i++, grp.GroupId));
                    sw.Write("[t_Line]\n");
                    foreach (T_LINEGROUP line in LineGrpTbl)
                        foreach (string item in LINE_ITEMS)
                            sw.Write(String.Format("{0:D3}:{1}\n", i++, typeof(T_LINEGROUP).GetProperty(item).GetValue(line)));
                    sw.Write("[EOF]\n");
                });
                WriteTextFile(Folder, "ts500opm.bin", "opme", utf8, sw =>
                {
                    int i = 1;
                    sw.Write("[t_Group]\n");
                    foreach (T_GROUP grp in GrpTbl)
                        sw.Write(String.Format("{0:D3}:{1}\n", i++, LineGrpTbl.Where(x => x.GroupId == grp.GroupId).Select(x => x.OpeMessage).FirstOrDefault()));
                    sw.Write("[EOF]\n");
                });
                WriteTextFile(Folder, "ts500setpc.bin", "init", Encoding.GetEncoding("Shift_JIS"), sw =>
                {
                    int i = 1;
                    sw.Write("[t_Setting]\n");
                    foreach (string value in new string[] { stSel.MachineName, stSel.DataName, stSel.IpAdr, stSel.Port.ToString() })
                        sw.Write(String.Format("{0:D3}:{1}\n", i++, value));
                    while (i <= ProgramBase.DATA_COUNT_INIT_SET)
                        sw.Write(String.Format("{0:D3}:{1}\n", i++, ProgramBase.DUMMY_STRING));
                    i = 1;
                    sw.Write("[t_Group]\n");
                    foreach (T_GROUP grp in GrpTbl)
                        sw.Write(String.Format("{0:D3}:{1}\n", i++, grp.GroupName));
                    foreach (T_LINEGROUP line in LineGrpTbl)
                        sw.Write(String.Format("{0:D3}:{1}\n", i++, line.GroupId));
                    sw.Write("[EOF]\n");
                });
            }
            catch (Exception ex)
            {
                this._ErrorMessage = String.Format("初期設定書き込み中にエラーが発生しました。{0}", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>テキストの設定ファイルを、ヘッダ(データ長・合計値)を付けて書く</summary>
        private static void WriteTextFile(string Folder, string FileName, string Name, Encoding Enc, Action<StreamWriter> Write)
        {
            using (var ms = new MemoryStream())
            {
                using (var sw = new StreamWriter(ms, Enc))
                {
                    Write(sw);
                }
                byte[] data = ms.ToArray();
                byte[] header = CDataAccess.HeaderInfo.MakeHeader(DateTime.Now, Name, (UInt32)data.Length, MakeSum(data));
                File.WriteAllBytes(string.Format("{0}\\{1}", Folder, FileName), header.Concat(data).ToArray());
            }
        }

        /// <summary>
        /// スケジュール(グループ SchNo のカレンダー): 管理情報 20 バイト(グループ番号、件数、予備)の後に
        /// MAX_CALENDAR_DAY_SIZE 個の 12 バイト枠(グループ、年-2000、月、日、週、曜日、種別、優先度、休日、パターン、予備 2)。空き枠は 0xFF。
        /// </summary>
        private void WriteSchedule(BinaryWriter bw, List<T_CALENDAR> Calendar, int SchNo)
        {
            List<T_CALENDAR> days = Calendar.Where(x => x.GroupId == SchNo).Take(ProgramBase.MAX_CALENDAR_DAY_SIZE).ToList();
            bw.Write((byte)SchNo);
            bw.Write((UInt16)days.Count);
            bw.Write(new byte[17]);
            foreach (T_CALENDAR day in days)
            {
                bw.Write(new byte[] { (byte)day.GroupId, (byte)(day.Year - 2000), (byte)day.Month, (byte)day.Day, (byte)day.WeekNum, (byte)day.Week,
                    (byte)day.ScheduleType, (byte)day.Priority, (byte)day.HolidayFlag, (byte)day.PatternId, 0, 0 });
            }
            WriteEmpty(bw, ProgramBase.MAX_CALENDAR_DAY_SIZE - days.Count);
        }

        /// <summary>
        /// 日課ステップ(グループ SchNo): MAX_PATTERN_COUNT×MAX_STEP_COUNT 個の 12 バイト枠(グループ、パターン、ステップ番号、開始時、予備、開始分、
        /// 予備 2、案内メッセージ Int32)。終了時刻はファイルに持たない。空き枠は 0xFF。
        /// </summary>
        private void WriteDayStep(BinaryWriter bw, List<T_DAYSTEP> DayStep, int SchNo)
        {
            List<T_DAYSTEP> steps = DayStep.Where(x => x.GroupId == SchNo).Take(ProgramBase.MAX_PATTERN_COUNT * ProgramBase.MAX_STEP_COUNT).ToList();
            int stepNo = 0, patternId = -1;
            foreach (T_DAYSTEP step in steps)
            {
                stepNo = step.PatternId == patternId ? stepNo + 1 : 1;
                patternId = step.PatternId;
                bw.Write(new byte[] { (byte)step.GroupId, (byte)step.PatternId, (byte)stepNo, (byte)step.StartHour, 0, (byte)step.StartMinute, 0, 0 });
                bw.Write(step.MessageChannel);
            }
            WriteEmpty(bw, ProgramBase.MAX_PATTERN_COUNT * ProgramBase.MAX_STEP_COUNT - steps.Count);
        }

        /// <summary>空き枠(12 バイト、0xFF)を Count 個書く</summary>
        private static void WriteEmpty(BinaryWriter bw, int Count)
        {
            bw.Write(Enumerable.Repeat((byte)0xFF, Count * 12).ToArray());
        }

        /// <summary>日課パターン: 84 バイト(グループ、パターン、名称 40、PBS 名称 40、ステップ、使用)</summary>
        private void WriteDayPattern(BinaryWriter bw, List<T_DAYPATTERN> DayPattern)
        {
            foreach (T_DAYPATTERN pat in DayPattern)
            {
                bw.Write((byte)pat.GroupId);
                bw.Write((byte)pat.PatternId);
                bw.Write(Fixed(pat.PatternName, 40));
                bw.Write(Fixed(pat.PatternNamePBS, 40));
                bw.Write((byte)pat.StepFlag);
                bw.Write((byte)pat.UseFlag);
            }
        }

        /// <summary>祝日: 46 バイト(種別、月、日、名称 40、祝日・月曜・日曜のパターン)</summary>
        private void WriteHoliday(BinaryWriter bw, List<T_HOLIDAY> Holiday)
        {
            foreach (T_HOLIDAY day in Holiday)
            {
                bw.Write(new byte[] { (byte)day.Category, (byte)day.Month, (byte)day.Day });
                bw.Write(Fixed(day.Name, 40));
                bw.Write(new byte[] { (byte)day.NationalHolidayPattern, (byte)day.MondayPattern, (byte)day.SundayPattern });
            }
        }

        /// <summary>年間スケジュール: 49 バイト(グループ、種別、優先度、年、月、日、週、曜日、パターン、コメント 40)</summary>
        private void WriteYear(BinaryWriter bw, List<T_YEAR> Year)
        {
            foreach (T_YEAR y in Year)
            {
                bw.Write(new byte[] { (byte)y.GroupId, (byte)y.ScheduleType, (byte)y.Priority, (byte)y.Year, (byte)y.Month, (byte)y.Day,
                    (byte)y.WeekNum, (byte)y.Week, (byte)y.PatternId });
                bw.Write(Fixed(y.Comment, 40));
            }
        }

        /// <summary>
        /// メッセージ: 128 バイト×件数(ID Int16、チャンネル Int16、名称 40、PBS 名称 40、音声ファイル 20、録音時間 Int32、表示色 Int32、
        /// 合成・使用・録音・録音形式 各 1、予備 12)。選択されたチャンネルの音声ファイル(Reg\MESSAGE)を FileName\MESSAGE にコピーする。
        /// AllCheck と UsbMode は呼び出し元が渡すもので、ここでは使わない。
        /// </summary>
        private void WriteMessage(BinaryWriter bw, List<T_MESSAGE> MesTbl, List<stExportMes> MesCheck, string FileName, bool AllCheck, bool UsbMode)
        {
            foreach (T_MESSAGE mes in MesTbl)
            {
                bw.Write((Int16)mes.MessageId);
                bw.Write((Int16)mes.MessageChannelId);
                bw.Write(Fixed(mes.MessageChannelName, 40));
                bw.Write(Fixed(mes.MessageChannelNamePBS, 40));
                bw.Write(Fixed(mes.WaveFile, 20));
                bw.Write(mes.RecordLength);
                bw.Write(mes.ViewColor);
                bw.Write(new byte[] { (byte)mes.ObnovikFlag, (byte)mes.UseFlag, (byte)mes.ExistFlag, (byte)mes.Format });
                bw.Write(new byte[12]);
            }

            CChannelLogic ChLogic = new CChannelLogic();
            ChLogic.MesTbl = MesTbl;
            foreach (var item in MesCheck.Where(x => x.MesCheck && x.MesCh > 0))
            {
                string FileCh = String.Format("{0}\\{1}\\{2}", ProgramBase._RegPath, "MESSAGE", ChLogic.GetWaveFile(item.MesCh));
                if (File.Exists(FileCh))
                    FileSystem.CopyFile(FileCh, String.Format("{0}\\{1}\\{2}", FileName, "MESSAGE", ChLogic.GetWaveFile(item.MesCh)), true);
            }
        }

        /// <summary>文字列を Shift_JIS の固定長(後ろは 0 埋め)にする</summary>
        private static byte[] Fixed(string Value, int Length)
        {
            byte[] data = new byte[Length];
            byte[] text = Encoding.GetEncoding("Shift_JIS").GetBytes(Value ?? string.Empty);
            Array.Copy(text, data, Math.Min(text.Length, Length));
            return data;
        }
        #endregion

        #region 設定読み込み
        /// <summary>ts500set.bin の1行(WriteSetting の行番号順)</summary>
        private void SetSettingData(ref stSetting stSet, ref stBSetting stBSet, ref stInitSelect stSel, string Key, string Value)
        {
            switch (int.Parse(Key))
            {
                case 1: stSel.ActMode = (ActionMode)int.Parse(Value); break;
                case 2: stSel.GroupUse = Value == "1"; break;
                case 3: stSel.ScheduleUse = Value == "1"; break;
                case 4: stSet.MessageTime = Value; break;
                case 5: stSet.ReservationTime = Value; break;
                case 6: stSet.DisconnectCheck = Value; break;
                case 7: stSet.PreMessage = Value; break;
                case 8: stSet.HolidayInLieu = Value; break;
                case 9: stSet.TimeAccount = Value; break;
                case 10: stSet.DayAccount = Value; break;
                case 11: stSet.WeekAccount = Value; break;
                case 12: stSet.MonthAccount = Value; break;
                case 13: stSet.Overwrite = Value; break;
                case 14: stSet.CorrectionWay = Value; break;
                case 15: stSet.MakeTime = Value; break;
                case 16: stSet.NtpIpAddress = IpAddress(Value); break;
                case 17: stSet.NtpHour = int.Parse(Value); break;
                case 18: stSet.NtpMinute = int.Parse(Value); break;
                case 19: stSet.SnmpTrap = Value; break;
                case 20: stSet.TrapIpAddress1 = IpAddress(Value); break;
                case 21: stSet.TrapIpAddress2 = IpAddress(Value); break;
                case 22: stSet.TrapPort = int.Parse(Value); break;
                case 23: stSet.PollingPort = int.Parse(Value); break;
                case 24: stSet.Community = Value; break;
            }
        }

        /// <summary>WriteSetting が空の IP アドレスに書く 0.0.0.0 を空に戻す</summary>
        private static string IpAddress(string Value)
        {
            return Value == "0.0.0.0" ? string.Empty : Value;
        }

        /// <summary>ts500lin.bin の1行: [t_Group] の 1～10 はグループ番号(t_Group のまま)、続く行は回線ごとの LINE_ITEMS</summary>
        private void SetLineData(ref List<T_LINEGROUP> LineGrpTbl, string Key, string Value)
        {
            int index = int.Parse(Key) - GROUP_COUNT - 1;
            if (index >= 0)
            {
                typeof(T_LINEGROUP).GetProperty(LINE_ITEMS[index % LINE_ITEMS.Length]).SetValue(LineGrpTbl[index / LINE_ITEMS.Length], int.Parse(Value));
            }
        }

        /// <summary>ts500opm.bin の1行: Key 番目のグループの案内メッセージを、そのグループの回線に設定する</summary>
        private void SetOpeMessageData(ref List<T_LINEGROUP> LineGrpTbl, ref List<T_GROUP> GrpTbl, string Key, string Value)
        {
            int groupId = GrpTbl[int.Parse(Key) - 1].GroupId;
            foreach (T_LINEGROUP line in LineGrpTbl.Where(x => x.GroupId == groupId))
            {
                line.OpeMessage = int.Parse(Value);
            }
        }

        /// <summary>ts500setpc.bin の [t_Setting] の1行(機器名称、データ名称、IP アドレス、ポート番号。以降は予備)</summary>
        private void InitSetPcData(ref stInitSelect stSel, string Key, string Value)
        {
            switch (int.Parse(Key))
            {
                case 1: stSel.MachineName = Value; break;
                case 2: stSel.DataName = Value; break;
                case 3: stSel.IpAdr = Value; break;
                case 4: stSel.Port = int.Parse(Value); break;
            }
        }

        /// <summary>ts500setpc.bin の [t_Group] の1行(1～10 グループ名称、11～42 回線の所属グループ)</summary>
        private void LineSetPcData(ref List<T_LINEGROUP> LineGrpTbl, ref List<T_GROUP> GrpTbl, string Key, string Value)
        {
            int index = int.Parse(Key) - 1;
            if (index < GROUP_COUNT)
                GrpTbl[index].GroupName = Value;
            else
                LineGrpTbl[index - GROUP_COUNT].GroupId = int.Parse(Value);
        }
        #endregion

        #region DB登録
        /// <summary>機能設定と構成選択を t_Setting に書き込む</summary>
        private bool WriteDbSet(stSetting stSet, stInitSelect stSel)
        {
            CSettingLogic cSetLogic = new CSettingLogic();
            if (!cSetLogic.WriteSetting(stSet) || !cSetLogic.WriteInitSelect(stSel))
            {
                this._ErrorMessage = String.Format("設定書き込みに失敗しました。{0}", cSetLogic.ErrorMessage);
                return false;
            }
            return true;
        }

        /// <summary>回線設定を t_Line に書き込む</summary>
        private bool WriteDbLineGroup(List<T_LINEGROUP> LineGrpTbl)
        {
            CDbTable_LineGroup cDbLine = new CDbTable_LineGroup();
            if (!cDbLine.WriteLineGrpTbl(LineGrpTbl, false, false))
            {
                this._ErrorMessage = String.Format("回線設定書き込みに失敗しました。{0}", cDbLine.ErrorMessage);
                return false;
            }
            return true;
        }

        /// <summary>メッセージを t_Message に書き込む</summary>
        private bool WriteDbMessage(List<T_MESSAGE> MesTbl)
        {
            CDbTable_Message cDbMes = new CDbTable_Message();
            if (!cDbMes.WriteMessageTbl(MesTbl))
            {
                this._ErrorMessage = String.Format("メッセージ書き込みに失敗しました。{0}", cDbMes.ErrorMessage);
                return false;
            }
            return true;
        }
        #endregion

        #region ファイル保存
        /// <summary>保存先にあるファイル、またはフォルダ(中身ごと)を削除する</summary>
        public void DeleteFileSave(string FileName)
        {
            if (FileSystem.FileExists(FileName))
                FileSystem.DeleteFile(FileName);
            else if (FileSystem.DirectoryExists(FileName))
                FileSystem.DeleteDirectory(FileName, DeleteDirectoryOption.DeleteAllContents);
        }

        /// <summary>
        /// 不要ファイル削除: FileName フォルダから、指定された種類の受け渡しファイル(InitSet 設定、ScheduleSet スケジュール、MesSet ts500mes.bin)と、
        /// SoundSet のときは録音の無いチャンネルの音声ファイル(chNNN.bin)を削除する。
        /// </summary>
        public void DeleteExportFile(List<T_MESSAGE> MesTbl, string FileName, bool InitSet, bool ScheduleSet, bool MesSet, bool SoundSet)
        {
            if (!FileSystem.DirectoryExists(FileName))
                return;

            CChannelLogic ChLogic = new CChannelLogic();
            ChLogic.MesTbl = MesTbl;
            List<string> files = new List<string>();
            if (InitSet)
                files.AddRange(new string[] { "ts500set.bin", "ts500lin.bin", "ts500opm.bin", "ts500setpc.bin", "ts500hid.bin" });
            if (ScheduleSet)
                files.AddRange(Enumerable.Range(1, ProgramBase.MAX_GROUP_COUNT).Select(i => string.Format("{0}{1:D2}{2}", "ts500sch", i, ".bin"))
                    .Concat(new string[] { "ts500dpa.bin", "ts500hda.bin", "ts500ysh.bin" }));
            if (MesSet)
                files.Add("ts500mes.bin");
            if (SoundSet)
                files.AddRange(MesTbl.Select(x => x.MessageChannelId).Distinct()
                    .Where(ch => !MesTbl.Any(x => x.MessageChannelId == ch && x.ExistFlag == 1)).Select(ch => ChLogic.GetWaveFile(ch)));

            foreach (string file in files)
            {
                DeleteFileSave(string.Format("{0}\\{1}", FileName, file));
            }
        }
        #endregion
    }
}
