using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using TS_500PC;
using TS_500PC.Base;
using TS_500PC.Database;
using TS_500PC.Entities;
using TS_500PC.Logic;
using Xunit;

namespace Tests
{
    /// <summary>Data write and read through a folder: CDataAccess's exchange files, frmFile's save and frmExportImport.</summary>
    public class DataAccessTests
    {
        private static readonly Type DataAccess = typeof(CSettingLogic).Assembly.GetType("TS_500PC.Logic.CDataAccess");
        private readonly string _Folder = Path.Combine(TestData.ConfigHome, "usb" + Guid.NewGuid().ToString("N"));
        private object _Access;

        /// <summary>
        /// Names no ProgramBase member itself: Mono sets up ProgramBase's paths when it compiles a method that names them,
        /// and they must come after TestData has pointed XDG_CONFIG_HOME at the test folder.
        /// </summary>
        public DataAccessTests()
        {
            Directory.CreateDirectory(_Folder);
            Setup();
        }

        private void Setup()
        {
            TestData.FreshDatabase();
            Assert.True(new CSettingLogic().ReadInitSelect(ref ProgramBase._stInitSelect));
            _Access = Activator.CreateInstance(DataAccess);
        }

        /// <summary>Calls the CDataAccess method of that name and argument count; ref arguments come back in args.</summary>
        private bool Run(string method, params object[] args)
        {
            MethodInfo m = DataAccess.GetMethods().Single(x => x.Name == method && x.GetParameters().Length == args.Length);
            return (bool)m.Invoke(_Access, args);
        }

        private string Error => (string)DataAccess.GetProperty("ErrorMessage").GetValue(_Access);

        private static string Rows(string sql)
        {
            DataTable table = null;
            using (CSqLite db = new CSqLite())
            {
                Assert.True(db.Open() && db.ExecFill(sql, ref table), db.ErrorMessage);
            }
            return string.Join("\n", table.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
        }

        private static string Local(string path) => ProgramBase.LocalPath(path);

        /// <summary>A sound file with the device's 64-byte header for channel ch: PCM 16 kHz, DataSize bytes.</summary>
        private static void WaveFile(string path, ushort ch, uint dataSize)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var bw = new BinaryWriter(File.Create(path)))
            {
                bw.Write(0UL); bw.Write(1U); bw.Write(1U); bw.Write(dataSize); bw.Write(0U); bw.Write(0UL);
                bw.Write((byte)0x01); bw.Write((byte)1); bw.Write(ch); bw.Write(new byte[4]); bw.Write(0UL); bw.Write((ushort)0);
                bw.Write(new byte[14 + dataSize]);
            }
        }

        [Fact]
        public void SettingOutOfRangeIsRefused()
        {
            TestData.Sql("UPDATE t_Setting SET KeyValue = '999' WHERE KeyName = 'ReservationTime'");
            Assert.True(Run("InitSetExport", _Folder), Error);
            TestData.Sql("UPDATE t_Setting SET KeyValue = '30' WHERE KeyName = 'ReservationTime'");

            Assert.False(Run("InitSetImport", _Folder, false));
            Assert.Contains("入力範囲外のデータがあります。（初期）予約登録時間(999)", Error);
            Assert.Equal("30", Rows("SELECT KeyValue FROM t_Setting WHERE KeyName = 'ReservationTime'"));
        }

        private void MakeSchedule()
        {
            TestData.Sql("INSERT INTO t_DayPattern VALUES (1, 1, '平日', 'へいじつ', 1, 1), (2, 2, '休日', '', 0, 0)");
            TestData.Sql("INSERT INTO t_DayStep VALUES (1, 1, 9, 0, 0, 0, 5), (1, 1, 12, 30, 0, 0, 6), (2, 2, 8, 15, 0, 0, 1)");
            TestData.Sql("INSERT INTO t_Holiday VALUES (0, 1, 1, '元日', 2, 3, 4), (1, 1, 21, '成人の日', 2, 3, 4), (2, 3, 0, '春分の日', 2, 3, 4)");
            TestData.Sql("INSERT INTO t_Year VALUES (1, 1, 2, 0, 0, 0, 0, 1, 1, '日曜'), (2, 4, 1, 30, 5, 3, 0, 0, 2, '')");
        }

        [Fact]
        public void DamagedOrOtherModeScheduleIsRefused()
        {
            MakeSchedule();
            Assert.True(Run("ScheduleSetExport", _Folder), Error);
            string file = Path.Combine(_Folder, "SCHEDULE", "ts500dpa.bin");
            byte[] data = File.ReadAllBytes(file);
            data[70]++;
            File.WriteAllBytes(file, data);
            Assert.False(Run("ScheduleSetImport", _Folder, false));
            Assert.Contains("チェックサムが一致しません", Error);

            Assert.True(Run("ScheduleSetExport", _Folder), Error);
            ProgramBase._stInitSelect.ActMode = ActionMode.TS500B_Basic;
            Assert.False(Run("ScheduleSetImport", _Folder, false));
            Assert.Contains("動作モードが異なります", Error);
        }

