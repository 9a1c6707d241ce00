/*
 * Imports message settings and their wave recordings from an export folder into the message table,
 * resets recorded messages, and writes the setting section of an export text file.
 * MessageSetImport reads fixed-size records from the folder's MESSAGE subfolder and checks the
 * file header against the action mode. Without DbUp it appends every record to the caller's list.
 * With DbUp it overwrites existing entries for selected channels, copies their wave files into the
 * Reg\MESSAGE folder under ApplicationData, and saves the list through WriteDbMessage. The
 * _ActMode field set during import is then used to map a wave header's channel to a message ID.
 * DelMesChDb deletes wave files from the Reg and Work message folders, resets the matching entries
 * and saves the table, while WriteSetting emits numbered value lines in a fixed order followed by
 * an EOF marker.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TS_500PC.Base;
using TS_500PC.SoundLogic;
using TS_500PC.Logic;
using TS_500PC.Database;
using TS_500PC.Entities;
using Microsoft.VisualBasic.FileIO;

namespace TS_500PC.Logic
{
    partial class CDataAccess
    {
        /// <summary>
        /// MesTbl is modified in place through ref. On success the method returns true. Every
        /// failure returns false, and each failure path here except a failed WriteDbMessage sets
        /// _ErrorMessage.
        /// </summary>
        public bool MessageSetImport(string FileName, List<stExportMes> MesCheck, int MesCnt, bool DbUp, ref List<T_MESSAGE> MesTbl, bool AllCheck, bool AllMesCheck, bool ModeCheck)
        {
            bool bRes = true;
            bool bFlg = true;
            // The record file is always FileName\MESSAGE\ts500mes.bin, so FileName must be the
            // export root folder and not the MESSAGE folder itself.
            string MesFile = String.Format("{0}\\{1}\\{2}", FileName, "MESSAGE", "ts500mes.bin");
            CDbTable_Message MesDb = new CDbTable_Message();
            CChannelLogic ChLogic = new CChannelLogic();
            ActionMode ActMode = ActionMode.TS500_Basic;
            int iReadCnt = 0;
            // ChLogic holds the same List reference as MesTbl, so entries changed or added below
            // are visible to it when it resolves wave file names.
            ChLogic.MesTbl = MesTbl;
            try
            {
#region ファイル存在チェック
                // フォルダ存在チェック
                if (!FileSystem.DirectoryExists(String.Format("{0}\\{1}", FileName, "MESSAGE")))
                {
                    bFlg = false;
                    _ErrorMessage = "フォルダがありません。";
                    return false;
                }
#endregion

#region メッセージINFOファイル処理
                if (bFlg)
                {
                    using (FileStream fs = File.Open(MesFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (BinaryReader br = new BinaryReader(fs, Encoding.GetEncoding("Shift_JIS")))
                    {
                        // メッセージINFOの後頭部にInfoHeaderが追加された場合
                        T_MESSAGE TmpMes;

                        // ファイルサイズチェック (メッセージINFOが昔のフォーマットの場合にInfoHeaderが存在しない)
                        UInt32 inInfoHdSize = 64;
                        Byte[] ReadInfoDataHd = new Byte[inInfoHdSize];
                        // The first 64 bytes are the header. A file shorter than that is rejected
                        // before any record is parsed.
                        if (fs.Read(ReadInfoDataHd, 0, (int)inInfoHdSize) != inInfoHdSize)
                        {
                            throw (new Exception("ファイルが異常です。\nファイルサイズを確認してください。"));
                        }
                        // ReadBytes stops at the end of the stream, so asking for the whole file
                        // length yields only the bytes after the header. A 21,696-byte file gives
                        // 21,696 − 64 = 21,632 bytes, which is 169 records.
                        Byte[] ReadInfoData = br.ReadBytes((int)fs.Length);
                        UInt16 MesSum = MakeSum(ReadInfoData);
                        // The header is checked together with the length and checksum of the
                        // record area, and the returned mode drives both mode checks below.
                        ActMode = CDataAccess.HeaderInfo.CheckHeader(ReadInfoDataHd, (UInt32)ReadInfoData.Length, MesSum, "mess", true);

                        // ヘッダのチャンネルカードタイプと比較し、異なれば警告
                        // 全メッセージ取込み時は、ファイル格納されている値とDB値をチェックする
                        if (ProgramBase._stInitSelect.ActMode != ActMode && !AllCheck)
                        {
                            // Outside an all-message check, the file's mode must equal the
                            // configured mode in _stInitSelect.
                            throw (new Exception("動作モードが異なります。\nファイルを確認してください。"));
                        }
                        // 全メッセージチェックの場合、動作モード不一致はNG
                        if (AllCheck)
                        {
                            // With AllCheck, the file's mode is compared with _ActMode as it stood
                            // before this import, and a mismatch fails only when ModeCheck is set.
                            if (_ActMode != ActMode)
                            {
                                if (ModeCheck)
                                {
                                    throw (new Exception("動作モードが異なります。\nファイルを確認してください。"));
                                }
                            }
                        }
                        // This is set before parsing so that the wave-header lookup later in this
                        // method maps channels with the file's mode.
                        _ActMode = ActMode;
                        // ファイルバイナリ読み込み
                        BinaryReader brTmp = new BinaryReader(fs, Encoding.GetEncoding("Shift_JIS"));

                        int iReadPos = 0;
                        bool bFlg2;
                        // Each record is 128 bytes: two Int16 IDs, Shift_JIS text of 40, 40 and 20
                        // bytes, two Int32 values, four flag bytes and 12 skipped bytes
                        // (2+2+40+40+20+4+4+4+12). A trailing partial record makes BitConverter or
                        // GetString read past the array and throw, and the catch reports it.
                        while (iReadPos < ReadInfoData.Length)
                        {
                            TmpMes = new T_MESSAGE();
                            TmpMes.MessageId = BitConverter.ToInt16(ReadInfoData, iReadPos);
                            iReadPos += 2;
                            TmpMes.MessageChannelId = BitConverter.ToInt16(ReadInfoData, iReadPos);
                            iReadPos += 2;
                            TmpMes.MessageChannelName = Encoding.GetEncoding("Shift_JIS").GetString(ReadInfoData, iReadPos, 40);     // 40バイト
                            iReadPos += 40;
                            TmpMes.MessageChannelNamePBS = Encoding.GetEncoding("Shift_JIS").GetString(ReadInfoData, iReadPos, 40); // 40バイト
                            iReadPos += 40;
                            TmpMes.WaveFile = Encoding.GetEncoding("Shift_JIS").GetString(ReadInfoData, iReadPos, 20);              // 20バイト
                            iReadPos += 20;
                            TmpMes.RecordLength = BitConverter.ToInt32(ReadInfoData, iReadPos);
                            iReadPos += 4;
                            TmpMes.ViewColor = BitConverter.ToInt32(ReadInfoData, iReadPos);
                            iReadPos += 4;
                            TmpMes.ObnovikFlag = ReadInfoData[iReadPos++];
                            TmpMes.UseFlag = ReadInfoData[iReadPos++];
                            TmpMes.ExistFlag = ReadInfoData[iReadPos++];
                            TmpMes.Format = ReadInfoData[iReadPos++];
                            // Skipping the 12 closing bytes leaves iReadPos on the next record's
                            // MessageId.
                            iReadPos += 12;
                            // The text fields are NUL-padded to fixed width. Every NUL in a field
                            // is removed, not just the trailing ones.
                            TmpMes.MessageChannelName = TmpMes.MessageChannelName.Replace("\0", "");
                            TmpMes.MessageChannelNamePBS = TmpMes.MessageChannelNamePBS.Replace("\0", "");
                            TmpMes.WaveFile = TmpMes.WaveFile.Replace("\0", "");
                            // メッセージリスト 存在確認
                            if (MesCnt == 0) { bFlg2 = true; }
                            else if (TmpMes.MessageChannelId == CDefines.ExternalSoundChannelId) { bFlg2 = true; }
                            else
                            {
                                // When MesCnt is 0, or the record belongs to the external sound
                                // channel, the record counts as selected. Otherwise a channel
                                // missing from MesCheck gets false from FirstOrDefault. Without
                                // DbUp the selection is ignored and every record is appended
                                // below, while with DbUp an unselected record is skipped.
                                bFlg2 = MesCheck.Where(x => x.MesCh == TmpMes.MessageChannelId).Select(x => x.MesCheck).ToList().FirstOrDefault();
                            }
                            // With DbUp, a selected record overwrites the existing entry with the
                            // same MessageId. If no entry has that ID, nothing is added.
                            if (DbUp && bFlg2)
                            {
                                // DB書き換え
                                MesTbl.Where(x => x.MessageId == TmpMes.MessageId).Select(y => y.MessageId = TmpMes.MessageId).ToArray();
                                // Each Select assigns inside its lambda, and ToArray forces the
                                // lazy query to run; without ToArray no field would be written.
                                // Every entry with a matching MessageId is updated, so duplicate
                                // IDs all receive the same values.
                                MesTbl.Where(x => x.MessageId == TmpMes.MessageId).Select(y => y.MessageChannelId = TmpMes.MessageChannelId).ToArray();
                                MesTbl.Where(x => x.MessageId == TmpMes.MessageId).Select(y => y.MessageChannelName = TmpMes.MessageChannelName).ToArray();
                                MesTbl.Where(x => x.MessageId == TmpMes.MessageId).Select(y => y.MessageChannelNamePBS = TmpMes.MessageChannelNamePBS).ToArray();
                                MesTbl.Where(x => x.MessageId == TmpMes.MessageId).Select(y => y.WaveFile = TmpMes.WaveFile).ToArray();
                                MesTbl.Where(x => x.MessageId == TmpMes.MessageId).Select(y => y.RecordLength = TmpMes.RecordLength).ToArray();
                                MesTbl.Where(x => x.MessageId == TmpMes.MessageId).Select(y => y.ViewColor = TmpMes.ViewColor).ToArray();
                                MesTbl.Where(x => x.MessageId == TmpMes.MessageId).Select(y => y.ObnovikFlag = TmpMes.ObnovikFlag).ToArray();
                                MesTbl.Where(x => x.MessageId == TmpMes.MessageId).Select(y => y.UseFlag = TmpMes.UseFlag).ToArray();
                                MesTbl.Where(x => x.MessageId == TmpMes.MessageId).Select(y => y.ExistFlag = TmpMes.ExistFlag).ToArray();
                                MesTbl.Where(x => x.MessageId == TmpMes.MessageId).Select(y => y.Format = TmpMes.Format).ToArray();
                            }
                            else if (!DbUp || bFlg2)
                            {
                                //DB読み込み
                                MesTbl.Add(TmpMes);
                            }
                            // レコード件数
                            iReadCnt++;
                        }
                    }
                    // 169件は固定で読み込む
                    if (iReadCnt != 169)
                    {
                        // The count includes every parsed record, selected or not. Without DbUp,
                        // records already appended stay in MesTbl when this check fails.
                        _ErrorMessage = "フォーマットエラー。（メッセージ）";
                        return false;
                    }
                }
#endregion

#region メッセージ音声ファイル処理
                CInputCheckLogic cInput = new CInputCheckLogic();
                // Validation covers the whole list, including entries that were in MesTbl before
                // this import.
                if (!cInput.CheckMessageData(MesTbl))
                {
                    _ErrorMessage = String.Format("入力範囲外のデータがあります。（メッセージ）{0}", cInput.ErrorMessage);
                    return false;
                }

                if (DbUp)
                {
                    // Imported wave files are kept in this folder, which is the same Reg folder
                    // that DelMesChDb clears.
                    string PathMessage = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + String.Format("\\{0}\\{1}\\{2}\\{3}", "FENTEBEX", "TS-500PC", "Reg", "MESSAGE");

                    // 04_メッセージフォルダに格納されたすべてのwavファイルをメッセージに取込む
                    foreach (var item in MesCheck.Where(x => x.MesCheck && x.MesCh > 0))
                    {
                        // Only selected channels with MesCh above 0 are copied, and ChLogic
                        // supplies the file name for each channel.
                        string FileCh = String.Format("{0}\\{1}\\{2}", FileName, "MESSAGE", ChLogic.GetWaveFile(item.MesCh));
                        if (File.Exists(FileCh))
                        {
                            // An existing copy is overwritten. The header is read from the source
                            // file afterwards, so if the header read fails the copy stays in place
                            // but the table is unchanged.
                            FileSystem.CopyFile(FileCh, String.Format("{0}\\{1}", PathMessage, ChLogic.GetWaveFile(item.MesCh)), true);
                            CWaveHeader.PRIVATE_FILE_HEADER SoundHeader = new CWaveHeader.PRIVATE_FILE_HEADER();
                            // wavファイルからデータブロックを展開する。
                            if (CSoundFileRead.ReadPrivateHeader(FileCh, ref SoundHeader))
                            {
                                // 録音時間の更新
                                MesTbl.Where(x => x.MessageId == CCommonLogic.GetMessageId(SoundHeader.Channel, _ActMode)).Select(x => x.RecordLength = (Int32)SoundHeader.DataSize).ToArray();
                                // The entry is found by the channel stored in the wave header,
                                // mapped through _ActMode, not by item.MesCh. A file whose header
                                // names another channel therefore updates that channel's entry.
                                MesTbl.Where(x => x.MessageId == CCommonLogic.GetMessageId(SoundHeader.Channel, _ActMode)).Select(x => x.ObnovikFlag = SoundHeader.ObnovikFlag).ToArray();
                                MesTbl.Where(x => x.MessageId == CCommonLogic.GetMessageId(SoundHeader.Channel, _ActMode)).Select(x => x.Format = SoundHeader.FmtFlag).ToArray();
                                MesTbl.Where(x => x.MessageId == CCommonLogic.GetMessageId(SoundHeader.Channel, _ActMode)).Select(x => x.ExistFlag = 1).ToArray();
                                // RecordLength is written before the colour check that follows, so
                                // a file with DataSize 0 keeps its colour. A file with DataSize
                                // 48000 and the default view colour switches to
                                // CDefines.DefaultColor.
                                MesTbl.Where(x => x.MessageId == CCommonLogic.GetMessageId(SoundHeader.Channel, _ActMode)).Select(x => x.Washa = SoundHeader.WashaFlag).ToArray();
                                // 書き込み可能メッセージの表示色をサウンド到着に変更
                                MesTbl.Where(x => x.MessageId == CCommonLogic.GetMessageId(SoundHeader.Channel, _ActMode) && x.RecordLength > 0 && x.ViewColor == ProgramBase.DEFAULT_MESSAGE_VIEWCOLOR).Select(x => x.ViewColor = CDefines.DefaultColor).ToArray();
                            }
                        }
                        else
                        {
                            // ファイルが無い場合は、録音前に初期化する
                            ProgramBase.InitialMessageTbl(ref MesTbl, item.MesCh);
                        }
                    }
                    // With AllMesCheck, unselected channels above 0 also lose any stored wave in
                    // the Reg folder and have their entries reset.
                    if(AllMesCheck)
                    {
                        foreach (var item in MesCheck.Where(x => !x.MesCheck && x.MesCh > 0))
                        {
                            // ファイルがあれば削除
                            string FileCh = String.Format("{0}\\{1}", PathMessage, ChLogic.GetWaveFile(item.MesCh));
                            if(FileSystem.FileExists(FileCh))
                            {
                                FileSystem.DeleteFile(String.Format(FileCh));
                            }

                            // ファイルが無い場合は、録音前に初期化する
                            ProgramBase.InitialMessageTbl(ref MesTbl, item.MesCh);
                        }

                    }
                    // The database is written only on the DbUp path. A plain read returns the
                    // parsed table without saving it.
                    if (!WriteDbMessage(MesTbl))
                    {
                        // The database is written only on the DbUp path, and a failed write
                        // returns false without setting _ErrorMessage here.
                        return false;
                    }
                }
#endregion
            }
            catch (Exception ex)
            {
                // Any exception ends here with its message appended, including a missing
                // ts500mes.bin from File.Open, a header shorter than 64 bytes, or a mode mismatch.
                _ErrorMessage = String.Format("音声読み込み中にエラーが発生しました。{0}", ex.Message);
                return false;
            }
            return bRes;
        }

        /// <summary>
        /// 指定メッセージ破棄(DB)
        /// </summary>
        /// <param name="MesTbl"></param>
        /// <param name="EmerMode"></param>
        /// <returns></returns>
        public bool DelMesChDb(List<T_MESSAGE> MesTbl, bool EmerMode)
        {
            // With EmerMode set, only the emergency channel is cleared; otherwise channels 201 to
            // 220 are cleared. Wave files are removed from both the Reg and Work folders and each
            // entry is reset.
            CChannelLogic ChLogic = new CChannelLogic();
            string PathMessage = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + String.Format("\\{0}\\{1}\\{2}\\{3}", "FENTEBEX", "TS-500PC", "Reg", "MESSAGE");
            // The Work folder may hold a second copy of each wave, so both locations are checked.
            string PathWorkMessage = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + String.Format("\\{0}\\{1}\\{2}\\{3}\\{4}", "FENTEBEX", "TS-500PC", "Work", "TS-500_TAK", "MESSAGE");

            // ChLogic shares this list reference, so GetWaveFile resolves names against the table
            // being reset.
            ChLogic.MesTbl = MesTbl;
            if (EmerMode)
            {
                // wavファイルを破棄
                string FileMesWave = String.Format("{0}\\{1}", PathMessage, ChLogic.GetWaveFile(CDefines.EmerMessageChannelId));
                if (FileSystem.FileExists(FileMesWave))
                {
                    FileSystem.DeleteFile(String.Format(FileMesWave));
                }
                FileMesWave = String.Format("{0}\\{1}", PathWorkMessage, ChLogic.GetWaveFile(CDefines.EmerMessageChannelId));
                if (FileSystem.FileExists(FileMesWave))
                {
                    FileSystem.DeleteFile(String.Format(FileMesWave));
                }


                // メッセージDB情報初期化
                ProgramBase.InitialMessageTbl(ref MesTbl, CDefines.EmerMessageChannelId);
            }
            else
            {
                // i runs from 201 through 220, which is twenty channels. Each entry is reset even
                // when neither file exists.
                for (int i = 201; i < 221; i++)
                {
                    // ファイルがあれば削除
                    string FileMesWave = String.Format("{0}\\{1}", PathMessage, ChLogic.GetWaveFile(i));
                    if (FileSystem.FileExists(FileMesWave))
                    {
                        FileSystem.DeleteFile(String.Format(FileMesWave));
                    }
                    FileMesWave = String.Format("{0}\\{1}", PathWorkMessage, ChLogic.GetWaveFile(i));
                    if (FileSystem.FileExists(FileMesWave))
                    {
                        FileSystem.DeleteFile(String.Format(FileMesWave));
                    }

                    // メッセージDB情報初期化
                    ProgramBase.InitialMessageTbl(ref MesTbl, i);
                }
            }
            // The table is saved once after all resets, and a failed write returns false.
            if (!WriteDbMessage(MesTbl)) { return false; }

            return true;
        }

        /// <summary>
        /// ファイル書き込み - ファイルの形式にしたがって
        /// </summary>
        /// <param name="sw">StreamWriter</param>
        /// <param name="stSelectVal">構成選択</param>
        /// <param name="stSettingVal">機能設定</param>
        /// <param name="stBSettingVal">B制御装置</param>
        private void WriteSetting(StreamWriter sw, stInitSelect stSelectVal, stSetting stSettingVal, stBSetting stBSettingVal)
        {
            // This counter becomes the three-digit prefix, so values are numbered 001 to 024 in
            // the order written. Inserting a value renumbers every later line.
            int i = 1;
            string WriteBuff;
            // Lines end with a bare \n written through Write, so the output does not depend on the
            // writer's NewLine setting.
            sw.Write(String.Format("[{0}]\n", "t_Setting"));
            // ３桁の行数　＋　１バイト半角コロン　＋　最大入力桁数　＋　１バイト改行
            // 001:xxxxxxxxxxxxxxxxxxxx\n
            // 構成動作モード
            if (stSelectVal.ActMode == ActionMode.TS500_ExtSound) { WriteBuff = "1"; }
            else if (stSelectVal.ActMode == ActionMode.TS500F_Basic) { WriteBuff = "2"; }
            else if (stSelectVal.ActMode == ActionMode.TS500F_Select) { WriteBuff = "3"; }
            else if (stSelectVal.ActMode == ActionMode.TS500B_Basic) { WriteBuff = "4"; }
            else if (stSelectVal.ActMode == ActionMode.TS500B_Select) { WriteBuff = "5"; }
            else { WriteBuff = "0"; }
            // The mode codes are ExtSound 1, F Basic 2, F Select 3, B Basic 4 and B Select 5.
            // TS500_Basic and any other mode are written as 0, so the first line is "001:0" for
            // basic mode.
            sw.Write(String.Format("{0:D3}:{1}\n", i++, WriteBuff));
            // グループリワード使用
            if (stSelectVal.GroupUse) { WriteBuff = "1"; }
            else { WriteBuff = "0"; }
            // Booleans are written as 1 or 0, so this line reads "002:1" when group use is on.
            sw.Write(String.Format("{0:D3}:{1}\n", i++, WriteBuff));
            // 時報スケジュール使用
            if (stSelectVal.ScheduleUse) { WriteBuff = "1"; }
            else { WriteBuff = "0"; }
            sw.Write(String.Format("{0:D3}:{1}\n", i++, WriteBuff));
            // メッセージ送出時間
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.MessageTime));
            // 予約登録時間
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.ReservationTime));
            // 切断確認時間
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.DisconnectCheck));
            // プレ送出時間
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.PreMessage));
            // 代替送出
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.HolidayInLieu));
            // 時報再送時間
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.TimeAccount));
            // 定時アラーム時報更新単位
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.DayAccount));
            // 週次アラーム時報更新単位
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.WeekAccount));
            // 月次アラーム時報更新単位
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.MonthAccount));
            // 時報時刻上書き
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.Overwrite));
            // 時刻補正方式
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.CorrectionWay));
            // 独自受信
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.MakeTime));
            // NTPサーバIP
            if (String.IsNullOrEmpty(stSettingVal.NtpIpAddress)) { stSettingVal.NtpIpAddress = "0.0.0.0"; }
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.NtpIpAddress));
            // NTP取得間隔時間
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.NtpHour));
            // NTP取得間隔分
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.NtpMinute));
            // SNMP Trap通報
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.SnmpTrap));
            // 通報先IP1
            if (String.IsNullOrEmpty(stSettingVal.TrapIpAddress1)) { stSettingVal.TrapIpAddress1 = "0.0.0.0"; }
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.TrapIpAddress1));
            // 通報先IP2
            if (String.IsNullOrEmpty(stSettingVal.TrapIpAddress2)) { stSettingVal.TrapIpAddress2 = "0.0.0.0"; }
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.TrapIpAddress2));
            // 通報先ポート
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.TrapPort));
            // ポーリングポート
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.PollingPort));
            // コミュニティ名（需要なし）
            sw.Write(String.Format("{0:D3}:{1}\n", i++, stSettingVal.Community));
            // The section closes after the 24th numbered line.
            sw.Write(String.Format("[{0}]\n", "EOF"));
        }
    }
}
