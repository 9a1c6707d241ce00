using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SoundApp;
using SoundApp.Control;
using SoundApp.SoundLogic;
using TS_500PC.Database;
using TS_500PC.SoundLogic;
using Xunit;
using static TS_500PC.SoundLogic.CTagListElement;

namespace Tests
{
    /// <summary>SoundApp's 音声合成 (frmVoiceCreate): tags, sentences, voice settings, the refused engine load, dictionaries.</summary>
    public class VoiceCreateTests
    {
        private static T Get<T>(object form, string field) => (T)TestData.Field(form.GetType(), field).GetValue(form);

        /// <summary>Runs action; every 50 ms a message box is answered with answer (its text kept) and any other dialog goes to step.</summary>
        private static List<string> Answer(Action action, DialogResult answer, Action<Form> step = null)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        if (dialog.GetType().Name.Contains("MessageBox"))
                        {
                            texts.Add((string)TestData.Field(dialog.GetType(), "msgbox_text").GetValue(dialog));
                            dialog.DialogResult = answer;
                        }
                        else
                        {
                            step?.Invoke(dialog);
                        }
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>The screen the main window's 音声合成 tab opens, shown until its engine load has ended.</summary>
        private static frmVoiceCreate OpenVoiceCreate(List<string> messages = null)
        {
            TestData.FreshDatabase();
            frmVoiceCreate form = null;
            List<string> texts = Answer(() =>
            {
                form = (frmVoiceCreate)TestData.Call(typeof(frmMessageEdit), "CreateSoundForm", CSoundMenu.SoundFunc.Func_VoiceCreate);
                form.Show();
                while (form.Cursor == Cursors.WaitCursor)
                {
                    Application.DoEvents();
                }
            }, DialogResult.OK);
            messages?.AddRange(texts);
            return form;
        }

        [Fact]
        public void EngineLoad_IsRefusedByTheLicenceCheck_AndSynthesisStaysOff()
        {
            List<string> messages = new List<string>();
            using (frmVoiceCreate form = OpenVoiceCreate(messages))
            {
                Assert.Equal(new[] { "音声合成ライブラリの読み込みに失敗しました。\nVT_LOADTTS ErrorCode : -111\r\n" }, messages);
                foreach (string name in new[] { "SoundPlayCmp", "btnChannelSave", "btnDictionary", "btnSetting" })
                {
                    Assert.False(Get<System.Windows.Forms.Control>(form, name).Enabled, name);
                }
            }
            CVoiceCreateLogicEng eng = new CVoiceCreateLogicEng(new CTagList(), new CTagList());
            Assert.False(eng.LoadVoiceText(CDefines.Talker.Ashley, CDefines.VoiceDB, CDefines.LicenseEng));
            Assert.Equal("VT_LOADTTS ErrorCode : -111\r\n", eng.ErrorMessage);
        }

        [Fact]
        public void Tags_FollowTheEditedText_AndTheVoiceSwitchSetsTheInputMode()
        {
            TestData.FreshDatabase();
            CVoiceCreateLogic logic = new CVoiceCreateLogic { OldSentence = "あいうえお" };
            logic.AddTag(VTML_TagSet.Accent, (int)AccentLevel.Strong, 1, 3, PauseTypeList.NOT_PAUSE);
            logic.AddTag(VTML_TagSet.Pause, 800, 4, -1, PauseTypeList.VTML_Mid);
            // "か" and a line end typed in front (the caret after them), then "いう" deleted (the caret where they were).
            logic.UpdateTag("か\r\nあいうえお", 3);
            Assert.Equal("か\r\nあ<vtml_accent level=\"7\">いう</vtml_accent>え<vtml_pause time=\"800\"/>お", logic.InsertTag("か\r\nあいうえお"));
            logic.UpdateTag("か\r\nあえお", 4);
            Assert.Equal("か\r\nあえ<vtml_pause time=\"800\"/>お", logic.InsertTag("か\r\nあえお"));
            // A weak accent over part of a strong one leaves one level a character.
            logic.AddTag(VTML_TagSet.Accent, (int)AccentLevel.Strong, 0, 5, PauseTypeList.NOT_PAUSE);
            logic.DeleteTag(VTML_TagSet.Accent, 3, 4);
            logic.AddTag(VTML_TagSet.Accent, (int)AccentLevel.ExWeak, 3, 4, PauseTypeList.NOT_PAUSE);
            Assert.Equal("<vtml_accent level=\"7\">か\r\n</vtml_accent><vtml_accent level=\"3\">あ</vtml_accent><vtml_accent level=\"7\">え<vtml_pause time=\"800\"/></vtml_accent>お",
                logic.InsertTag("か\r\nあえお"));
            // Phoneme, say-as and sub name their value.
            logic.ClearTag();
            logic.AddTag(VTML_TagSet.Phoneme, 1, 0, 1, PauseTypeList.NOT_PAUSE);
            logic.AddTag(VTML_TagSet.SayAs, 2, 1, 2, PauseTypeList.NOT_PAUSE);
            logic.AddTag(VTML_TagSet.Sub, 3, 2, 3, PauseTypeList.NOT_PAUSE);
            Assert.Equal("<vtml_phoneme ph=\"1\">あ</vtml_phoneme><vtml_sayas interpret-as=\"2\">い</vtml_sayas><vtml_sub alias=\"3\">う</vtml_sub>",
                logic.InsertTag("あいう"));

            using (frmVoiceCreate form = OpenVoiceCreate())
            {
                Get<ComboBox>(form, "cmbWasha").SelectedIndex = 1;
                Assert.False(Get<CTextBoxForObnovikCmp>(form, "tbhSpeechText").FullWidthInputMode);
                Assert.False(Get<ComboBox>(form, "cmbAccent").Enabled);
                Assert.Equal(CDefines.SentenceFileEng, Get<string>(form, "SentenceFile"));
            }
        }