        [Fact]
        public void ScheduleExport_PutsAStepsMinuteAtSlotOffset5_AndFailsWhenATableCannotBeRead()
        {
            MakeSchedule();
            Assert.True(Run("ScheduleSetExport", _Folder), Error);
            // Group 1's second step (pattern 1, 12:30, channel 6) is the second slot after the 65900 calendar bytes.
            byte[] data = File.ReadAllBytes(Path.Combine(_Folder, "SCHEDULE", "ts500sch01.bin"));
            Assert.Equal(new byte[] { 1, 1, 2, 12, 0, 30, 0, 0, 6, 0, 0, 0 }, data.Skip(64 + 65900 + 12).Take(12));

            TestData.Sql("DROP TABLE t_Holiday");
            Assert.False(Run("ScheduleSetExport", _Folder));
        }

        [Fact]
        public void BytesCopy_FromAnOffset_CopiesWhatIsLeftAndPadsWithZero()
        {
            Assert.Equal(new byte[] { 2, 3, 0, 0 }, ProgramBase.BytesCopy(new byte[] { 1, 2, 3 }, 1, 4));
            Assert.Equal(new byte[] { 4, 0 }, ProgramBase.BytesCopy(new byte[] { 1, 2, 3, 4 }, 3, 2));
        }

        /// <summary>Points the save and export folder history at the test folder, so the folder dialogs open there.</summary>
        private void History()
        {
            object settings = typeof(frmFile).Assembly.GetType("TS_500PC.Properties.Settings").GetProperty("Default").GetValue(null);
            settings.GetType().GetProperty("FileSavePathHistory").SetValue(settings, _Folder);
            settings.GetType().GetProperty("FileExportPathHistory").SetValue(settings, _Folder);
        }

