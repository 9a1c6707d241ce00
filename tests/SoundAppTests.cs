using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SoundApp;
using TS_500PC.SoundLogic;
using Xunit;

namespace Tests
{
    /// <summary>SoundApp (003): start, the main window's channel list and exit codes, channel delete.</summary>
    public class SoundAppTests
    {
        private static readonly Type ProgramType = typeof(frmMessageEdit).Assembly.GetType("SoundApp.Program");

        private static T Get<T>(object form, string field) => (T)TestData.Field(form.GetType(), field).GetValue(form);

        /// <summary>
        /// Runs the UI until done: on each idle turn, message boxes are answered with answer (their texts kept)
        /// and step gets the topmost sound screen; step returns true when it has finished.
        /// </summary>
        private static List<string> DriveUi(DialogResult answer, Func<frmSoundBase, bool> step, Action run)
        {
            List<string> texts = new List<string>();
            bool finished = false;
            EventHandler idle = (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (top is frmSoundBase screen)
                {
                    if (!finished) finished = step(screen);
                }
                else if (top != null)
                {
                    texts.Add((string)TestData.Field(top.GetType(), "msgbox_text").GetValue(top));
                    top.DialogResult = answer;
                }
            };
            Application.Idle += idle;
            try
            {
                run();
            }
            finally
            {
                Application.Idle -= idle;
            }
            return texts;
        }

        /// <summary>Puts a sound file on the channel (row by MessageId) as an import would leave it.</summary>
        private static void GiveChannelASound(int messageId, int channel)
        {
            Directory.CreateDirectory(CDefines.SoundDirectory);
            File.WriteAllBytes(CDefines.SoundDirectory + new CChannelLogic().GetWaveFile(channel), new byte[100]);
            TestData.Sql("UPDATE t_Message SET ExistFlag = 1, RecordLength = 8000, Format = 21, MessageChannelName = 'お知らせ' WHERE MessageId = :p01", messageId);
        }

        private static object ReadRow(int messageId, string column)
        {
            List<TS_500PC.Entities.T_MESSAGE> rows = new List<TS_500PC.Entities.T_MESSAGE>();
            new TS_500PC.Database.CDbTable_Message().ReadMessageTbl(ref rows, messageId);
            return typeof(TS_500PC.Entities.T_MESSAGE).GetProperty(column).GetValue(rows[0]);
        }

        [Fact]
        public void Start_WithoutArguments_PrintsItsMessageAfterCreatingTheDatabase()
        {
            if (File.Exists(TestData.DbPath)) File.Delete(TestData.DbPath);
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                TestData.Call(ProgramType, "Main", new object[] { new string[0] });
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("コマンドライン引数はありません。", output.ToString());
            Assert.True(File.Exists(TestData.DbPath));
        }

        [Fact]
        public void Start_WithArguments_ShowsTheModesChannels_AndExitsWithTheButtonsCode()
        {
            TestData.FreshDatabase();
            int rows = 0;
            // 戻る: back to the calling wizard's file screen (2).
            DriveUi(DialogResult.OK, screen =>
            {
                rows = Get<DataGridView>(screen, "dgvChannel").Rows.Count;
                Get<Button>(screen, "btnReturn").PerformClick();
                return true;
            }, () => TestData.Call(ProgramType, "Main", new object[] { new[] { "1", "1" } }));
            int exitCode = Environment.ExitCode;
            Environment.ExitCode = 0;
            Assert.Equal(2, exitCode);
            // The default mode (Base/Mode 1, external sound): messages 1-99, the greeting and the external sound.
            Assert.Equal(101, rows);

            // The 割付削除 tab opens its screen; 次へ there ends SoundApp with the next-step code (1).
            List<string> opened = new List<string>();
            DriveUi(DialogResult.OK, screen =>
            {
                opened.Add(screen.GetType().Name);
                if (screen is frmMessageEdit)
                {
                    Get<Button>(Get<SoundApp.Control.CSoundMenu>(screen, "SoundMenu"), "btnChannelDelete").PerformClick();
                    return false;
                }
                Get<Button>(screen, "btnSend").PerformClick();
                return true;
            }, () => TestData.Call(ProgramType, "Main", new object[] { new[] { "1", "1" } }));
            exitCode = Environment.ExitCode;
            Environment.ExitCode = 0;
            Assert.Equal(1, exitCode);
            Assert.Equal(new[] { "frmMessageEdit", "frmChannelDelete" }, opened);
            Assert.True(Directory.Exists(CDefines.SoundDirectory));
        }

        [Fact]
        public void ChannelDelete_OnTheSecondTab_ClearsTheChannel_AndNothingSelectedIsReported()
        {
            // B mode: 通常案内 1-10 on the first tab, 防災案内 201-220 and the fixed guides on the second.
            TestData.FreshDatabase();
            TestData.Sql("UPDATE t_Setting SET KeyValue = '4' WHERE Section = 'Base' AND KeyName = 'Mode'");
            GiveChannelASound(203, 203);
            GiveChannelASound(103, 3);
            using (frmChannelDelete form = new frmChannelDelete())
            {
                form.Show();
                TabControl tabs = Get<TabControl>(form, "tabChannelList");
                DataGridView tab2 = Get<DataGridView>(form, "dgvChannelTab2");
                Assert.Equal(10, Get<DataGridView>(form, "dgvChannelTab1").Rows.Count);
                Assert.Equal(25, tab2.Rows.Count);
                tabs.SelectedIndex = 1;
                tab2.ClearSelection();
                Assert.Equal(new[] { "チャンネルが選択されていません。" },
                    DriveUi(DialogResult.OK, s => true, () => TestData.Call(form, "btnDelete_Click", form, EventArgs.Empty)));

                tab2.Rows[2].Selected = true;
                Assert.Equal(new[] { "選択したチャンネルの割付(音声)を削除しますか？" },
                    DriveUi(DialogResult.Yes, s => true, () => TestData.Call(form, "btnDelete_Click", form, EventArgs.Empty)));

                // A preview locks both tabs' lists until it stops.
                TestData.Call(form, "SoundPlayCmp_PlayClick", form, new TS_500PC.Control.PlayEventArgs());
                Assert.False(tab2.Enabled || Get<DataGridView>(form, "dgvChannelTab1").Enabled);
            }
            Assert.False(File.Exists(CDefines.SoundDirectory + "ch203.bin"));
            Assert.Equal("メッセージ203", ReadRow(203, "MessageChannelName"));
            Assert.Equal(0, ReadRow(203, "ExistFlag"));
            Assert.Equal(0, ReadRow(203, "RecordLength"));
            // Channel 3 of the first tab keeps its sound.
            Assert.True(File.Exists(CDefines.SoundDirectory + "ch003.bin"));
            Assert.Equal(1, ReadRow(103, "ExistFlag"));
        }

        [Fact]
        public void Mixing_OpensWithItsResourcesAndTab()
        {
            TestData.FreshDatabase();
            using (frmMixing form = new frmMixing())
            {
                form.Show();
                Assert.Equal(SoundApp.Control.CSoundMenu.SoundFunc.Func_Mixing, Get<SoundApp.Control.CSoundMenu>(form, "SoundMenu").SelectedButton);
                Assert.Equal("ミキシング", Get<Label>(form, "label1").Text);
            }
        }
    }
}