        [Fact]
        public void SpeechEditor_HasTheRowsOfItsMode_AndStaysReadOnlyWhenTextIsSet()
        {
            // Built as the screen's designer builds it, before the input mode is set (half-width).
            using (CTextBoxForObnovikCmp editor = new CTextBoxForObnovikCmp { CharNumByLine = 25, CharSize = 12, EditEnable = true })
            {
                editor.DrawTagPicture(new CTagList());
            }
            using (frmVoiceCreate form = OpenVoiceCreate())
            {
                CTextBoxForObnovikCmp editor = Get<CTextBoxForObnovikCmp>(form, "tbhSpeechText");
                TestData.Call(form, "SetControlNonActive");
                Assert.False(Get<TabControl>(form, "tabChannelList").Enabled);
                editor.SpeechText = "あいう\r\n";
                Assert.All(Get<List<TextBox>>(editor, "TextBoxList").Take(2), row => Assert.False(row.Enabled));
            }
        }

        [Fact]
        public void Sentence_SavedWithItsTags_IsChosenBackFromTheList()
        {
            File.Delete(CDefines.SentenceFile);
            const string text = "はい、\r\nそうです";
            using (frmVoiceCreate form = OpenVoiceCreate())
            {
                CTextBoxForObnovikCmp editor = Get<CTextBoxForObnovikCmp>(form, "tbhSpeechText");
                CVoiceCreateLogic logic = Get<CVoiceCreateLogic>(form, "VCLogic");
                editor.SpeechText = text;
                logic.AddTag(VTML_TagSet.Accent, (int)AccentLevel.ExStrong, 0, 2, PauseTypeList.NOT_PAUSE);
                logic.AddTag(VTML_TagSet.Pause, 1000, 5, -1, PauseTypeList.VTML_Long);
                string tagged = logic.InsertTag(text);
                Assert.Equal(new[] { "文章を保存しました。" }, Answer(() => TestData.Call(form, "btnSaveSentence_Click", form, EventArgs.Empty), DialogResult.OK,
                    dialog =>
                    {
                        Get<TextBox>(dialog, "textTitle").Text = "返事";
                        dialog.DialogResult = DialogResult.OK;
                    }));

                editor.SpeechText = "";
                logic.ClearTag();
                List<string> listed = null;
                Answer(() => TestData.Call(form, "btnReadSentence_Click", form, EventArgs.Empty), DialogResult.OK, dialog =>
                {
                    listed = Get<ListBox>(dialog, "lstSentence").Items.Cast<string>().ToList();
                    Get<ListBox>(dialog, "lstSentence").SelectedIndex = 0;
                    TestData.Call(dialog, "btnSelect_Click", dialog, EventArgs.Empty);
                });
                Assert.Equal(new[] { "  1 返事" }, listed);
                Assert.Equal(text, editor.SpeechText);
                Assert.Equal(tagged, logic.InsertTag(text));
                Assert.Equal(PauseTypeList.VTML_Long, logic.VtmlTagList.Single(x => x.Tag == VTML_TagSet.Pause).PauseType);
                // The English logic edits the same list (its pause times).
                Assert.Same(logic.VtmlTagList, Get<CVoiceCreateLogicEng>(form, "VCLogicEng").VtmlTagList);
            }
        }

