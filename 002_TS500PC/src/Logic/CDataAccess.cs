/*
 * Exports schedule and message settings from the database into binary files, and imports basic,
 * line, guide-message and PC-specific settings from text files. Every file written or read has a
 * 64-byte header in front of its payload; HeaderInfo builds or checks it from a four-letter tag,
 * the payload length and a MakeSum checksum. Exports assemble each payload in a MemoryStream so
 * the header can carry its length and sum, and delete what they wrote when a write throws. Imports
 * compare each header's operating mode with the current one, parse "key:value" lines into the
 * caller's structures, check the number of data lines, validate the results and, with DbUp, store
 * them. Failures put text in _ErrorMessage and return false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using TS_500PC.Base;
using TS_500PC.Entities;
using TS_500PC.Database;


using System.Data.Linq;
using System.Data.Common;
using System.Data.Linq.Mapping;
using TS_500PC.Base.CommonModule;

namespace TS_500PC.Logic
{
    /// <summary>
    /// データ入力クラスです。
    /// </summary>
    internal partial class CDataAccess
    {
        #region 設定書き出し


        /// <summary>
        /// スケジュール設定書き出し（Excel保存)
        /// </summary>
        /// <returns></returns>
        public bool ScheduleSetExport(string FileName)
        {
            // ret links the table reads: each read runs only while every earlier one succeeded.
            bool ret = true;
            string WriteData1 = String.Empty;
            string WriteData2 = String.Empty;
            string WriteData3 = String.Empty;
            string WriteData4 = String.Empty;
            string WriteData5 = String.Empty;
            List<T_CALENDAR> Calendar = new List<T_CALENDAR>();
            List<T_DAYSTEP> DayStep = new List<T_DAYSTEP>();
            List<T_DAYPATTERN> DayPattern = new List<T_DAYPATTERN>();
            List<T_HOLIDAY> Holiday = new List<T_HOLIDAY>();
            List<T_YEAR> Year = new List<T_YEAR>();
            CDbTable_Calendar cDbCalendar = new CDbTable_Calendar();
            CDbTable_DayStep cDbDayStep = new CDbTable_DayStep();
            CDbTable_DayPattern cDbPattern = new CDbTable_DayPattern();
            CDbTable_Holiday cDbHoliday = new CDbTable_Holiday();
            CDbTable_Year cDbYear = new CDbTable_Year();

            // The day pattern, holiday and year tables are read first; day patterns also decide
            // below which groups get calendars built.
            if (ret)
                ret = cDbPattern.ReadDayPatternTbl(ref DayPattern);

            if (ret)
                ret = cDbHoliday.ReadHolidayTbl(ref Holiday);

            if (ret)
                ret = cDbYear.ReadYearTbl(ref Year);

            //スケジュールは10パターンで固定。「グループ番号」順で存在した場合はそれを作成
            CScheduleEditLogic  cScheduleEditLogic = new CScheduleEditLogic();
            // The range runs from the first day of the current month to the last day of the same
            // month fifteen years later. For example, a start on the 1st of month M in year Y
            // gives AddYears(15) as the 1st of M in Y+15, AddMonths(1) as the 1st of M+1, and
            // AddDays(-1) as the last day of M in Y+15.
            DateTime          StartDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), 
                                   EndDate = StartDate.AddYears(15).AddMonths(1).AddDays(-1); ;
            // The holiday list is fetched once for the whole range and passed to every
            // CreateCalendars call in the loop.
            List<T_CALENDAR>    temp = cScheduleEditLogic.GetHolidays(StartDate, EndDate);
            int idx = 1;
            // Groups are numbered from 1 to MAX_GROUP_COUNT inclusive. This loop runs even when an
            // earlier read failed and left DayPattern empty, in which case no group qualifies.
            while (idx <= ProgramBase.MAX_GROUP_COUNT)
            {
                // A calendar is built for a group only if at least one day pattern has that
                // GroupId with UseFlag 1. A group with patterns whose UseFlag is not 1 is skipped.
                if (DayPattern.Any(x => x.GroupId == idx && x.UseFlag == 1))
                    cScheduleEditLogic.CreateCalendars(idx, StartDate, temp);
                idx++;
            }

            // Like the earlier reads, this read runs only while they succeeded, so a failed read
            // stops the step read and the file writes.
            if (ret)
                ret = cDbCalendar.ReadCalendarTbl(ref Calendar);

            if (ret)
                ret = cDbDayStep.ReadDayStepTbl(ref DayStep);

            // The SCHEDULE subfolder is created before ret is checked, so it can exist even when
            // no file gets written.
            if (FileSystem.DirectoryExists(string.Format("{0}\\{1}", FileName, "SCHEDULE")) == false) 
                FileSystem.CreateDirectory(string.Format("{0}\\{1}", FileName, "SCHEDULE"));
            //スケジュール書出し
            if (ret)
            {
                try
                {
                    // One file per group, whether or not that group has a pattern in use. The
                    // group number is padded to two digits, so group 3 writes "ts500sch03.bin".
                    for (int SchNo = 1; SchNo <= ProgramBase.MAX_GROUP_COUNT; SchNo++)
                    {
                        WriteData1 = string.Format("{0}\\{1}\\{2}{3:D2}{4}", FileName, "SCHEDULE", "ts500sch", SchNo, ".bin");
                        // The payload goes to memory first because the header in front of it needs
                        // its length and checksum. FileMode.Create truncates any existing file of
                        // the same name.
                        using (var ms = new MemoryStream())
                        using (var bw = new BinaryWriter(ms, Encoding.GetEncoding("utf-8")))
                        using (var fs = File.Open(WriteData1, FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                            // 書き込みデータ作成
                            //スケジュール
                            WriteSchedule(bw, Calendar, SchNo);
                            //ステップ
                            WriteDayStep(bw, DayStep, SchNo);

                            // Flushing pushes everything the writer holds into the MemoryStream
                            // before its length and buffer are read.
                            bw.Flush();
                            ms.Seek(0, SeekOrigin.Begin);
                            // GetBuffer returns the stream's whole internal array, which can be
                            // longer than ms.Length.
                            ushort Sum = MakeSum(ms.GetBuffer());
                            // The "sche" tag marks the payload type; the length passed is
                            // ms.Length, the bytes actually written.
                            byte[] SchHeader = CDataAccess.HeaderInfo.MakeHeader(DateTime.Now, "sche", (UInt32)ms.Length, Sum);
                            // The header takes the first 64 bytes. Then exactly ms.Length bytes of
                            // the buffer follow, so unused capacity at the end of the array is not
                            // written.
                            fs.Write(SchHeader, 0, 64);
                            fs.Write(ms.GetBuffer(), 0, (Int32)ms.Length);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every group file is deleted, including those finished in earlier iterations,
                    // so a failed export leaves no partial set. Errors during cleanup are ignored
                    // so the original exception's message is the one reported.
                    try
                    {
                        for (int SchNo = 1; SchNo <= ProgramBase.MAX_GROUP_COUNT; SchNo++)
                        {
                            WriteData1 = string.Format("{0}\\{1}\\{2}{3:D2}{4}", FileName, "SCHEDULE", "ts500sch", SchNo, ".bin");
                            if (FileSystem.FileExists(WriteData1) == true) 
                                FileSystem.DeleteFile(WriteData1);
                        }
                    }
                    catch (Exception e) { }
                    this._ErrorMessage = String.Format("スケジュール設定書き込み中にエラーが発生しました。（スケジュール）{0}", ex.Message);
                    // Returning here skips the day pattern, holiday and year files.
                    return false;
                }
            }

            //日課パターン書き込み
            if (ret)
            {
                // The day pattern file uses a Shift_JIS writer, unlike the UTF-8 writer for the
                // group files; the encoding governs any strings the writer helpers emit.
                try
                {
                    // 書き込みファイル名
                    WriteData2 = string.Format("{0}\\{1}\\{2}", FileName, "SCHEDULE", "ts500dpa.bin");
                    // 書き込みデータ作成
                    using (var ms = new MemoryStream())
                    using (var bw = new BinaryWriter(ms, Encoding.GetEncoding("Shift_JIS")))
                    using (var fs = File.Open(WriteData2, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        // 書き込みデータ作成
                        WriteDayPattern(bw, DayPattern);

                        bw.Flush();
                        ms.Seek(0, SeekOrigin.Begin);
                        ushort Sum = MakeSum(ms.GetBuffer());
                        // The "dpat" tag identifies this payload; the header layout is the same as
                        // for the schedule files.
                        byte[] SchHeader = CDataAccess.HeaderInfo.MakeHeader(DateTime.Now, "dpat", (UInt32)ms.Length, Sum);
                        fs.Write(SchHeader, 0, 64);
                        fs.Write(ms.GetBuffer(), 0, (Int32)ms.Length);
                    }
                }
                catch (Exception ex)
                {
                    // Only this file is removed on failure; the schedule files written above stay
                    // in place.
                    try
                    {
                        // 書き込みファイル名
                        WriteData2 = string.Format("{0}\\{1}\\{2}", FileName, "SCHEDULE", "ts500dpa.bin");

                        if (FileSystem.FileExists(WriteData2) == true)
                            FileSystem.DeleteFile(WriteData2);
                    }
                    catch (Exception e) { }
                    this._ErrorMessage = String.Format("スケジュール設定書き込み中にエラーが発生しました。（日課パターン）{0}", ex.Message);
                    return false;
                }
            }
            //祝日書き込み
            if (ret)
            {
                // The holidays go to ts500hda.bin with the "hday" tag, through the same buffer,
                // checksum and header steps as above.
                try
                {
                    // 書き込みファイル名
                    WriteData4 = string.Format("{0}\\{1}\\{2}", FileName, "SCHEDULE", "ts500hda.bin");
                    // 書き込みデータ作成
                    using (var ms = new MemoryStream())
                    using (var bw = new BinaryWriter(ms, Encoding.GetEncoding("Shift_JIS")))
                    using (var fs = File.Open(WriteData4, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        // 書き込みデータ作成
                        WriteHoliday(bw, Holiday);

                        bw.Flush();
                        ms.Seek(0, SeekOrigin.Begin);
                        ushort Sum = MakeSum(ms.GetBuffer());
                        // The checksum and length describe only the holiday payload, not the
                        // header.
                        byte[] SchHeader = CDataAccess.HeaderInfo.MakeHeader(DateTime.Now, "hday", (UInt32)ms.Length, Sum);
                        fs.Write(SchHeader, 0, 64);
                        fs.Write(ms.GetBuffer(), 0, (Int32)ms.Length);
                    }
                }
                catch (Exception ex)
                {
                    // As with the day pattern file, only the holiday file is deleted; earlier
                    // files are left.
                    try
                    {
                        // 書き込みファイル名
                        WriteData4 = string.Format("{0}\\{1}\\{2}", FileName, "SCHEDULE", "ts500hda.bin");

                        if (FileSystem.FileExists(WriteData4) == true)
                            FileSystem.DeleteFile(WriteData4);
                    }
                    catch (Exception e) { }
                    this._ErrorMessage = String.Format("スケジュール設定書き込み中にエラーが発生しました。（祝日）{0}", ex.Message);
                    return false;
                }
            }
            //年間スケジュール書き込み
            if (ret)
            {
                // The year table goes to ts500ysh.bin with the "ysch" tag, last of the four file
                // kinds.
                try
                {
                    // 書き込みファイル名
                    WriteData3 = string.Format("{0}\\{1}\\{2}", FileName, "SCHEDULE", "ts500ysh.bin");
                    // 書き込みデータ作成
                    using (var ms = new MemoryStream())
                    using (var bw = new BinaryWriter(ms, Encoding.GetEncoding("Shift_JIS")))
                    using (var fs = File.Open(WriteData3, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        // 書き込みデータ作成
                        WriteYear(bw, Year);

                        bw.Flush();
                        ms.Seek(0, SeekOrigin.Begin);
                        ushort Sum = MakeSum(ms.GetBuffer());
                        // The header is built after the payload is complete, for the same reason
                        // as in the other sections.
                        byte[] SchHeader = CDataAccess.HeaderInfo.MakeHeader(DateTime.Now, "ysch", (UInt32)ms.Length, Sum);
                        fs.Write(SchHeader, 0, 64);
                        fs.Write(ms.GetBuffer(), 0, (Int32)ms.Length);
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        // 書き込みファイル名
                        WriteData3 = string.Format("{0}\\{1}\\{2}", FileName, "SCHEDULE", "ts500ysh.bin");

                        if (FileSystem.FileExists(WriteData3) == true)
                            FileSystem.DeleteFile(WriteData3);
                    }
                    catch (Exception e) { }
                    this._ErrorMessage = String.Format("スケジュール設定書き込み中にエラーが発生しました。（年間スケジュール）{0}", ex.Message);
                    return false;
                }
            }

            // If a table read failed, ret is false, no file was written and no message was set in
            // this method.
            return ret;
        }

        /// <summary>
        /// メッセージ設定書き出し
        /// </summary>
        /// <param name="FileName">ファイル名</param>
        /// <param name="MesTbl">メッセージテーブル</param>
        /// <param name="MesCheck">メッセージチェック</param>
        /// <param name="MesCnt">メッセージ件数</param>
        /// <returns></returns>
        public bool MessageSetExport(string FileName, List<T_MESSAGE> MesTbl, List<stExportMes> MesCheck, int MesCnt, bool UsbMode)
        {
            // ret is never set to false below; failures return false directly from the catch
            // block.
            bool ret = true;
            bool AllCheck = false;
            // 書き込みファイル名
            string WriteData1 = string.Format("{0}\\{1}\\{2}", FileName, "MESSAGE", "ts500mes.bin");

            CDbTable_Message cDbMes = new CDbTable_Message();
            
            // AllCheck is true only when the number of checked entries equals MesCnt. For example,
            // MesCnt 5 with all five checked gives true; four checked gives false.
            if (MesCheck.Count(x => x.MesCheck == true) == MesCnt)
                AllCheck = true;

            // The MESSAGE subfolder is created if needed; it is the target of the cleanup below.
            if (FileSystem.DirectoryExists(string.Format("{0}\\{1}", FileName, "MESSAGE")) == false)
                FileSystem.CreateDirectory(string.Format("{0}\\{1}", FileName, "MESSAGE"));
            // メッセージ書込み
            if (ret)
            {
                // The whole message table, the check list, the base folder, AllCheck and UsbMode
                // are all passed to WriteMessage, which fills the payload.
                try
                {
                    // 書き込みデータ作成
                    using (var ms = new MemoryStream())
                    using (var bw = new BinaryWriter(ms, Encoding.GetEncoding("Shift_JIS")))
                    using (var fs = File.Open(WriteData1, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        // 書き込みデータ作成
                        WriteMessage(bw, MesTbl, MesCheck, FileName, AllCheck, UsbMode);

                        bw.Flush();
                        ms.Seek(0, SeekOrigin.Begin);
                        ushort Sum = MakeSum(ms.GetBuffer());
                        // The "mess" tag marks the message payload; the length and sum cover only
                        // the bytes WriteMessage produced.
                        byte[] SchHeader = CDataAccess.HeaderInfo.MakeHeader(DateTime.Now, "mess", (UInt32)ms.Length, Sum);
                        fs.Write(SchHeader, 0, 64);
                        fs.Write(ms.GetBuffer(), 0, (Int32)ms.Length);
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        // On failure the whole MESSAGE folder is deleted with all of its contents,
                        // not only ts500mes.bin.
                        if (FileSystem.DirectoryExists(string.Format("{0}\\{1}", FileName, "MESSAGE")) == true)
                            FileSystem.DeleteDirectory(string.Format("{0}\\{1}", FileName, "MESSAGE"), DeleteDirectoryOption.DeleteAllContents);
                    }
                    catch (Exception e) { }
                    this._ErrorMessage = String.Format("メッセージ設定書き込み中にエラーが発生しました。（メッセージ）{0}", ex.Message);
                    return false;
                }
            }

            return ret;
        }

        #endregion

        #region 設定読み込み
        /// <summary>
        /// 初期設定取り込み
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public bool InitSetImport(string FileName, bool AllCheck)
        {
            // The import runs with DbUp true and UsbMode false. The filled structures are local
            // and dropped, so the only lasting effects are the database writes, _ActMode and
            // _ErrorMessage.
            stSetting stSet = new stSetting();
            stInitSelect stSel = new stInitSelect();
            List<T_LINEGROUP> LineGrpTbl = new List<T_LINEGROUP>();
            List<T_GROUP> GrpTbl = new List<T_GROUP>();

            return InitSetImport(FileName, true, ref stSet, ref stSel, ref LineGrpTbl, ref GrpTbl, AllCheck, false);
        }

        /// <summary>
        /// 初期設定取り込み
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public bool InitSetImport(string FileName, bool DbUp, ref stInitSelect stSel, ref List<T_LINEGROUP> LineGrpTbl, ref List<T_GROUP> GrpTbl, bool AllCheck, bool UsbMode)
        {
            // The caller receives the selection, line groups and groups, but the basic settings
            // read into stSet stay local.
            stSetting stSet = new stSetting();

            return InitSetImport(FileName, DbUp, ref stSet, ref stSel, ref LineGrpTbl, ref GrpTbl, AllCheck, UsbMode);
        }

        /// <summary>
        /// 初期設定取り込み
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public bool InitSetImport(string FileName, bool DbUp, ref stSetting stSet, ref stInitSelect stSel, ref List<T_LINEGROUP> LineGrpTbl, ref List<T_GROUP> GrpTbl, bool AllCheck, bool UsbMode)
        {
            // ret is never changed, so success returns true and every failure returns false from
            // inside the body.
            bool ret = true;
            int i = 0;

            // 書き込みファイル名
            string ReadData1 = string.Empty;
            string ReadData2 = string.Format("{0}\\{1}\\{2}", FileName, "SETTEI", "ts500lin.bin");
            string ReadData3 = string.Format("{0}\\{1}\\{2}", FileName, "SETTEI", "ts500opm.bin");
            string ReadData4 = string.Empty;
            List<T_SETTING> SetTbl = new List<T_SETTING>();
            stBSetting stBSetting = new stBSetting();
            CDbTable_Setting cDbSet = new CDbTable_Setting();
            CSettingLogic cSetLogic = new CSettingLogic();
            CDbTable_LineGroup cDbLine = new CDbTable_LineGroup();
            ActionMode ActMode = ActionMode.TS500_Basic;

            // USB media keep the basic and PC setting files under SYUKEI; otherwise they are read
            // from SETTEI. The line and guide files are always SETTEI paths and are used only
            // outside USB mode.
            if (UsbMode)
            {
                ReadData1 = string.Format("{0}\\{1}\\{2}", FileName, "SYUKEI", "ts500set.bin");
                ReadData4 = string.Format("{0}\\{1}\\{2}", FileName, "SYUKEI", "ts500setpc.bin");
            }
            else
            {
                ReadData1 = string.Format("{0}\\{1}\\{2}", FileName, "SETTEI", "ts500set.bin");
                ReadData4 = string.Format("{0}\\{1}\\{2}", FileName, "SETTEI", "ts500setpc.bin");
            }

            try
            {
                // MAX_LINE_COUNT empty entries are appended to whatever LineGrpTbl already holds.
                // The setters below fill these entries.
                for (int idx = 0; idx < ProgramBase.MAX_LINE_COUNT; idx++)
                {
                    LineGrpTbl.Add(new T_LINEGROUP());
                }

                // The group table comes from the database before any file is opened; the guide and
                // PC sections update these groups.
                if (!cDbLine.ReadGroupTbl(ref GrpTbl))
                {
                    this._ErrorMessage = String.Format("設定読み込みに失敗しました({0})", cDbLine.ErrorMessage);
                    return false;
                }

                //基本設定
                using (var fs = File.Open(ReadData1, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (var sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8")))
                {
                    string Data = String.Empty;
                    byte[] TempHeader = new byte[64];

                    // 読み込みデータ
                    if (fs.Read(TempHeader, 0, 64) != 64)
                        throw new Exception("ファイルが異常です。\nファイルサイズを確認してください。");

                    // The StreamReader was created before the header read but had not read yet, so
                    // its text starts at byte 64.
                    string ReadData = sr.ReadToEnd();

                    // The checksum is taken over the decoded text encoded back to UTF-8. It
                    // matches the header only if that round trip reproduces the stored bytes; a
                    // byte order mark removed by the reader is not counted.
                    byte[] tmp = System.Text.Encoding.GetEncoding("utf-8").GetBytes(ReadData);
                    ushort Sum = MakeSum(tmp);
                    // CheckHeader gets the "init" tag, the length and the sum, and returns the
                    // operating mode stored in the header.
                    ActMode = CDataAccess.HeaderInfo.CheckHeader(TempHeader, (UInt32)tmp.Length, Sum, "init", true);
                    // Without AllCheck, the file's mode must equal the mode currently selected in
                    // ProgramBase. With AllCheck this test is skipped.
                    if (ActMode != ProgramBase._stInitSelect.ActMode && !AllCheck)
                        throw new Exception("動作モードが異なります。\nファイルを確認してください。");
                    // The mode from this first file is kept; with AllCheck the later files must
                    // carry the same mode.
                    _ActMode = ActMode;

                    StringReader StrReader = new StringReader(ReadData);

                    // i counts data lines only; blank lines, section headers and the end marker
                    // are skipped without counting.
                    i = 0;
                    while (true)
                    {
                        Data = StrReader.ReadLine();
                        if (Data == null)
                            break;

                        if (string.IsNullOrEmpty(Data))
                            continue;

                        if (Data == "[t_Setting]")
                            continue;

                        if (Data == "[EOF]")
                            continue;

                        // The line is split at the first colon, so "A:1:2" gives key "A" and value
                        // "1:2". A line with no colon gives -1 here, Substring throws, and the
                        // outer catch reports it.
                        int Pos = Data.IndexOf(":");
                        string LeftStr = Data.Substring(0, Pos);
                        string RightStr = Data.Substring(Pos + 1, Data.Length - Pos - 1);
                        SetSettingData(ref stSet, ref stBSetting, ref stSel, LeftStr, RightStr);
                        i++;
                    }
                    // The number of data lines must match DATA_COUNT_INIT_SET exactly; a missing
                    // or extra key fails the import. _ActMode has already been updated at this
                    // point.
                    if (i != ProgramBase.DATA_COUNT_INIT_SET)
                    {
                        this._ErrorMessage = "フォーマットエラー。（初期）";
                        return false;
                    }
                }
                // In USB mode the line group and guide message files are not read, and line data
                // is not checked or stored later.
                if (!UsbMode)
                {
                    //LINE回線グループ設定読込み
                    using (var fs = File.Open(ReadData2, FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (var sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8")))
                    {
                        string Data = String.Empty;
                        byte[] TempHeader = new byte[64];

                        // 読み込みデータ
                        if (fs.Read(TempHeader, 0, 64) != 64)
                            throw new Exception("ファイルが異常です。\nファイルサイズを確認してください。");

                        string ReadData = sr.ReadToEnd();

                        byte[] tmp = System.Text.Encoding.GetEncoding("utf-8").GetBytes(ReadData);
                        ushort Sum = MakeSum(tmp);
                        // The line file has its own "line" tag.
                        ActMode = CDataAccess.HeaderInfo.CheckHeader(TempHeader, (UInt32)tmp.Length, Sum, "line", true);
                        if (ActMode != ProgramBase._stInitSelect.ActMode && !AllCheck)
                            throw new Exception("動作モードが異なります。\nファイルを確認してください。");
                        // With AllCheck the modes are not compared with the current setting but
                        // with each other, so every file must carry the mode found in the basic
                        // file.
                        if (AllCheck && _ActMode != ActMode)
                            throw new Exception("動作モードが異なります。\nファイルを確認してください。");
                        _ActMode = ActMode;

                        StringReader StrReader = new StringReader(ReadData);

                        i = 0;
                        while (true)
                        {
                            Data = StrReader.ReadLine();
                            if (Data == null)
                                break;

                            if (string.IsNullOrEmpty(Data))
                                continue;

                            if (Data == "[t_Group]")
                                continue;
                            if (Data == "[t_Line]")
                                continue;
                            if (Data == "[EOF]")
                                continue;

                            // Each key/value pair goes into the line group entries prepared above.
                            int Pos = Data.IndexOf(":");
                            string LeftStr = Data.Substring(0, Pos);
                            string RightStr = Data.Substring(Pos + 1, Data.Length - Pos - 1);
                            SetLineData(ref LineGrpTbl, LeftStr, RightStr);
                            i++;
                        }
                        // The data line count must equal DATA_COUNT_LINE_SET, counted across both
                        // the group and the line sections.
                        if (i != ProgramBase.DATA_COUNT_LINE_SET)
                        {
                            this._ErrorMessage = "フォーマットエラー。（回線）";
                            return false;
                        }
                    }
                    //案内放送設定読込み
                    using (var fs = File.Open(ReadData3, FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (var sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8")))
                    {
                        string Data = String.Empty;
                        byte[] TempHeader = new byte[64];

                        // 読み込みデータ
                        if (fs.Read(TempHeader, 0, 64) != 64)
                            throw new Exception("ファイルが異常です。\nファイルサイズを確認してください。");

                        string ReadData = sr.ReadToEnd();

                        byte[] tmp = System.Text.Encoding.GetEncoding("utf-8").GetBytes(ReadData);
                        ushort Sum = MakeSum(tmp);
                        // The guide file is checked with the "opme" tag and updates both line
                        // groups and groups.
                        ActMode = CDataAccess.HeaderInfo.CheckHeader(TempHeader, (UInt32)tmp.Length, Sum, "opme", true);
                        if (ActMode != ProgramBase._stInitSelect.ActMode && !AllCheck)
                            throw new Exception("動作モードが異なります。\nファイルを確認してください。");
                        if (AllCheck && _ActMode != ActMode)
                            throw new Exception("動作モードが異なります。\nファイルを確認してください。");
                        _ActMode = ActMode;

                        StringReader StrReader = new StringReader(ReadData);

                        i = 0;
                        while (true)
                        {
                            Data = StrReader.ReadLine();
                            if (Data == null)
                                break;

                            if (string.IsNullOrEmpty(Data))
                                continue;

                            if (Data == "[t_Group]")
                                continue;
                            if (Data == "[EOF]")
                                continue;

                            int Pos = Data.IndexOf(":");
                            string LeftStr = Data.Substring(0, Pos);
                            string RightStr = Data.Substring(Pos + 1, Data.Length - Pos - 1);
                            SetOpeMessageData(ref LineGrpTbl, ref GrpTbl, LeftStr, RightStr);
                            i++;
                        }
                        // The data line count must equal DATA_COUNT_GUIDE_MES.
                        if (i != ProgramBase.DATA_COUNT_GUIDE_MES)
                        {
                            this._ErrorMessage = "フォーマットエラー。（案内）";
                            return false;
                        }
                    }
                }
                //システム識別当社設定読込み
                using (var fs = File.Open(ReadData4, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (var sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("Shift_JIS")))
                {
                    string Data = String.Empty;
                    byte[] TempHeader = new byte[64];

                    // 読み込みデータ
                    if (fs.Read(TempHeader, 0, 64) != 64)
                        throw new Exception("ファイルが異常です。\nファイルサイズを確認してください。");

                    string ReadData = sr.ReadToEnd();

                    // This file is decoded as Shift_JIS, so its checksum is computed over the text
                    // encoded back to Shift_JIS.
                    byte[] tmp = System.Text.Encoding.GetEncoding("Shift_JIS").GetBytes(ReadData);
                    ushort Sum = MakeSum(tmp);
                    // This header is checked with the "init" tag, the same one the basic file
                    // uses. With AllCheck, its mode must match the mode taken from the earlier files.
                    ActMode = CDataAccess.HeaderInfo.CheckHeader(TempHeader, (UInt32)tmp.Length, Sum, "init", true);
                    if (ActMode != ProgramBase._stInitSelect.ActMode && !AllCheck)
                        throw new Exception("動作モードが異なります。\nファイルを確認してください。");
                    if (AllCheck && _ActMode != ActMode)
                        throw new Exception("動作モードが異なります。\nファイルを確認してください。");
                    _ActMode = ActMode;

                    StringReader StrReader = new StringReader(ReadData);

                    i = 0;
                    // Table counts the section markers seen so far. The first marker of any of the
                    // three kinds moves it to 1 and the next to 2, and the end marker also counts.
                    int Table = 0;
                    while (true)
                    {
                        Data = StrReader.ReadLine();
                        if (Data == null)
                            break;

                        if (string.IsNullOrEmpty(Data))
                            continue;

                        if (Data == "[t_Setting]")
                        {
                            Table++;
                            continue;
                        }
                        else if (Data == "[t_Group]")
                        {
                            Table++;
                            continue;
                        }
                        else if (Data == "[EOF]")
                        {
                            Table++;
                            continue;
                        }

                        int Pos = Data.IndexOf(":");
                        string LeftStr = Data.Substring(0, Pos);
                        string RightStr = Data.Substring(Pos + 1, Data.Length - Pos - 1);
                        // Lines after the first marker go to the selection, lines after the second
                        // go to the line groups and groups. Lines before any marker or after a
                        // third one are counted in i but applied nowhere.
                        if (Table == 1)
                            InitSetPcData(ref stSel, LeftStr, RightStr);
                        else if (Table == 2)
                            LineSetPcData(ref LineGrpTbl, ref GrpTbl, LeftStr, RightStr);

                        i++;
                    }
                    // i includes every data line, applied or not, and must equal
                    // DATA_COUNT_INIT_INITLINEPC_SET.
                    if (i != ProgramBase.DATA_COUNT_INIT_INITLINEPC_SET)
                    {
                        this._ErrorMessage = "フォーマットエラー。（初期回線）";
                        return false;
                    }
                }
                //読込み後の入力チェック
                stSel.IpAdr = ProgramBase._stInitSelect.IpAdr;
                // Together with the line above, the address and port are replaced with the current
                // values from ProgramBase, so those two fields in an imported file never take
                // effect.
                stSel.Port = ProgramBase._stInitSelect.Port;
                CInputCheckLogic cInputCheck = new CInputCheckLogic();
                // The values are range-checked before anything is stored; the first failing check
                // ends the import with its message.
                if (!(cInputCheck.CheckInitSelData(stSel)))
                {
                    this._ErrorMessage = String.Format("入力範囲外のデータがあります。（選択）{0}", cInputCheck.ErrorMessage);
                    return false;
                }
                if (!(cInputCheck.CheckInitSetData(stSet, true)))
                {
                    this._ErrorMessage = String.Format("入力範囲外のデータがあります。（初期）{0}", cInputCheck.ErrorMessage);
                    return false;
                }
                // The line data is checked only when the line file was read.
                if (!UsbMode)
                {
                    if (!(cInputCheck.CheckLineData(LineGrpTbl)))
                {
                    this._ErrorMessage = String.Format("入力範囲外のデータがあります。（回線）{0}", cInputCheck.ErrorMessage);
                    return false;
                }
                }
                //読込みデータの設定管理テーブルへ登録
                if (DbUp)
                {
                    //設定テーブル
                    if (!(WriteDbSet(stSet, stSel)))
                        return false;
                    // In USB mode only the settings table is written; the line group table is
                    // written otherwise. A failed write returns false with no message set here.
                    if (!UsbMode)
                    {
                    //回線グループテーブル
                    if (!(WriteDbLineGroup(LineGrpTbl)))
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch also receives the mode mismatch and short header exceptions thrown
                // above, along with missing files and parse errors.
                this._ErrorMessage = String.Format("初期設定読み込み中にエラーが発生しました。{0}", ex.Message);
                return false;
            }
            return ret;
        }

        /// <summary>
        /// スケジュール取り込み
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public bool ScheduleSetImport(string FileName, bool AllCheck)
        {
            // The lists start empty and stay local, so whatever the import fills into them is
            // dropped.
            List<T_CALENDAR> Calendar = new List<T_CALENDAR>();
            List<T_DAYSTEP> DayStep = new List<T_DAYSTEP>();
            List<T_DAYPATTERN> DayPattern = new List<T_DAYPATTERN>();
            List<T_HOLIDAY> Holiday = new List<T_HOLIDAY>();
            List<T_YEAR> Year = new List<T_YEAR>();

            // This overload always passes DbUp true, so the import is meant to reach the database.
            return ScheduleSetImport(FileName, true, ref Calendar, ref DayStep, ref DayPattern, ref Holiday, ref Year, AllCheck);
        }

        #endregion
    }
}
