/*
 * Reads a set of binary schedule files from a SCHEDULE folder under the given directory and turns
 * them into calendar, day-step, day-pattern, holiday and yearly-schedule records. The records are
 * appended to lists that the caller passes by reference. Every file starts with a 64-byte header,
 * which HeaderInfo.CheckHeader evaluates together with the length and MakeSum total of the bytes
 * after it. The mode it returns is kept in the shared _ActMode field and must agree with either
 * the selected mode or the mode already held there. The per-group calendar files are read first,
 * then the pattern, holiday and yearly files, and CInputCheckLogic then validates all five lists
 * in turn. Only when DbUp is true are the lists written to the database tables, and any failure
 * sets _ErrorMessage and makes the method return false.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TS_500PC.Base;
using TS_500PC.Base.Comm;
using TS_500PC.Entities;
using TS_500PC.Database;

namespace TS_500PC.Logic
{
    /// <summary>
    /// TS-500データアクセスクラス。
    /// </summary>
    internal partial class CDataAccess
    {

        #region ■スケジュール設定ファイルインポート

        /// <summary>
        /// スケジュール設定ファイルをインポートします。
        /// </summary>
        public bool ScheduleSetImport(string FileName,
                                      bool   DbUp,
                                  ref List<T_CALENDAR>   CalendarTbl,
                                  ref List<T_DAYSTEP>    DayStepTbl,
                                  ref List<T_DAYPATTERN> DayPatternTbl,
                                  ref List<T_HOLIDAY>    HolidayTbl,
                                  ref List<T_YEAR>       YearTbl,
                                      bool AllCheck)
        {
            // Only the early returns and the catch below yield false; nothing in the method
            // changes this value. Entries are appended as each file is parsed and the lists are
            // never cleared here. So records read before a failure stay in the caller's lists, and
            // a caller that reuses the same lists across calls sees them accumulate.
            bool ret = true;

            // 日課ファイル名
            string DayFileName   = string.Empty;
            string StepFileName  = string.Empty;
            string PatFileName   = string.Empty;
            string PatPBSName    = string.Empty;
            
            // 実体生成
            var objCalendar   = new CDbTable_Calendar();
            // These table writers are used only in the DbUp step at the end; each one reports its
            // own ErrorMessage when its write fails.
            var objDayStep    = new CDbTable_DayStep();
            var objDayPattern = new CDbTable_DayPattern();
            var objHoliday    = new CDbTable_Holiday();
            var objYear       = new CDbTable_Year();

            var BackupActMode = ActionMode.TS500_Basic;

            // ①日課設定読込
            {
                // One try covers every file read, every check and every write. A missing file, a
                // header or mode mismatch thrown below, or a read past the end of a short data
                // block all end in the catch at the bottom, with the exception text added to the
                // error message.
                try
                {

                    // カレンダー（ts500sch）
                    // 日課ステップ（ts500pat）

                    // グループ：1～10
                    for (int lp = 1; lp <= ProgramBase.MAX_GROUP_COUNT; lp++)
                    {
                        // ts500sch
                        DayFileName = string.Format("{0}\\{1}\\{2}{3:D2}{4}", FileName,
                                                                  "SCHEDULE",
                                                                  "ts500sch",
                                                                  lp,
                                                                  ".bin");
                        // ts500pat
                        StepFileName = string.Format("{0}\\{1}\\{2}{3:D2}{4}", FileName,
                                                                   "SCHEDULE",
                                                                   "ts500pat",
                                                                   lp,
                                                                   ".bin");


                        #region 【カレンダー】

                        // Group numbers are zero-padded to two digits, so group 3 opens
                        // FileName\SCHEDULE\ts500sch03.bin. A missing file for any group from 1 to
                        // ProgramBase.MAX_GROUP_COUNT throws and aborts the whole import.
                        using (var fileStrm = System.IO.File.Open(DayFileName,
                                                                        System.IO.FileMode.Open,
                                                                        System.IO.FileAccess.Read,
                                                                        System.IO.FileShare.Read))
                        using (var br = new System.IO.BinaryReader(fileStrm, System.Text.Encoding.GetEncoding("utf-8")))
                        {
                            // The first 64 bytes of the file land here and go to CheckHeader;
                            // everything after them becomes the data block.
                            byte[] buf = new byte[64];

                            // ヘッダの読み込み
                            if (fileStrm.Read(buf, 0, 64) != 64)
                            {
                                // A file shorter than 64 bytes cannot hold a header, so it is
                                // rejected before any data is parsed.
                                throw new Exception("ファイルが異常です。\nファイルサイズを確認してください。");
                            }
                            // ヘッダ以外のデータの読み込み
                            byte[] CmpData = br.ReadBytes((int)fileStrm.Length);

                            // データ単位毎に合計値を計算
                            UInt16 UnitSum = MakeSum(CmpData);
                            // ヘッダのチェック
                            {
                                // CmpData was read from the same stream, which is already
                                // positioned just past the header. ReadBytes is asked for the
                                // whole file length but returns only what is left, so its length
                                // is the file size minus 64. That length and the MakeSum total of
                                // the data are passed here along with the kind tag sche.
                                ActionMode act = CDataAccess.HeaderInfo.CheckHeader(buf, (uint)CmpData.Length, UnitSum, "sche", true);
                                // 読込値がチェック失敗の場合
                                if (((act != ProgramBase._stInitSelect.ActMode)) && (!AllCheck))
                                {
                                    // Without AllCheck, the file's mode must equal the mode chosen
                                    // in ProgramBase._stInitSelect; a mismatch aborts the import.
                                    throw new Exception("動作モードが異なります。\nファイルを確認してください。");
                                }
                                // 全体チェック指定であれば、前回のチェック種別と異なればエラー
                                if ((AllCheck) && (_ActMode != act))
                                {
                                    // With AllCheck, the selected mode is not consulted. Each file
                                    // must instead carry the mode _ActMode already held when the
                                    // method was entered, since the assignment below can then only
                                    // store the same value again.
                                    throw new Exception("動作モードが異なります。\nファイルを確認してください。");
                                }
                                else
                                {
                                    // Reached either without AllCheck after the mode matched the
                                    // selection, or with AllCheck when the modes agree. Either
                                    // way, _ActMode ends up holding the mode of the last file
                                    // checked.
                                    _ActMode = act;
                                }
                            }

                            var bw = new System.IO.BinaryReader(fileStrm, System.Text.Encoding.GetEncoding("utf-8"));
                            // Calendar slots begin 20 bytes into the data block. Every slot takes
                            // 12 bytes, used or empty, so reading stays aligned by always
                            // advancing 12.
                            int pos = 0 + 20 + 0;   // 先頭（管理情報 20）NT/A5 + 固定値（管理情報 0）NT/A5

                            // The block holds two tables back to back. Slots lie at 20 + 12k, and
                            // the first position that reaches 65900 is k = 5490 (20 + 12 × 5490 =
                            // 65900). So there are 5490 calendar slots, and the step table starts
                            // exactly at that boundary.
                            while (pos < CmpData.Length)
                            {
                                // Below 65900 a slot is read as a calendar entry. At or above it,
                                // the slot is read as a day-step entry, which is kept only when
                                // bytes 2 and 3 of the slot are both not 0xff.
                                if (pos < 65900)
                                {
                                    // A calendar slot is taken only when none of its first four
                                    // bytes is 0xff; if any one is, the whole slot counts as
                                    // empty. A used slot holds ten one-byte fields in order, and
                                    // the year byte is offset from 2000, so a byte of 24 gives
                                    // 2024. The comment is left empty because the file carries
                                    // none.
                                    if(
                                        (CmpData[pos       ] != 0xff) &&    // グループ番号(1~10/0xff)
                                        (CmpData[pos + 1   ] != 0xff) &&
                                        (CmpData[pos + 2   ] != 0xff) &&
                                        (CmpData[pos + 3   ] != 0xff)
                                      )
                                    {
                                        // カレンダーデータに追加
                                        CalendarTbl.Add(new T_CALENDAR()
                                        {

                                            GroupId = CmpData[pos++],
                                            Year = (2000 + CmpData[pos++]),
                                            Month = CmpData[pos++],
                                            Day = CmpData[pos++],
                                            WeekNum = CmpData[pos++],
                                            Week = CmpData[pos++],
                                            ScheduleType = CmpData[pos++],
                                            Priority = CmpData[pos++],
                                            HolidayFlag = CmpData[pos++],
                                            PatternId = CmpData[pos++],
                                            Comment = ""
                                        });

                                        // The last two bytes of the slot are not read; this moves
                                        // pos from slot start + 10 to slot start + 12.
                                        pos += 2;
                                    }
                                    else
                                    {
                                        // 固定長の為、無しの場合はスキップ
                                        pos += 12;
                                    }
                                }
                                else if (
                                    (CmpData[pos + 2] != 0xff) &&
                                    (CmpData[pos + 3] != 0xff)
                                  )
                                {
                                    // 日課ステップデータに追加
                                    DayStepTbl.Add(new T_DAYSTEP()
                                    {
                                        GroupId = CmpData[pos++],
                                        PatternId = CmpData[pos++],
                                        StartHour = CmpData[1 + pos++],
                                        StartMinute = CmpData[2 + pos++],
                                        EndHour = 0,
                                        EndMinute = 0,
                                        // 4バイトの変数から4バイトの符号付き整数値を返す
                                        MessageChannel = BitConverter.ToInt32(CmpData, 4 + pos),
                                    });
                                    // With the slot starting at s, the post-increments and fixed
                                    // offsets in the initializer give GroupId at byte s, PatternId
                                    // at s+1, StartHour at s+3 and StartMinute at s+5.
                                    // MessageChannel comes from the four bytes s+8 to s+11, read
                                    // by BitConverter in the machine's byte order. By then pos
                                    // stands at s+4, so adding 8 lands on the next slot at s+12.
                                    // End time is not in the file and is set to zero.
                                    pos = (pos + 2 + 2 + 4);
                                }
                                else
                                {
                                    // 固定長の為、無しの場合はスキップ
                                    pos += 12;
                                }
                            }

                        }
                        #endregion

                    }
                    // The day-pattern file is read once for all groups, since each record carries
                    // its own group id. Its names are Shift_JIS text, decoded field by field
                    // below.
                    string bootFileName1 = string.Format("{0}\\{1}\\{2}", FileName,
                                                            "SCHEDULE",
                                                         "ts500dpa.bin");
                    using (var fileStrm = System.IO.File.Open(bootFileName1,
                                                            System.IO.FileMode.Open,
                                                            System.IO.FileAccess.Read,
                                                            System.IO.FileShare.Read))
                    using (var br = new System.IO.BinaryReader(fileStrm, System.Text.Encoding.GetEncoding("Shift_JIS")))
                    {
                        // Same 64-byte header rule as the calendar files.
                        byte[] buf = new byte[64];

                        // ヘッダの読み込み
                        if (fileStrm.Read(buf, 0, 64) != 64)
                        {
                            throw new Exception("ファイルが異常です。\nファイルサイズを確認してください。");
                        }
                        // ヘッダ以外のデータの読み込み
                        byte[] CmpData = br.ReadBytes((int)fileStrm.Length);

                        // データ単位毎に合計値を計算
                        UInt16 UnitSum = MakeSum(CmpData);
                        // ヘッダのチェック
                        {
                            // Checked under the dpat tag with the same two mode rules, so every
                            // file of one import ends up agreeing on a single mode.
                            ActionMode act = CDataAccess.HeaderInfo.CheckHeader(buf, (uint)CmpData.Length, UnitSum, "dpat", true);
                            // 読込値がチェック失敗の場合
                            if (((act != ProgramBase._stInitSelect.ActMode)) && (!AllCheck))
                            {
                                throw new Exception("動作モードが異なります。\nファイルを確認してください。");
                            }
                            // 全体チェック指定であれば、前回のチェック種別と異なればエラー
                            if ((AllCheck) && (_ActMode != act))
                            {
                                throw new Exception("動作モードが異なります。\nファイルを確認してください。");
                            }
                            else
                            {
                                _ActMode = act;
                            }
                        }

                        var bw = new System.IO.BinaryReader(fileStrm, System.Text.Encoding.GetEncoding("Shift_JIS"));

                        // 日課パターン
                        for (int pos = 0; pos < CmpData.Length; pos += 80)
                        {
                            // Each pattern record is 84 bytes: the four pos++ below add 4 to the
                            // 80 of the loop header. After the two id bytes it holds the name and
                            // the PBS name, 40 bytes each (NUL-padded), then the two flags at record
                            // offsets 82 and 83. A short final record throws and fails the import.
                            DayPatternTbl.Add(new T_DAYPATTERN()
                            {
                                GroupId       = CmpData[pos++],
                                PatternId     = CmpData[pos ++],
                                PatternName = Encoding.GetEncoding("Shift_JIS").GetString(CmpData, pos, 40).TrimEnd('\0'),
                                PatternNamePBS = Encoding.GetEncoding("Shift_JIS").GetString(CmpData, pos + 40, 40).TrimEnd('\0'),
                                StepFlag    = CmpData[80 + pos++],
                                UseFlag     = CmpData[80 + pos++],
                            });
                        }
                    }

                    // ②祝日設定読込
                    {
                        // 祝日（ts500hda）
                        string bootFileName2 = string.Format("{0}\\{1}\\{2}", FileName,
                                                                "SCHEDULE",
                                                             "ts500hda.bin");
                        // Holidays come from a single ts500hda.bin with the same header layout,
                        // checked under the hday tag.
                        using (var fileStrm = System.IO.File.Open(bootFileName2,
                                                                System.IO.FileMode.Open,
                                                                System.IO.FileAccess.Read,
                                                                System.IO.FileShare.Read))
                        using (var br = new System.IO.BinaryReader(fileStrm, System.Text.Encoding.GetEncoding("Shift_JIS")))
                        {
                            byte[] buf = new byte[64];

                            // ヘッダの読み込み
                            if (fileStrm.Read(buf, 0, 64) != 64)
                            {
                                throw new Exception("ファイルが異常です。\nファイルサイズを確認してください。");
                            }
                            // ヘッダ以外のデータの読み込み
                            byte[] CmpData = br.ReadBytes((int)fileStrm.Length);

                            // データ単位毎に合計値を計算
                            UInt16 UnitSum = MakeSum(CmpData);
                            // ヘッダのチェック
                            {
                                // With AllCheck, this check and the next compare against _ActMode,
                                // which the earlier files left unchanged. Without it, the file is
                                // compared on its own to the selected mode.
                                ActionMode act = CDataAccess.HeaderInfo.CheckHeader(buf, (uint)CmpData.Length, UnitSum, "hday", true);
                                // 読込値がチェック失敗の場合
                                if (((act != ProgramBase._stInitSelect.ActMode)) && (!AllCheck))
                                {
                                    throw new Exception("動作モードが異なります。\nファイルを確認してください。");
                                }
                                // 全体チェック指定であれば、前回のチェック種別と異なればエラー
                                if ((AllCheck) && (_ActMode != act))
                                {
                                    throw new Exception("動作モードが異なります。\nファイルを確認してください。");
                                }
                                else
                                {
                                    _ActMode = act;
                                }
                            }

                            var bw = new System.IO.BinaryReader(fileStrm, System.Text.Encoding.GetEncoding("Shift_JIS"));

                            // 祝日
                            for (int pos = 0; pos < CmpData.Length; pos += 40)
                            {
                                // Each record is 46 bytes (40 in the loop header plus the six
                                // pos++): 3 bytes, a 40-byte name, then 3 pattern bytes at record
                                // offsets 43 to 45. A short last record throws.
                                HolidayTbl.Add(new T_HOLIDAY()
                                {
                                    Category = CmpData[pos++],
                                    Month = CmpData[pos++],
                                    Day = CmpData[pos++],
                                    Name = Encoding.GetEncoding("Shift_JIS").GetString(CmpData, pos, 40).TrimEnd('\0'),
                                    NationalHolidayPattern = CmpData[40 + pos++],
                                    MondayPattern = CmpData[40 + pos++],
                                    SundayPattern = CmpData[40 + pos++],
                                });
                            }
                        }
                    }
                    // ③年間スケジュール設定
                    {
                        // 年間スケジュール（ts500ysh）
                        string bootFileName3 = string.Format("{0}\\{1}\\{2}", FileName,
                                                                "SCHEDULE",
                                                             "ts500ysh.bin");
                        // The yearly schedule comes from a single ts500ysh.bin, which follows the
                        // same header and mode rules under the ysch tag.
                        using (var fileStrm = System.IO.File.Open(bootFileName3,
                                                                System.IO.FileMode.Open,
                                                                System.IO.FileAccess.Read,
                                                                System.IO.FileShare.Read))
                        using (var br = new System.IO.BinaryReader(fileStrm, System.Text.Encoding.GetEncoding("Shift_JIS")))
                        {
                            byte[] buf = new byte[64];

                            // ヘッダの読み込み
                            if (fileStrm.Read(buf, 0, 64) != 64)
                            {
                                throw new Exception("ファイルが異常です。\nファイルサイズを確認してください。");
                            }
                            // ヘッダ以外のデータの読み込み
                            byte[] CmpData = br.ReadBytes((int)fileStrm.Length);

                            // データ単位毎に合計値を計算
                            UInt16 UnitSum = MakeSum(CmpData);
                            // ヘッダのチェック
                            {
                                // Its records hold a 40-byte Shift_JIS comment, while the calendar
                                // slots above carry none.
                                ActionMode act = CDataAccess.HeaderInfo.CheckHeader(buf, (uint)CmpData.Length, UnitSum, "ysch", true);
                                // 読込値がチェック失敗の場合
                                if (((act != ProgramBase._stInitSelect.ActMode)) && (!AllCheck))
                                {
                                    throw new Exception("動作モードが異なります。\nファイルを確認してください。");
                                }
                                // 全体チェック指定であれば、前回のチェック種別と異なればエラー
                                if ((AllCheck) && (_ActMode != act))
                                {
                                    throw new Exception("動作モードが異なります。\nファイルを確認してください。");
                                }
                                else
                                {
                                    _ActMode = act;
                                }
                            }

                            var bw = new System.IO.BinaryReader(fileStrm, System.Text.Encoding.GetEncoding("Shift_JIS"));

                            // 年間スケジュール
                            for (int pos = 0; pos < CmpData.Length; pos += 40)
                            {
                                // Each record is 49 bytes (40 in the loop header plus the nine
                                // pos++): nine one-byte fields, then a 40-byte comment at record
                                // offset 9. Year is stored as the raw byte here, unlike the
                                // calendar, which adds 2000.
                                YearTbl.Add(new T_YEAR()
                                {
                                    GroupId = CmpData[pos++],
                                    ScheduleType = CmpData[pos++],
                                    Priority = CmpData[pos++],
                                    Year = CmpData[pos++],
                                    Month = CmpData[pos++],
                                    Day = CmpData[pos++],
                                    WeekNum = CmpData[pos++],
                                    Week = CmpData[pos++],
                                    PatternId = CmpData[pos++],
                                    Comment = Encoding.GetEncoding("Shift_JIS").GetString(CmpData, pos, 40).TrimEnd('\0')
                                });
                            }
                        }
                    }


                    // チェック関連
                    CInputCheckLogic objInputCheck = new CInputCheckLogic();

                    // ■入力データチェック
                    // カレンダー
                    if (objInputCheck.CheckCalendarData(CalendarTbl) == false)
                    {
                        // Validation starts only after all four kinds of file have been parsed,
                        // and it runs table by table. The first table that fails stops the import,
                        // with its label put in front of the checker's own message. Nothing is
                        // written to the database in that case, even when DbUp is true.
                        this._ErrorMessage = string.Format("入力範囲外のデータがあります。（カレンダー）{0}", objInputCheck.ErrorMessage);
                        return false;
                    }

                    // 日課ステップ
                    if (objInputCheck.CheckDayStepData(DayStepTbl) == false)
                    {
                        // Day steps are checked only after every calendar entry passed.
                        this._ErrorMessage = string.Format("入力範囲外のデータがあります。（日課ステップ）{0}", objInputCheck.ErrorMessage);
                        return false;
                    }

                    // 日課パターン
                    if (objInputCheck.CheckDaypatternData(DayPatternTbl) == false)
                    {
                        // The pattern check runs over the records of ts500dpa.bin, which are not
                        // split by group file.
                        this._ErrorMessage = string.Format("入力範囲外のデータがあります。（日課パターン）{0}", objInputCheck.ErrorMessage);
                        return false;
                    }

                    // 祝日
                    if (objInputCheck.CheckHolidayData(HolidayTbl) == false)
                    {
                        // Holidays are checked after every pattern record has passed.
                        this._ErrorMessage = string.Format("入力範囲外のデータがあります。（祝日）{0}", objInputCheck.ErrorMessage);
                        return false;
                    }

                    // 年間スケジュール
                    if (objInputCheck.CheckYearData(YearTbl) == false)
                    {
                        // The yearly schedule is the last check; passing it means all five lists
                        // were accepted by CInputCheckLogic.
                        this._ErrorMessage = string.Format("入力範囲外のデータがあります。（年間スケジュール）{0}", objInputCheck.ErrorMessage);
                        return false;
                    }

                    // ■データ更新
                    if (DbUp == true)
                    {
                        // カレンダー
                        if (objCalendar.WriteCalendarTbl(CalendarTbl) == false)
                        {
                            // With DbUp false, the method just fills and validates the caller's
                            // lists. Otherwise the tables are written in the same order they were
                            // checked. The first writer that returns false ends the method with
                            // that writer's message, and the writers after it are not called.
                            this._ErrorMessage = objCalendar.ErrorMessage;
                            return false;
                        }

                        // 日課ステップ
                        if (objDayStep.WriteDayStepTbl(DayStepTbl) == false)
                        {
                            // Calendar rows were already written by the time this step is reached.
                            this._ErrorMessage = objDayStep.ErrorMessage;
                            return false;
                        }

                        // 日課パターン
                        if (objDayPattern.WriteDayPatternTbl(DayPatternTbl) == false)
                        {
                            this._ErrorMessage = objDayPattern.ErrorMessage;
                            return false;
                        }

                        // 祝日
                        if (objHoliday.WriteHolidayTbl(HolidayTbl) == false)
                        {
                            // Holidays are written after the calendar, step and pattern tables.
                            this._ErrorMessage = objHoliday.ErrorMessage;
                            return false;
                        }

                        // 年間スケジュール
                        if (objYear.WriteYearTbl(YearTbl) == false)
                        {
                            // The yearly schedule is the last write; success here means every
                            // writer returned true.
                            this._ErrorMessage = objYear.ErrorMessage;
                            return false;
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the reads, header checks or writers ends up here. Its
                    // message is appended to a general read-error text, and the method returns
                    // false instead of rethrowing.
                    this._ErrorMessage = string.Format("スケジュール設定読み込み中にエラーが発生しました。{0}", ex.Message);
                    return false;
                }

            }

            // Reached only when every file was read and every check passed, and, with DbUp, every
            // write succeeded.
            return ret;

        }
        #endregion

    }
}