        /// <summary>Runs the action and answers each dialog over it: closes message boxes (returning their texts) and OKs the others.</summary>
        private static List<string> Answer(Action action)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is frmProcessingMessage)).ToList())
                    {
                        FieldInfo text = TestData.Field(f.GetType(), "msgbox_text");
                        if (text == null) { f.DialogResult = DialogResult.OK; continue; }
                        texts.Add((string)text.GetValue(f));
                        f.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        private static string[] Tables()
        {
            return new[] { "t_Setting", "t_Line", "t_Calendar", "t_DayStep", "t_DayPattern", "t_Holiday", "t_Year", "t_Message" }
                .Select(t => Rows("SELECT * FROM " + t + " ORDER BY 1, 2, 3, 4")).ToArray();
        }

        [Fact]
        public void FileSave_CopiesTheDatabaseAndReg_InPlaceOfWhatTheFolderHeld()
        {
            ProgramBase._stSecurity.init(ref ProgramBase._stSecurity);
            WaveFile(Local(ProgramBase._RegPath + "\\MESSAGE\\ch005.bin"), 5, 10);
            File.WriteAllText(Local(ProgramBase._RegPath + "\\VoiceCreateDic.csv"), "試験,しけん");
            WaveFile(Path.Combine(_Folder, "MESSAGE", "ch007.bin"), 7, 10);
            History();

            using (frmFile form = new frmFile())
            {
                Assert.Equal(new[] { "ファイル保存に成功しました。" }, Answer(() => TestData.Call(form, "btnSave_Click", null, EventArgs.Empty)));
            }
            Assert.Equal(new[] { "VoiceCreateDic.csv", "ts-500.db" }, Directory.GetFiles(_Folder).Select(Path.GetFileName).OrderBy(x => x, StringComparer.Ordinal));
            Assert.Equal(new[] { "ch005.bin" }, Directory.GetFiles(Path.Combine(_Folder, "MESSAGE")).Select(Path.GetFileName));
        }

        [Fact]
        public void UsbWriteThenDataRead_IntoAFreshDataFolder_GivesTheSameData_AndSetsRegUp()
        {
            MakeSchedule();
            TestData.Sql("UPDATE t_Setting SET KeyValue = CASE KeyName WHEN 'MachineName' THEN '試験機' ELSE '1' END WHERE KeyName IN ('MachineName', 'Timer')");
            TestData.Sql("UPDATE t_Line SET GroupId = 2, BellCount = 5, OpeMessage = 7 WHERE LineId IN (3, 4)");
            TestData.Sql("UPDATE t_Message SET RecordLength = 10, ViewColor = 16711630, ExistFlag = 1, Format = 1 WHERE MessageId = 5");
            WaveFile(Local(ProgramBase._RegPath + "\\MESSAGE\\ch005.bin"), 5, 10);
            WaveFile(Path.Combine(_Folder, "MESSAGE", "ch007.bin"), 7, 10);
            Assert.True(new CSettingLogic().ReadInitSelect(ref ProgramBase._stInitSelect));
            History();
            using (frmExportImport form = new frmExportImport(FileOperatMode.UsbWrite))
            {
                Assert.Equal(new[] { "USB書込みに成功しました。" }, Answer(() => TestData.Call(form, "btnExecute_Click", null, EventArgs.Empty)));
            }
            Assert.False(File.Exists(Path.Combine(_Folder, "MESSAGE", "ch007.bin")));
            string[] before = Tables();
            // Group 1's pattern is in use, so its calendar was made: Sundays from the yearly schedule, New Year's Day from the holidays.
            Assert.Contains("1|" + (DateTime.Now.Year + 1) + "|1|1|", before[2]);

            Setup();
            ProgramBase._IpcCli = (CIpcClient)FormatterServices.GetUninitializedObject(typeof(CIpcClient));
            ProgramBase._IpcCli.RemoteObject = new IpcRemoteObject();
            using (frmExportImport form = new frmExportImport(FileOperatMode.FileRead))
            {
                ((CheckBox)TestData.Field(form.GetType(), "chkSchedule").GetValue(form)).Checked = true;
                Assert.Equal(new[] { "データ読込に成功しました。" }, Answer(() => TestData.Call(form, "btnExecute_Click", null, EventArgs.Empty)));
            }
            Assert.Equal(before, Tables());
            Assert.True(File.Exists(Local(ProgramBase._RegPath + "\\MESSAGE\\ch005.bin")));
            Assert.Equal("試験機", ProgramBase._stInitSelect.MachineName);
            Assert.True(ProgramBase._IpcCli.RemoteObject.RegUp);
        }

        [Fact]
        public void EmergencyMessageIsDeletedWithItsSounds()
        {
            TestData.Sql("UPDATE t_Message SET RecordLength = 50, ExistFlag = 1 WHERE MessageId IN (201, 330)");
            string reg = Local(ProgramBase._RegPath + "\\MESSAGE\\ch330.bin"), work = Local(ProgramBase._FtpWorkPath + "\\TS-500_TAK\\MESSAGE\\ch330.bin");
            WaveFile(reg, 330, 50);
            WaveFile(work, 330, 50);
            List<T_MESSAGE> mes = new List<T_MESSAGE>();
            Assert.True(new CDbTable_Message().ReadMessageTbl(ref mes));

            Assert.True(Run("DelMesChDb", mes, true), Error);
            Assert.False(File.Exists(reg) || File.Exists(work));
            Assert.Equal("201|50|1\n330|0|0", Rows("SELECT MessageId, RecordLength, ExistFlag FROM t_Message WHERE MessageId IN (201, 330)"));
        }

        [Fact]
        public void MessageUseFlag_FollowsTheDaySteps_OnItsOwnConnection()
        {
            TestData.Sql("UPDATE t_Message SET UseFlag = 1 WHERE MessageId = 7");
            CDbTable_Message table = new CDbTable_Message();
            table.UpdateUseFlag(new List<T_DAYSTEP> { new T_DAYSTEP { MessageChannel = 5 } });
            Assert.Equal("5|1\n6|0\n7|0", Rows("SELECT MessageId, UseFlag FROM t_Message WHERE MessageId IN (5, 6, 7)"));
            table.UpdateUseFlag(new List<T_DAYSTEP> { new T_DAYSTEP { MessageChannel = 6 } });
            Assert.Equal("5|0\n6|1\n7|0", Rows("SELECT MessageId, UseFlag FROM t_Message WHERE MessageId IN (5, 6, 7)"));
        }

        [Fact]
        public void SettingsWrite_StoppedByAMissingRow_KeepsTheRowsBefore()
        {
            List<T_SETTING> rows = new List<T_SETTING> { CDbTable_Setting.MakeSettingItem("Base", "MachineName"), CDbTable_Setting.MakeSettingItem("Base", "NoSuchKey") };
            CDbTable_Setting table = new CDbTable_Setting();
            Assert.True(table.ReadSystemSetting(ref rows));
            rows[0].KeyValue = "試験機";
            Assert.False(table.WriteSystemSetting(rows));
            Assert.Equal("TS-500", Rows("SELECT KeyValue FROM t_Setting WHERE KeyName = 'MachineName'"));
        }

        [Fact]
        public void CorrectSetting_RunsInTheCallersTransaction_AndKeepsTheLinesItCannotRead()
        {
            TestData.Sql("DELETE FROM t_Setting WHERE Section = 'ObnovikEng' AND KeyName = 'Pitch'");
            string lines = Rows("SELECT * FROM t_Line");
            CSettingLogic logic = new CSettingLogic();
            using (CSqLite db = new CSqLite())
            {
                Assert.True(db.Open() && db.StartTransaction());
                Assert.True(logic.CorrectSetting(db), logic.ErrorMessage);
                Assert.True(db.Rollback());
            }
            Assert.Equal("", Rows("SELECT KeyValue FROM t_Setting WHERE KeyName = 'Pitch' AND Section = 'ObnovikEng'"));
            Assert.Equal(lines, Rows("SELECT * FROM t_Line"));

            TestData.Sql("UPDATE t_Line SET BellCount = 'x' WHERE LineId = 1");
            lines = Rows("SELECT * FROM t_Line");
            Assert.False(logic.CorrectSetting());
            Assert.Equal(lines, Rows("SELECT * FROM t_Line"));
        }
    }
}