        [Fact]
        public void VoiceSettings_ReadFromASavedDatabase_ReplaceTheLocalOnes()
        {
            using (frmVoiceCreate form = OpenVoiceCreate())
            {
                // 保存 copies ts-500.db as ts-500_voice.db; this one comes from a database without the English Pitch row.
                string folder = Path.Combine(TestData.ConfigHome, "voice-settings");
                Directory.CreateDirectory(folder);
                File.Copy(TestData.DbPath, Path.Combine(folder, CDefines.SaveDatabaseFilename), true);
                using (CSqLite db = new CSqLite())
                {
                    Assert.True(db.Open("Data Source=" + Path.Combine(folder, CDefines.SaveDatabaseFilename)));
                    Assert.True(db.ExecNonQuery("UPDATE t_Setting SET KeyValue = '150' WHERE Section = 'Obnovik' AND KeyName = 'Speed';"
                        + "UPDATE t_Setting SET KeyValue = '1200' WHERE Section = 'ObnovikEng' AND KeyName = 'PouseLong';"
                        + "DELETE FROM t_Setting WHERE Section = 'ObnovikEng' AND KeyName = 'Pitch';"));
                }
                TestData.Sql("UPDATE t_Setting SET KeyValue = '120' WHERE Section = 'ObnovikEng' AND KeyName = 'Pitch'");

                bool read = false;
                Assert.Empty(Answer(() => read = (bool)TestData.Call(form, "SettingCopy", folder + "\\" + CDefines.SaveDatabaseFilename), DialogResult.OK));
                Assert.True(read);
                Assert.False(Get<Button>(form, "btnDictionary").Enabled);
            }
            using (CSqLite db = new CSqLite())
            {
                Assert.True(db.Open());
                Assert.True(db.ExecReader("SELECT Section || '/' || KeyName || '=' || KeyValue AS v FROM t_Setting WHERE KeyName IN ('Speed', 'PouseLong', 'Pitch') ORDER BY 1"));
                List<string> rows = new List<string>();
                while (db.FetchNext())
                {
                    rows.Add(db.GetColumnData("v").ToString());
                }
                Assert.Equal(new[] { "Obnovik/Pitch=100", "Obnovik/PouseLong=1000", "Obnovik/Speed=150",
                    "ObnovikEng/Pitch=100", "ObnovikEng/PouseLong=1200", "ObnovikEng/Speed=100" }, rows);
            }
        }

        private static void SelectRow(Form form, int row)
        {
            DataGridView words = Get<DataGridView>(form, "dgvWord");
            words.ClearSelection();
            words.CurrentCell = words.Rows[row].Cells[0];
            words.Rows[row].Selected = true;
        }

        /// <summary>Adds word on the dictionary screen's blank row and closes; deletes it on a new screen. Returns the file after the add.</summary>
        private static string AddAndDelete(Func<Form> open, string file, string word, string pronunciation)
        {
            File.Delete(file);
            using (Form form = open())
            {
                form.Show();
                SelectRow(form, Get<DataGridView>(form, "dgvWord").Rows.Count - 1);
                Get<TextBox>(form, "textWord").Text = word;
                Get<TextBox>(form, "textPronun").Text = pronunciation;
                TestData.Call(form, "btnSave_Click", form, EventArgs.Empty);
                form.Close();
            }
            string added = File.ReadAllText(file, Encoding.GetEncoding("Shift_JIS"));
            Form again = null;
            // Opened under Answer: a file it can't read shows a message.
            List<string> asked = Answer(() =>
            {
                again = open();
                again.Show();
                SelectRow(again, 0);
                TestData.Call(again, "btnDelete_Click", again, EventArgs.Empty);
            }, DialogResult.Yes);
            using (again)
            {
                again.Close();
            }
            Assert.Equal(new[] { "選択した単語を削除しますか？" }, asked);
            Assert.Equal("", File.ReadAllText(file));
            return added;
        }

        [Fact]
        public void EnglishReading_FromKatakana_KeepsTheKOfKu()
        {
            TestData.FreshDatabase();
            using (frmDictionaryEng form = new frmDictionaryEng(new CVoiceCreateLogicEng(new CTagList(), new CTagList()), CDefines.Talker.Ashley, CWaveHeader.FormatFlag.MU_LAW8))
            {
                form.Show();
                Answer(() => TestData.Call(form, "btnKatakana_Click", form, EventArgs.Empty), DialogResult.OK, dialog =>
                {
                    Get<TextBox>(dialog, "textKatakana").Text = "クォーツ";
                    TestData.Call(dialog, "btnPhoneticConversion_Click", dialog, EventArgs.Empty);
                    TestData.Call(dialog, "btnSave_Click", dialog, EventArgs.Empty);
                });
                Assert.Equal("kwotsu", Get<TextBox>(form, "textPronun").Text);
            }
        }

        [Fact]
        public void DictionaryWord_AddedAndDeleted_InTheJapaneseAndEnglishDictionaries()
        {
            TestData.FreshDatabase();
            Func<Form> japanese = () => new frmDictionary(new CVoiceCreateLogic(), CDefines.Talker.Risa, CWaveHeader.FormatFlag.MU_LAW8);
            Assert.Equal("\"東京\",\"トウキョウ\",\"名詞\"\r\n", AddAndDelete(japanese, CDefines.DictionaryFile, "東京", "トウキョウ"));
            // A quote in a word is doubled, so the word reads back whole.
            Assert.Equal("\"東\"\"京\",\"トウキョウ\",\"名詞\"\r\n", AddAndDelete(japanese, CDefines.DictionaryFile, "東\"京", "トウキョウ"));
            Assert.Equal("\"TS\",\"tee ess\",\"a\"" + Environment.NewLine, AddAndDelete(() => new frmDictionaryEng(new CVoiceCreateLogicEng(new CTagList(), new CTagList()),
                CDefines.Talker.Ashley, CWaveHeader.FormatFlag.MU_LAW8), CDefines.DictionaryFileEng, "TS", "tee ess"));
        }
    }
}
