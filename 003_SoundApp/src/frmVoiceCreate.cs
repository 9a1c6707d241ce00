/*
 * Drives a screen where the user types a sentence, marks accent and pause tags on it, plays it
 * through a synthesis engine and writes the result into the selected channel's wave file. Two
 * logic objects do the work: VCLogicJpn, also held as VCLogic and used for all tag editing, and
 * VCLogicEng, which is built with the Japanese object's tag lists. The Washa combo chooses the
 * active language, and ChangeWasha applies that choice; most handlers call it first. The engines
 * load on a BackgroundWorker started by the constructor, and the play, assign, dictionary and
 * setting buttons stay off until that load succeeds. ChannelSpeechText holds the tagged text last
 * loaded or assigned for the selected channel, and a grid selection change compares it with the
 * editor before discarding edits.
 */
using SoundApp.Control;
using SoundApp.Interface;
using SoundApp.SoundLogic;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TS_500PC.Base;
using TS_500PC.Database;
using TS_500PC.Entities;
using TS_500PC.Logic;
using TS_500PC.Control;
using TS_500PC.SoundLogic;
using static SoundApp.SoundLogic.CMessageDialog;
using static TS_500PC.SoundLogic.CCommonLogic;
using static TS_500PC.SoundLogic.CDefines;
using static TS_500PC.SoundLogic.CTagListElement;
using static TS_500PC.SoundLogic.CWaveHeader;

namespace SoundApp
{
    public partial class frmVoiceCreate : frmSoundBase
    {
        /// <summary>
        /// Index into cmbAccent's five items. GetAccentLevel maps 2 to AccentLevel.Middle, and
        /// cmbAccent_SelectedIndexChanged adds no accent tag for that level.
        /// </summary>
        private const int DEFAULT_SELECTED_INDEX_ACCENT = 2;
        /// <summary>
        /// Index into cmbPause's four items. GetPauseLength returns 0 for index 3, so a pause
        /// change made with this selection only removes pause tags.
        /// </summary>
        private const int DEFAULT_SELECTED_INDEX_PAUSE = 3;
        /// <summary>
        /// Format for an engine data folder: {0} is the root and {1} the talker enum. With
        /// @".\VoiceDB" and Talker.Ashley it gives ".\VoiceDB\data-Ashley". Whether that folder
        /// exists decides EngEnable and the result of ObnovikLibraryStatus.
        /// </summary>
        private const string TALKER_LIB_PATH = @"{0}\data-{1}";

        /// <summary>
        /// Marker stored in ChannelSpeechText when the Washa changes while a channel text was
        /// loaded. dgvChannel_SelectionChanged checks for it and shows the Washa-change prompt
        /// instead of the edited-text prompt.
        /// </summary>
        private const string WASHA_CHANGE_COMMENT = "話者Changeコメント";

        /// <summary>
        /// The same instance as VCLogicJpn, assigned in the constructor. Tag editing, InsertTag and
        /// the copy into a channel's wave file always go through this reference, whichever language
        /// is active.
        /// </summary>
        private CVoiceCreateLogic VCLogic;
        /// <summary>
        /// Japanese engine logic. It loads Talker.Risa and owns the DictionaryFile and
        /// DictionaryIndex pair.
        /// </summary>
        private CVoiceCreateLogic VCLogicJpn;
        /// <summary>
        /// English engine logic. It loads Talker.Ashley and owns DictionaryFileEng and
        /// DictionaryIndexEng. It is used only when Language is ENG or when EngEnable is true.
        /// </summary>
        private CVoiceCreateLogicEng VCLogicEng;
        /// <summary>
        /// Set once in InitWashaCombo from whether the English data folder exists.
        /// ObnovikLibraryStatus can switch it to false. It decides whether English is loaded, given
        /// dictionaries, and copied on read.
        /// </summary>
        private bool EngEnable;

        /// <summary>
        /// The Washa currently applied to the screen. Only ChangeWasha and the constructor assign
        /// it, and handlers compare it with cmbWasha.SelectedValue to detect a real change.
        /// </summary>
        private Washa Washa;
        /// <summary>
        /// Derived from Washa by WashaToLanguage inside ChangeWasha. It picks the engine, settings
        /// table, dictionary and sentence file used by the handlers.
        /// </summary>
        private VT_LANGUAGE Language;
        /// <summary>
        /// Sentence-list path for the active language, set in ChangeWasha. Inside this class the
        /// name SentenceFile means this field, so the Japanese constant is written as
        /// CDefines.SentenceFile.
        /// </summary>
        private string SentenceFile;

        /// <summary>
        /// Empty when the selected channel holds no sound made on this screen. Otherwise it holds
        /// the InsertTag form of the channel's sentence, or WASHA_CHANGE_COMMENT after a Washa
        /// switch.
        /// </summary>
        private string ChannelSpeechText;

        /// <summary>
        /// フォームの初期化
        /// </summary>
        public frmVoiceCreate()
        {
            // Must come first, because every following step reads or wires designer controls.
            InitializeComponent();

            SoundMenu.SelectedButton = CSoundMenu.SoundFunc.Func_VoiceCreate;

            // Filled before anything reads cmbChannel.SelectedIndex, such as GetSelectedIndex
            // callers and the grid handlers.
            ShowChannelCmb(this.cmbChannel);

            //話者選択コンボボックス
            InitWashaCombo();

            //初期化
            VCLogic = new CVoiceCreateLogic();
            // Both fields refer to one object, so changes made through VCLogic are seen through
            // VCLogicJpn.
            VCLogicJpn = VCLogic;
            // The English logic is handed the Japanese object's VtmlTagList and CopyTagList
            // instead of building its own.
            VCLogicEng = new CVoiceCreateLogicEng(VCLogic.VtmlTagList, VCLogic.CopyTagList);

            // Starting value compared with the combo's value by ChangeWasha and
            // cmbWasha_SelectedIndexChanged. When they are equal, both return without doing
            // anything.
            Washa = 0;
            // Every synthesized file uses this format. It matches the mu-law, 8 kHz, 8-bit mono
            // settings the designer gives SoundPlayCmp.
            Format = CWaveHeader.FormatFlag.MU_LAW8;
            // Empty means no channel text is loaded, so the first grid selection has nothing to
            // compare against.
            ChannelSpeechText = string.Empty;
            //設定ファイル読み込み
            if (!VCLogicJpn.ReadSetting() | !VCLogicEng.ReadSetting())
            {
                // Reached when either ReadSetting failed. The single | above runs both reads even
                // if the Japanese one fails, and VCLogicErrorMessage prefers the Japanese message.
                ShowMessageDialog(DialogMessage.VoiceCreate_VoiceCreateSettingReadError, VCLogicErrorMessage(), this.Text);
            }

            //初期値
            this.cmbAccent.SelectedIndex = DEFAULT_SELECTED_INDEX_ACCENT;
            this.cmbPause.SelectedIndex = DEFAULT_SELECTED_INDEX_PAUSE;
            // These four stay off until bgwReadVoiceData_RunWorkerCompleted sees a successful
            // engine load.
            this.SoundPlayCmp.Enabled = false;
            this.btnChannelSave.Enabled = false;
            this.btnDictionary.Enabled = false;
            this.btnSetting.Enabled = false;
            // The time bar is reset here and again after each text, tag, setting or dictionary
            // change, so it never shows a position from an older synthesis.
            this.SoundPlayCmp.TimeBarReset(false);

            //イベントハンドラ
            this.dgvChannel.CellValueChanged += new DataGridViewCellEventHandler(this.dgvChannel_CellValueChanged);
            // One handler serves the plain grid and both tab grids, so a name edit in any of them
            // refreshes cmbChannel.
            this.dgvChannelTab1.CellValueChanged += new DataGridViewCellEventHandler(this.dgvChannel_CellValueChanged);
            this.dgvChannelTab2.CellValueChanged += new DataGridViewCellEventHandler(this.dgvChannel_CellValueChanged);
            // cmbChannel_SelectedIndexChanged detaches this handler from all three grids while it
            // moves their selection, then attaches it again.
            this.dgvChannel.SelectionChanged += new EventHandler(this.dgvChannel_SelectionChanged);
            this.dgvChannelTab1.SelectionChanged += new EventHandler(this.dgvChannel_SelectionChanged);
            this.dgvChannelTab2.SelectionChanged += new EventHandler(this.dgvChannel_SelectionChanged);
            this.tabChannelList.SelectedIndexChanged += new EventHandler(this.tabChannelList_SelectedIndexChanged);

            // InitWashaCombo already wired the change handler. If binding left the index at 0, no
            // event fires, so the handler is called directly below.
            this.cmbWasha.SelectedIndex = 0;
            cmbWasha_SelectedIndexChanged(cmbWasha, new EventArgs());

            //声データ読込
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // The wait cursor set above is cleared in the completion handler, which runs after
            // DoWork whether or not the load worked.
            this.bgwReadVCLibrary.RunWorkerAsync();
        }

        /// <summary>
        /// フォームのクローズ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmVoiceCreate_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Playback is stopped before the form closes. An error while stopping is only
                // logged and does not cancel the close.
                if (this.SoundPlayCmp.Playing)
                {
                    this.SoundPlayCmp.StopPlaying();
                }
            }
            catch (Exception ex)
            {
                // Like every handler here, the exception is logged with namespace, class and
                // method name and is not rethrown, so the screen stays open.
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }

        /// <summary>
        /// Hoya音声合成エンジン読込
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgwReadVoiceData_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on a worker thread and touches no controls. It reads EngEnable, which the
            // constructor set before starting the worker.
            try
            {
                bool ret;
                // The Japanese engine is always loaded, from the same root folder that
                // TALKER_LIB_PATH checks.
                ret = this.VCLogicJpn.LoadVoiceText(Talker.Risa, @".\VoiceDB", "<voicetext-license-japanese>");
                if (this.EngEnable)
                {
                    // Because of &&, the English load is skipped once the Japanese load has
                    // failed, and the result stays false.
                    ret = ret && this.VCLogicEng.LoadVoiceText(Talker.Ashley, @".\VoiceDB", "<readspeaker-license-english>"); ;
                }
                // If an exception is thrown, the catch sets false, so the completed handler shows
                // the load error and leaves the buttons off.
                e.Result = ret;
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                   this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
                // A false result makes the completion handler report a library read error and
                // leave the engine-dependent controls disabled.
                e.Result = false;
            }
        }

        /// <summary>
        /// Hoya音声合成エンジン読込後処理
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">e</param>
        private void bgwReadVoiceData_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Runs on the UI thread after DoWork, so it may change the cursor and enable
                // controls.
                this.Cursor = System.Windows.Forms.Cursors.Default;
                // Every DoWork path sets a bool result, so this cast sees either the load outcome
                // or false from the catch.
                if (!(bool)e.Result)
                {
                    ShowMessageDialog(DialogMessage.VoiceCreate_ObnovikLibraryReadError, VCLogicErrorMessage(), this.Text);
                }
                else
                {
                    // Engine parameters are applied only after a successful load, for each talker
                    // that was loaded.
                    VCLogicJpn.SetVoiceTextParam(Talker.Risa);
                    if (this.EngEnable)
                    {
                        VCLogicEng.SetVoiceTextParam(Talker.Ashley);
                    }
                    bool ret = false;
                    // A dictionary that fails to load is deleted, and one message below covers
                    // failures in either language.
                    if (!VCLogicJpn.LoadUserDictionary(DictionaryFile, DictionaryIndex))
                    {
                        ret = true;
                        if (File.Exists(DictionaryFile))
                        {
                            File.Delete(DictionaryFile);
                        }
                    }
                    // The English dictionary is handled only when English is enabled. Because of
                    // &&, LoadUserDictionary is not called otherwise.
                    if (this.EngEnable && !VCLogicEng.LoadUserDictionary(DictionaryFileEng, DictionaryIndexEng))
                    {
                        ret = true;
                        if (File.Exists(DictionaryFileEng))
                        {
                            File.Delete(DictionaryFileEng);
                        }
                    }
                    if (ret)
                    {
                        ShowMessageDialog(DialogMessage.VoiceCreate_DictionaryFileReadError, VCLogicErrorMessage(), this.Text);
                    }

                    // These controls are turned on only in the success branch. SetControlActive
                    // later copies SoundPlayCmp.Enabled to three of the buttons.
                    this.SoundPlayCmp.Enabled = true;
                    this.btnChannelSave.Enabled = true;
                    this.btnDictionary.Enabled = true;
                    this.btnSetting.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
            finally
            {
                // Runs even after a failed load or an exception, so Language, SentenceFile and the
                // accent combo still follow cmbWasha.
                ChangeWasha();
            }
        }

        /// <summary>
        /// チャンネル一覧（DataGridView）の編集終了イベント
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの発生したときの状態を格納しているオブジェクト</param>
        private void dgvChannel_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only edits in column 2 refresh the channel combo, and header notifications with
                // RowIndex -1 are skipped.
                if (e.ColumnIndex == 2) //チャンネル名
                {
                    if (e.RowIndex >= 0)
                    {
                        // The combo is rebuilt so the edited name shows, and its selection is then
                        // restored from the grid.
                        ShowChannelCmb(this.cmbChannel);
                        // Detaching around the index assignment keeps
                        // cmbChannel_SelectedIndexChanged from moving the grid selection again and
                        // retriggering the text prompts.
                        this.cmbChannel.SelectedIndexChanged -= new EventHandler(this.cmbChannel_SelectedIndexChanged);
                        this.cmbChannel.SelectedIndex = GetSelectedIndex();
                        this.cmbChannel.SelectedIndexChanged += new EventHandler(this.cmbChannel_SelectedIndexChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }

        /// <summary>
        /// チャンネル一覧（DataGridView）の選択行変更イベント
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの発生したときの状態を格納しているオブジェクト</param>
        private void dgvChannel_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Mono clears the grids' selection while the closed screen is disposed. That is no
                // change of channel, so it must not ask about the edited text.
                if (this.Disposing)
                {
                    return;
                }
                // Two checks. If a Washa switch left the marker and the editor's tagged text is
                // empty, the Washa-change prompt is shown. Otherwise, any difference between the
                // stored and current tagged text shows the edited-text prompt. Example: a loaded
                // channel's text is cleared by a Washa switch; selecting another row then asks
                // about the switch, not about an edit.
                if (ChannelSpeechText == WASHA_CHANGE_COMMENT && string.IsNullOrEmpty(VCLogic.InsertTag(this.tbhSpeechText.SpeechText)))
                {
                    if (ShowMessageDialog(DialogMessage.VoiceCreate_SentenceWashaChange, this.Text) == DialogResult.No)
                    {
                        // On No, the grids are moved back to the row cmbChannel still shows. That
                        // call detaches this handler, so the revert neither recurses nor asks
                        // again.
                        cmbChannel_SelectedIndexChanged(cmbChannel, e);
                        return;
                    }
                }
                else if (ChannelSpeechText != VCLogic.InsertTag(this.tbhSpeechText.SpeechText))
                {
                    if (ShowMessageDialog(DialogMessage.VoiceCreate_SentenceChange, this.Text) == DialogResult.No)
                    {
                        cmbChannel_SelectedIndexChanged(cmbChannel, e);
                        return;
                    }
                }
                // Moves the combo to the newly selected grid row before the editor is reloaded.
                cmbChannel.SelectedIndex = GetSelectedIndex();

                // A Obnovik flag of 1 marks a channel whose sound was made by this screen. Only those
                // channels have a sentence and tags stored in their wave file that can be read
                // back into the editor.
                if (ChLogic.GetObnovikFlag(SelectedChannelId) == 1)
                {
                    // The editor is cleared first, so a combo change below that fires
                    // cmbWasha_SelectedIndexChanged finds empty text and asks nothing.
                    this.tbhSpeechText.SpeechText = "";

                    // The Washa stored for the channel selects the combo value. Any value other
                    // than Washa_Nina falls back to Washa_Z.
                    switch (ChLogic.GetWasha(SelectedChannelId))
                    {

                        case Washa.Washa_Z:
                            this.cmbWasha.SelectedValue = Washa.Washa_Z;
                            break;
                        case Washa.Washa_Nina:
                            this.cmbWasha.SelectedValue = Washa.Washa_Nina;
                            break;
                        default:
                            this.cmbWasha.SelectedValue = Washa.Washa_Z;
                            break;
                    }

                    // If the value matched no row, the index is -1 and the first row is used
                    // instead.
                    if (this.cmbWasha.SelectedIndex < 0)
                    {
                        this.cmbWasha.SelectedIndex = 0;
                    }
                    // Applies the combo's value to Washa, Language, SentenceFile and the accent
                    // combo before the sentence is loaded.
                    ChangeWasha();

                    // The sentence and its tags are read back from the channel's wave file under
                    // SoundDirectory, where btnChannelSave_Click stored them with
                    // WriteFileSentence.
                    string strData = CSoundFileRead.ReadSentence(SoundDirectory + ChLogic.GetWaveFile(SelectedChannelId));
                    CSentenceFileLogic fil = new CSentenceFileLogic();
                    string Sentence = "";
                    // Cleared before ReadFileSentenceTag fills it, so tags from the previously
                    // shown channel do not carry over.
                    VCLogic.VtmlTagList.Clear();
                    fil.ReadFileSentenceText(strData, ref Sentence);
                    fil.ReadFileSentenceTag(strData, ref VCLogic.VtmlTagList);
                    this.tbhSpeechText.SpeechText = Sentence;
                    this.tbhSpeechText.DrawTagPicture(VCLogic.VtmlTagList);
                    // Both logic objects get the loaded sentence as OldSentence, as the
                    // sentence-list dialogs also do.
                    VCLogicJpn.OldSentence = Sentence;
                    VCLogicEng.OldSentence = Sentence;
                    // Stored in the same InsertTag form that the prompts compare against, so an
                    // unedited editor raises no prompt on the next selection.
                    ChannelSpeechText = VCLogic.InsertTag(Sentence);
                }
                else
                {
                    // For a channel whose sound did not come from this screen, the editor starts
                    // empty with no tags, and ChannelSpeechText is empty as well.
                    VCLogic.VtmlTagList.Clear();
                    this.tbhSpeechText.SpeechText = "";
                    this.tbhSpeechText.ClearTagPicture();
                    ChannelSpeechText = "";
                }

                // Focus then goes back to the grid that raised the event. The sender is always a
                // grid, because this handler is attached only to the three grids.
                this.tbhSpeechText.CursorSetTopLine();
                this.SoundPlayCmp.TimeBarReset(false);
                ((DataGridView)sender).Focus();
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }


        /// <summary>
        /// チャンネルコンボボックスの選択行変更イベント
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの発生したときの状態を格納しているオブジェクト</param>
        private void cmbChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // All three grids are detached while ShowChannelSelect moves their selection, so
                // that move neither prompts nor reloads the editor.
                this.dgvChannel.SelectionChanged -= new EventHandler(this.dgvChannel_SelectionChanged);
                this.dgvChannelTab1.SelectionChanged -= new EventHandler(this.dgvChannel_SelectionChanged);
                this.dgvChannelTab2.SelectionChanged -= new EventHandler(this.dgvChannel_SelectionChanged);

                // The sender is cmbChannel, either from its own event or from the revert calls in
                // dgvChannel_SelectionChanged.
                ShowChannelSelect(((ComboBox)sender).SelectedIndex);

                this.dgvChannel.SelectionChanged += new EventHandler(this.dgvChannel_SelectionChanged);
                this.dgvChannelTab1.SelectionChanged += new EventHandler(this.dgvChannel_SelectionChanged);
                this.dgvChannelTab2.SelectionChanged += new EventHandler(this.dgvChannel_SelectionChanged);
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }


        /// <summary>
        /// 割付方法定義のTab切り替え処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabChannelList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs only while the tabbed channel lists are shown.
                if (this.ChannelListTabVisible)
                {
                    // Tab 0 maps to dgvChannelTab1 and any other tab to dgvChannelTab2. Selecting
                    // row 0 fires that grid's SelectionChanged, with its prompts and editor
                    // reload. A grid with no rows throws, and the catch logs it.
                    if (((TabControl)sender).SelectedIndex == 0)
                    {
                        this.dgvChannelTab1.Rows[0].Selected = true;
                    }
                    else
                    {
                        this.dgvChannelTab2.Rows[0].Selected = true;
                    }
                    // The combo is rebuilt to list the channels of the tab now shown.
                    ShowChannelCmb(this.cmbChannel);
                }
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }


        /// <summary>
        /// 割付ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChannelSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Applies the combo's Washa first, so Language, Format use and the talker match
                // what the user sees.
                ChangeWasha();
                // Nothing is written unless the overwrite confirmation returns Yes.
                if (ShowDialogChannelOverwrite() == DialogResult.Yes)
                {
                    // Text that is empty, or that IsOnlySpaceAndLineEnd reports as only spaces and
                    // line ends, gets TextNullError instead.
                    if (!string.IsNullOrEmpty(this.tbhSpeechText.SpeechText) &&
                        !IsOnlySpaceAndLineEnd(this.tbhSpeechText.SpeechText))
                    {
                        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        CSentenceFileLogic fil = new CSentenceFileLogic();

                        // The tagged text is what the engine reads and, on success, what
                        // ChannelSpeechText is set to.
                        string speechText = VCLogic.InsertTag(this.tbhSpeechText.SpeechText);

                        //音声データ作成
                        if (ObnovikLibraryStatus())
                        {
                            // The English engine is given the talker and DictionaryIndexEng, while the
                            // Japanese engine uses its own talker. Both write to TempVoiceFile in
                            // the current Format.
                            if ((Language == VT_LANGUAGE.ENG ? !VCLogicEng.CreateVoiceToRawFile(speechText, TempVoiceFile, Format, GetObnovikTalker((uint)Washa), DictionaryIndexEng) :
                                !VCLogicJpn.CreateVoiceToRawFile(speechText, TempVoiceFile, Format)))
                            {
                                // The cursor is reset before the dialog, because the error path
                                // skips the reset at the end of this block.
                                this.Cursor = System.Windows.Forms.Cursors.Default;
                                ShowMessageDialog(DialogMessage.VoiceCreate_VoiceCreateError, VCLogicErrorMessage(), this.Text);
                            }
                            else
                            {
                                // The stream is opened only to read the temporary file's length.
                                var sizeCheck = new FileStream(TempVoiceFile, FileMode.Open);
                                long dataSize = sizeCheck.Length;
                                sizeCheck.Close();
                                sizeCheck.Dispose();

                                // A file that is too long or empty is deleted and the handler
                                // returns without touching the channel, with the cursor reset
                                // before each dialog.
                                if (dataSize > MessageMaxLength) //172,800,000 byte
                                {
                                    this.Cursor = System.Windows.Forms.Cursors.Default;
                                    ShowMessageDialog(DialogMessage.VoiceCreate_MaxLengthError, this.Text);
                                    sizeCheck.Close();
                                    sizeCheck.Dispose();
                                    File.Delete(TempVoiceFile);
                                    return;
                                }
                                else if (dataSize == 0)
                                {
                                    this.Cursor = Cursors.Default;
                                    ShowMessageDialog(DialogMessage.VoiceCreate_NoVoiceError, Text);
                                    sizeCheck.Close();
                                    sizeCheck.Dispose();
                                    File.Delete(TempVoiceFile);
                                    return;
                                }
                                else
                                {
                                    //音声データ変換保存
                                    if (!VCLogic.CopyRawFileToPrivateFile(TempVoiceFile, SoundDirectory + ChLogic.GetWaveFile(
                                        SelectedChannelId), SelectedChannelId, Format, ObnovikFlag.Obnovik_On,
                                        (uint)Washa, fil.WriteFileSentence(this.tbhSpeechText.SpeechText, VCLogic.VtmlTagList)))
                                    {
                                        // Reached when the copy into the channel's wave file
                                        // fails. That copy stores the raw audio in Format together
                                        // with ObnovikFlag.Obnovik_On, the Washa, and the untagged
                                        // editor text with its tag list.
                                        this.Cursor = System.Windows.Forms.Cursors.Default;
                                        ShowMessageDialog(DialogMessage.VoiceCreate_VoiceCreateError, VCLogicErrorMessage(), this.Text);
                                    }
                                    else
                                    {
                                        // The length is taken from the logic for the active
                                        // language, since only that one produced the file. The two
                                        // 1 values mark the channel as set and as Obnovik-made; the
                                        // selection handler checks that Obnovik flag.
                                        ChLogic.UpdateChannelList(SelectedChannelId,
                                            (Language == VT_LANGUAGE.ENG ? VCLogicEng.CreateLength : VCLogicJpn.CreateLength),
                                            1, 1, (int)Format, (uint)Washa);

                                        // After the channel list is updated, the message table,
                                        // list view and form are refreshed so the new length and
                                        // flags show.
                                        UpdateMessageTbl();
                                        ShowListView();
                                        this.Refresh();

                                        // Matching the stored text to what was just assigned keeps
                                        // the next selection change from asking about unsaved
                                        // edits.
                                        ChannelSpeechText = speechText;
                                    }
                                    // The temporary file is removed whether or not the copy
                                    // worked.
                                    File.Delete(TempVoiceFile);
                                }
                            }
                        }
                    }
                    else
                    {
                        ShowMessageDialog(DialogMessage.VoiceCreate_TextNullError, this.Text);
                    }
                    // Resets the cursor on every path that reaches here. The size-check returns
                    // reset it themselves.
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }

        /// <summary>
        /// アクセント強弱コンボボックスの選択変更処理
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの発生したときの状態を格納しているオブジェクト</param>
        private void cmbAccent_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Applied first, so the Enabled test below reflects the current language.
                ChangeWasha();
                // The combo is disabled for English and while playback holds the controls. An
                // index change then edits no tags.
                if (!this.cmbAccent.Enabled)
                {
                    return;
                }

                if (!string.IsNullOrEmpty(this.tbhSpeechText.SpeechText))
                {
                    //文章関連
                    int start = this.tbhSpeechText.CursorIndex;
                    // Selection end, computed as cursor index plus selection length. Example:
                    // cursor 3 with 4 characters selected gives end 7.
                    int end = start + this.tbhSpeechText.SelectionLength;
                    // Converts the combo index to an accent level before any tag is touched.
                    AccentLevel accentLevel = GetAccentLevel(this.cmbAccent.SelectedIndex);

                    //範囲選択状態なら、アクセント強弱指定の加工を行う
                    if (start != end) //SelectionLengthだと、改行分が換算されない
                    {
                        // Accent tags in the range are removed first, then one tag of the chosen
                        // level is added. Choosing Middle therefore only clears accents. Example:
                        // range 3 to 7 with index 0 removes accents there and adds an ExStrong tag
                        // for 3 to 7.
                        VCLogic.DeleteTag(VTML_TagSet.Accent, start, end);
                        if (accentLevel != AccentLevel.Middle)//標準は設定しない
                        {
                            // Accent tags carry PauseTypeList.NOT_PAUSE as their pause type.
                            VCLogic.AddTag(VTML_TagSet.Accent, (int)accentLevel, start, end, PauseTypeList.NOT_PAUSE);
                        }
                        this.tbhSpeechText.DrawTagPicture(VCLogic.VtmlTagList);
                        this.SoundPlayCmp.TimeBarReset(false);
                    }
                }
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }

        /// <summary>
        /// ポーズ間隔コンボボックスの選択行変更処理
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの発生したときの状態を格納しているオブジェクト</param>
        private void cmbPause_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Applied first, so GetPauseLength reads the settings table of the current
                // language.
                ChangeWasha();
                if (!string.IsNullOrEmpty(this.tbhSpeechText.SpeechText))
                {
                    //文章関連
                    int start = this.tbhSpeechText.CursorIndex;
                    int end = start + this.tbhSpeechText.SelectionLength;
                    // 0 means delete. Indices 0 to 2 read the long, middle and short pause lengths
                    // from the settings table.
                    int length = GetPauseLength(this.cmbPause.SelectedIndex);
                    // The combo index is cast straight to PauseTypeList, so the item order must
                    // match that enum.
                    PauseTypeList type = (PauseTypeList)this.cmbPause.SelectedIndex;

                    // Delete with a selection removes pause tags at each position from start to
                    // end inclusive. Example: start 2 with length 3 visits 2, 3, 4 and 5.
                    if (length == 0 && this.tbhSpeechText.SelectionLength != 0) //範囲指定で削除なら、範囲内すべて削除
                    {
                        for (int index = start; index <= end; index++)
                        {
                            VCLogic.DeleteTag(VTML_TagSet.Pause, index, -1);
                        }
                    }
                    else
                    {
                        // Otherwise the pause at start is replaced. A nonzero length adds a tag at
                        // start only, even when a range is selected; -1 marks a point tag with no
                        // end.
                        VCLogic.DeleteTag(VTML_TagSet.Pause, start, -1);
                        if (length != 0)
                        {
                            VCLogic.AddTag(VTML_TagSet.Pause, length, start, -1, type);
                        }
                    }
                    this.tbhSpeechText.DrawTagPicture(VCLogic.VtmlTagList);
                    this.SoundPlayCmp.TimeBarReset(false);
                }
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }

        /// <summary>
        /// 話者選択コンボボックスの選択行変更処理
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの発生したときの状態を格納しているオブジェクト</param>
        private void cmbWasha_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The index is -1 while the DataSource is being bound, and nothing is applied
                // then.
                if (this.cmbWasha.SelectedIndex < 0)//読込初期
                {
                    return;
                }
                // Also catches the event fired when the No branch below restores the old value, so
                // the revert does nothing more.
                if (Washa == (Washa)this.cmbWasha.SelectedValue)
                {
                    return;
                }
                if (!string.IsNullOrEmpty(this.tbhSpeechText.SpeechText))
                {
                    // The language name passed to the prompt is the one being left, because
                    // Language has not been updated yet.
                    if (ShowMessageDialog(DialogMessage.VoiceCreate_TalkerChange, Language == VT_LANGUAGE.ENG ? "英語" : "日本語", Text) == DialogResult.No)
                    {
                        this.cmbWasha.SelectedValue = Washa;
                        return;
                    }
                }
                // After the switch, tags and text are cleared, since the editor and tag list
                // belong to the old language.
                ChangeWasha();
                VCLogic.VtmlTagList.Clear();
                this.tbhSpeechText.SpeechText = "";
                this.tbhSpeechText.ClearTagPicture();
                // The marker is stored only if a channel text had been loaded. An empty value
                // stays empty, so no prompt follows.
                ChannelSpeechText = string.IsNullOrEmpty(ChannelSpeechText) ? string.Empty : WASHA_CHANGE_COMMENT;
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }

        /// <summary>
        /// 文章編集テキストクリック時イベント処理
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの発生したときの状態を格納しているオブジェクト</param>
        private void tbhSpeechText_SpeechTextInput(object sender, TextInputEventArgs e)
        {
            try
            {
                //テキストカーソルの位置情報を取得
                if (this.tbhSpeechText.SpeechText.Equals("")) //全削除時
                {
                    // Deleting all text drops every tag.
                    VCLogic.ClearTag();
                }
                else
                {
                    // Moves tags to fit the new text, using the cursor index adjusted by the
                    // event's CharOffset as the edit position.
                    VCLogic.UpdateTag(this.tbhSpeechText.SpeechText, this.tbhSpeechText.CursorIndex + e.CharOffset);
                }
                // Redrawn after each input so the tag marks stay aligned with the text.
                this.tbhSpeechText.DrawTagPicture(VCLogic.VtmlTagList);
                this.SoundPlayCmp.TimeBarReset(false);
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }

        /// <summary>
        /// 文章編集クリップボードコピー時イベント処理
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの発生したときの状態を格納しているオブジェクト</param>
        private void tbhSpeechText_SpeechTextCopy(object sender, TextCopyEventArgs e)
        {
            try
            {
                // Records the tags inside the copied range so a later paste can reinsert them.
                VCLogic.CopyTag(e.StartIndex, e.CopyCharNum);
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }

        /// <summary>
        /// 文章編集クリップボードペースト時イベント処理
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの発生したときの状態を格納しているオブジェクト</param>
        private void tbhSpeechText_SpeechTextPaste(object sender, TextPasteEventArgs e)
        {
            try
            {
                // Reinserts the tags recorded at copy time at the paste position, then redraws
                // them.
                VCLogic.PasteTag(e.InsertIndex, e.InsertCharNum);
                this.tbhSpeechText.DrawTagPicture(VCLogic.VtmlTagList);
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }

        /// <summary>
        /// 文章編集テキスト上で右クリック時処理
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの発生したときの状態を格納しているオブジェクト</param>
        private void tbhSpeechText_SpeechPictureRightClick(object sender, EventArgs e)
        {
            // Shows GetTagInfo for the right-clicked character as a tooltip at the mouse position
            // for 1500 ms.
            try
            {
                //右クリックした文字列のポーズ、アクセント情報を表示
                this.tipPause.Show(VCLogic.GetTagInfo(this.tbhSpeechText.RightClickCharIndex), this,
                    this.PointToClient(Cursor.Position), 1500);
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }

        private void tbhSpeechText_SelectionChangedSpeechText(object sender, EventArgs e)
        {
            try
            {
                // Any nonempty selection resets the time bar, since the next play will cover only
                // that range.
                if (this.tbhSpeechText.SelectionLength > 0)
                {
                    this.SoundPlayCmp.TimeBarReset(false);
                }
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }

        /// <summary>
        /// 再生ボタンクリック時の処理（生成した音声データを再生する）
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの発生したときの状態を格納しているオブジェクト</param>
        private void SoundPlayCmp_PlayClick(object sender, PlayEventArgs e)
        {
            try
            {
                // Applied first, so the engine, talker and dictionary match the combo.
                ChangeWasha();
                if (!string.IsNullOrEmpty(this.tbhSpeechText.SpeechText) &&
                    !IsOnlySpaceAndLineEnd(this.tbhSpeechText.SpeechText))
                {
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                    //音声データ作成
                    string speechText;
                    // With a selection, only that range is tagged and played in MODE_RANGE.
                    // Otherwise the whole text plays in MODE_ALL.
                    if (this.tbhSpeechText.SelectionLength != 0)
                    {
                        speechText =
                            VCLogic.InsertTag(this.tbhSpeechText.SpeechText, this.tbhSpeechText.CursorIndex, this.tbhSpeechText.SelectionLength);
                        this.SoundPlayCmp.PlayMode = CSoundPlayCmp.PLAY_MODE.MODE_RANGE;
                        this.SoundPlayCmp.TimeBarReset(false);
                    }
                    else
                    {
                        speechText = VCLogic.InsertTag(this.tbhSpeechText.SpeechText);
                        this.SoundPlayCmp.PlayMode = CSoundPlayCmp.PLAY_MODE.MODE_ALL;
                    }

                    //音声データ作成
                    if (ObnovikLibraryStatus())
                    {
                        // Same language split as in btnChannelSave_Click, writing TempVoiceFile in
                        // Format.
                        if ((Language == VT_LANGUAGE.ENG ? !VCLogicEng.CreateVoiceToRawFile(speechText, TempVoiceFile, Format, GetObnovikTalker((uint)Washa), DictionaryIndexEng) :
                            !VCLogicJpn.CreateVoiceToRawFile(speechText, TempVoiceFile, Format)))
                        {
                            this.Cursor = System.Windows.Forms.Cursors.Default;
                            ShowMessageDialog(DialogMessage.VoiceCreate_VoiceCreateError, VCLogicErrorMessage(), this.Text);
                            // Continue is set to false on each path that leaves no playable file.
                            // SetControlActive undoes any earlier lock.
                            e.Continue = false;
                            SetControlActive();
                        }
                        else
                        {
                            var sizeCheck = new FileStream(TempVoiceFile, FileMode.Open);
                            // The size limit is checked here but, unlike in btnChannelSave_Click,
                            // an empty file is not.
                            if (sizeCheck.Length > MessageMaxLength) //172,800,000 byte
                            {
                                this.Cursor = System.Windows.Forms.Cursors.Default;
                                ShowMessageDialog(DialogMessage.VoiceCreate_MaxLengthError, this.Text);
                                e.Continue = false;
                                SetControlActive();
                            }
                            else
                            {
                                // Controls stay locked while the sound plays.
                                // SoundPlayCmp_SoundStop deletes the temporary file and unlocks
                                // them.
                                SetControlNonActive();
                            }
                            sizeCheck.Close();
                            sizeCheck.Dispose();
                        }
                    }
                    else
                    {
                        // ObnovikLibraryStatus has already shown its message, so only playback is
                        // cancelled here.
                        e.Continue = false;
                    }
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
                else
                {
                    // Empty or blank text cancels playback with TextNullError.
                    ShowMessageDialog(DialogMessage.VoiceCreate_TextNullError, Text);
                    e.Continue = false;
                }
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }

        /// <summary>
        /// サウンドコントロールの停止ボタン押下イベント（終了処理）
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの発生したときの状態を格納しているオブジェクト</param>
        private void SoundPlayCmp_SoundStop(object sender, EventArgs e)
        {
            try
            {
                // Removes the temporary file from the last play and unlocks the controls locked in
                // SoundPlayCmp_PlayClick.
                if (File.Exists(TempVoiceFile))
                {
                    File.Delete(TempVoiceFile);
                }
                SetControlActive();
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                     this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }

        /// <summary>
        /// 文章一覧ボタンクリック時の処理
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの発生したときの状態を格納しているオブジェクト</param>
        private void btnReadSentence_Click(object sender, EventArgs e)
        {
            try
            {
                // ChangeWasha runs first because the dialog is given Language and SentenceFile,
                // which it sets.
                ChangeWasha();
                frmSentenceSelect frmSenSe = new frmSentenceSelect(Language, SentenceFile);
                // Select mode opens the saved sentence list. btnReadTemplate_Click opens the same
                // dialog in Template mode.
                frmSenSe.Mode = frmSentenceSelect.ViewMode.Select;
                frmSenSe.ShowDialog();
                if (frmSenSe.DialogResult == DialogResult.OK)
                {
                    // On OK, the editor gets the chosen text, both logic objects get it as
                    // OldSentence, and the editor draws its tags.
                    this.tbhSpeechText.SpeechText = frmSenSe.SelectedSentenceText;
                    VCLogicJpn.OldSentence = frmSenSe.SelectedSentenceText;
                    VCLogicEng.OldSentence = frmSenSe.SelectedSentenceText;
                    // The selected sentence's tag list is assigned in place of the shared list, to
                    // both logic objects, so the English pause updates reach it as well.
                    VCLogic.VtmlTagList = VCLogicEng.VtmlTagList = frmSenSe.SelectedSentenceTag;
                    this.tbhSpeechText.DrawTagPicture(VCLogic.VtmlTagList);
                    this.tbhSpeechText.CursorSetTopLine();
                    this.SoundPlayCmp.TimeBarReset(false);
                }
                // The modal form is disposed here, because ShowDialog does not dispose it on
                // close.
                frmSenSe.Dispose();
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }

        /// <summary>
        /// テンプレートボタンクリック時の処理
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの発生したときの状態を格納しているオブジェクト</param>
        private void btnReadTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                // Same steps as btnReadSentence_Click, with the dialog in Template mode.
                ChangeWasha();
                frmSentenceSelect frmSenSe = new frmSentenceSelect(Language, SentenceFile);
                frmSenSe.Mode = frmSentenceSelect.ViewMode.Template;
                frmSenSe.ShowDialog();
                if (frmSenSe.DialogResult == DialogResult.OK)
                {
                    this.tbhSpeechText.SpeechText = frmSenSe.SelectedSentenceText;
                    VCLogicJpn.OldSentence = frmSenSe.SelectedSentenceText;
                    VCLogicEng.OldSentence = frmSenSe.SelectedSentenceText;
                    // Both logic objects are given the template's tag list, as with a selected
                    // sentence.
                    VCLogic.VtmlTagList = VCLogicEng.VtmlTagList = frmSenSe.SelectedSentenceTag;
                    this.tbhSpeechText.DrawTagPicture(VCLogic.VtmlTagList);
                    this.tbhSpeechText.CursorSetTopLine();
                    this.SoundPlayCmp.TimeBarReset(false);
                }
                frmSenSe.Dispose();
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }


        /// <summary>
        /// 文章保存ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveSentence_Click(object sender, EventArgs e)
        {
            try
            {
                // Applied first so SentenceFile and Language point to the active language's list.
                ChangeWasha();
                if (!string.IsNullOrEmpty(this.tbhSpeechText.SpeechText) &&
                    !IsOnlySpaceAndLineEnd(this.tbhSpeechText.SpeechText))
                {
                    // Saving goes ahead only after a title is entered and confirmed.
                    frmSentenceTitle frmTtl = new frmSentenceTitle();
                    if (frmTtl.ShowDialog() == DialogResult.OK)
                    {
                        CSentenceFileLogic fil = new CSentenceFileLogic();
                        // If the list cannot be opened, the error is shown and a new empty file is
                        // created, so the save continues into that file.
                        if (!fil.OpenSentenceFile(SentenceFile, Language))
                        {
                            ShowMessageDialog(DialogMessage.SentenceSelect_SentenceFileReadError, fil.ErrorMessage, this.Text);
                            fil.CreateNewFile(SentenceFile, Language);
                        }
                        // When WriteUserSentence fails, SentenceMax is shown and the sentence-list
                        // dialog opens with the pending title, text and tags.
                        if (!fil.WriteUserSentence(frmTtl.SentenceTitle, this.tbhSpeechText.SpeechText, VCLogic.VtmlTagList))
                        {
                            ShowMessageDialog(DialogMessage.VoiceCreate_SentenceMax, this.Text);

                            using (frmSentenceSelect frm = new frmSentenceSelect(frmTtl.SentenceTitle, this.tbhSpeechText.SpeechText
                                , VCLogic.VtmlTagList, Language, SentenceFile))
                            {
                                frm.ShowDialog();
                            }
                        }
                        else
                        {
                            // Only a successful write reaches SaveFile, which stores the list at
                            // SentenceFile.
                            if (fil.SaveFile(SentenceFile))
                            {
                                ShowMessageDialog(DialogMessage.VoiceCreate_SentenceSave, this.Text);
                            }
                            else
                            {
                                ShowMessageDialog(DialogMessage.VoiceCreate_SentenceSaveError, fil.ErrorMessage, this.Text);
                            }
                        }
                    }
                    frmTtl.Dispose();
                }
                else
                {
                    ShowMessageDialog(DialogMessage.VoiceCreate_TextNullError, this.Text);
                }
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }


        /// <summary>
        /// 音声合成設定ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの発生したときの状態を格納しているオブジェクト</param>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            try
            {
                ChangeWasha();
                // The settings dialog edits the settings table of the active language only.
                IVoiceCreateLogic targetVCLogic = Language == VT_LANGUAGE.ENG ? VCLogicEng : (IVoiceCreateLogic)VCLogicJpn;
                using (frmVoiceCreateSetting frmVCS = new frmVoiceCreateSetting(this.Language))
                {
                    frmVCS.SetTbl = targetVCLogic.GetSetTbl;
                    frmVCS.Owner = this;
                    frmVCS.ShowDialog();
                    // Only a dialog that reports changes updates pause times and resets the time
                    // bar.
                    if (frmVCS.Updated)
                    {
                        targetVCLogic.UpdatePauseTime();
                        SoundPlayCmp.TimeBarReset(false);
                    }
                }
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }

        /// <summary>
        /// 辞書ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの発生したときの状態を格納しているオブジェクト</param>
        private void btnDictionary_Click(object sender, EventArgs e)
        {
            try
            {
                ChangeWasha();
                // The dictionary dialogs need the engine data folder for the active language, and
                // ObnovikLibraryStatus checks it.
                if (ObnovikLibraryStatus())
                {
                    if (Language == VT_LANGUAGE.ENG)
                    {
                        // The English dialog gets VCLogicEng, the talker for the current Washa and
                        // Format.
                        var dlg = new frmDictionaryEng(VCLogicEng, GetObnovikTalker((uint)Washa), Format);
                        dlg.ShowDialog();
                        if (dlg.Updated)
                        {
                            // After changes, the dictionary is unloaded and loaded again from its
                            // file. An unload failure is reported, but the reload is still tried.
                            if (!VCLogicEng.UnloadUserDictionary(DictionaryIndexEng))
                            {
                                ShowMessageDialog(DialogMessage.VoiceCreate_DictionaryFileReadError, VCLogicErrorMessage(), Text);
                            }
                            // A file that fails to reload is deleted, as at startup.
                            if (!VCLogicEng.LoadUserDictionary(DictionaryFileEng, DictionaryIndexEng))
                            {
                                ShowMessageDialog(DialogMessage.VoiceCreate_DictionaryFileReadError, VCLogicErrorMessage(), Text);
                                if (File.Exists(DictionaryFileEng))
                                {
                                    File.Delete(DictionaryFileEng);
                                }
                            }
                            this.SoundPlayCmp.TimeBarReset(false);
                        }
                        dlg.Dispose();
                    }
                    else
                    {
                        // Same flow for Japanese, with DictionaryFile and DictionaryIndex.
                        var dlg = new frmDictionary(VCLogicJpn, GetObnovikTalker((uint)Washa), Format);
                        dlg.ShowDialog();
                        if (dlg.Updated)
                        {
                            if (!VCLogicJpn.UnloadUserDictionary(DictionaryIndex))
                            {
                                ShowMessageDialog(DialogMessage.VoiceCreate_DictionaryFileReadError, VCLogicErrorMessage(), Text);
                            }
                            if (!VCLogicJpn.LoadUserDictionary(DictionaryFile, DictionaryIndex))
                            {
                                ShowMessageDialog(DialogMessage.VoiceCreate_DictionaryFileReadError, VCLogicErrorMessage(), Text);
                                if (File.Exists(DictionaryFile))
                                {
                                    File.Delete(DictionaryFile);
                                }
                            }
                            this.SoundPlayCmp.TimeBarReset(false);
                        }
                        dlg.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0,
                    this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }

        /// <summary>
        /// 文章一覧/辞書/詳細設定の保存・指定フォルダ保存処理
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの発生したときの状態を格納しているオブジェクト</param>
        private void btnSettingSave_Click(object sender, EventArgs e)
        {
            string path = string.Empty;
            try
            {
                // Save mode lets the user create a folder and requires write permission.
                if (FolderSelect(ref path, false) != DialogResult.OK)
                {
                    return;
                }

                // If any of the five target files already exists, one confirmation covers them
                // all.
                if (File.Exists(string.Format(@"{0}\{1}", path, "ts-500_voice.db")) ||
                    File.Exists(string.Format(@"{0}\{1}", path, "VoiceCreateDic.csv")) ||
                    File.Exists(string.Format(@"{0}\{1}", path, "VoiceCreateDicEng.csv")) ||
                    File.Exists(string.Format(@"{0}\{1}", path, "VoiceSentence.xml")) ||
                    File.Exists(string.Format(@"{0}\{1}", path, "VoiceSentenceEng.xml")))
                {
                    if (ShowMessageDialog(DialogMessage.VoiceCreate_OverwriteConf, Text) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                // Each local file is copied only if it exists. A target file whose source is
                // missing keeps its old content.
                if (File.Exists(ProgramBase._DataBaseFilePath))
                {
                    File.Copy(ProgramBase._DataBaseFilePath, string.Format(@"{0}\{1}", path, "ts-500_voice.db"), true);
                }
                if (File.Exists(DictionaryFile))
                {
                    File.Copy(DictionaryFile, string.Format(@"{0}\{1}", path, "VoiceCreateDic.csv"), true);
                }
                // CDefines.SentenceFile is the Japanese list. The bare name would mean the
                // active-language field.
                if (File.Exists(CDefines.SentenceFile))
                {
                    File.Copy(CDefines.SentenceFile, string.Format(@"{0}\{1}", path, "VoiceSentence.xml"), true);
                }
                if (File.Exists(DictionaryFileEng))
                {
                    File.Copy(DictionaryFileEng, string.Format(@"{0}\{1}", path, "VoiceCreateDicEng.csv"), true);
                }
                if (File.Exists(SentenceFileEng))
                {
                    File.Copy(SentenceFileEng, string.Format(@"{0}\{1}", path, "VoiceSentenceEng.xml"), true);
                }

                ShowMessageDialog(DialogMessage.VoiceCreate_SaveSuccess, Text);
                // The folder is remembered as the starting point for the next FolderSelect.
                if (ProgramBase.FileSavePathHistory != path)
                {
                    ProgramBase.FileSavePathHistory = path;
                }
            }
            catch (Exception ex)
            {
                // An exception stops the copies partway; files already copied stay in the folder.
                ShowMessageDialog(DialogMessage.VoiceCreate_SaveErr, ex.Message, Text);
            }
        }

        /// <summary>
        /// 文章一覧/辞書/詳細設定の読出
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントの発生したときの状態を格納しているオブジェクト</param>
        private void btnSettingRead_Click(object sender, EventArgs e)
        {
            string path = string.Empty;
            try
            {
                // Read mode offers no new-folder button and skips the permission check.
                if (FolderSelect(ref path, true) != DialogResult.OK)
                {
                    return;
                }

                // The settings database is required. Without it nothing is imported.
                if (!File.Exists(string.Format(@"{0}\{1}", path, "ts-500_voice.db")))
                {
                    ShowMessageDialog(DialogMessage.VoiceCreate_ReadFileLoss, string.Format(@"{0}\{1}", path, "ts-500_voice.db"), Text);
                    return;
                }

                // Settings are imported first. If that fails, dictionaries and sentence lists are
                // left as they are.
                if (!SettingCopy(string.Format(@"{0}\{1}", path, "ts-500_voice.db")))
                {
                    return;
                }

                // Each local file mirrors the folder: a file present there is copied in, and a
                // missing one deletes the local copy.
                if (File.Exists(string.Format(@"{0}\{1}", path, "VoiceCreateDic.csv"))) //辞書ファイル
                {
                    File.Copy(string.Format(@"{0}\{1}", path, "VoiceCreateDic.csv"), DictionaryFile, true);
                }
                else if (File.Exists(DictionaryFile))
                {
                    File.Delete(DictionaryFile);
                }

                if (File.Exists(string.Format(@"{0}\{1}", path, "VoiceSentence.xml"))) //一覧ファイル
                {
                    File.Copy(string.Format(@"{0}\{1}", path, "VoiceSentence.xml"), CDefines.SentenceFile, true);
                }
                else if (File.Exists(CDefines.SentenceFile))
                {
                    File.Delete(CDefines.SentenceFile);
                }

                // English files are touched only when English is enabled.
                if (EngEnable)
                {
                    if (File.Exists(string.Format(@"{0}\{1}", path, "VoiceCreateDicEng.csv"))) //辞書ファイル
                    {
                        File.Copy(string.Format(@"{0}\{1}", path, "VoiceCreateDicEng.csv"), DictionaryFileEng, true);
                    }
                    else if (File.Exists(DictionaryFileEng))
                    {
                        File.Delete(DictionaryFileEng);
                    }

                    if (File.Exists(string.Format(@"{0}\{1}", path, "VoiceSentenceEng.xml"))) //一覧ファイル
                    {
                        File.Copy(string.Format(@"{0}\{1}", path, "VoiceSentenceEng.xml"), SentenceFileEng, true);
                    }
                    else if (File.Exists(SentenceFileEng))
                    {
                        File.Delete(SentenceFileEng);
                    }
                }

                // The single | unloads the English dictionary even when the Japanese unload fails.
                // The && skips it when English is disabled.
                if (!VCLogicJpn.UnloadUserDictionary(DictionaryIndex) | (EngEnable && !VCLogicEng.UnloadUserDictionary(DictionaryIndexEng)))
                {
                    ShowMessageDialog(DialogMessage.VoiceCreate_DictionaryFileReadError, VCLogicErrorMessage(), this.Text);
                }
                bool ret = false;
                // Reloads the dictionaries as at startup. A file that fails to load is deleted,
                // and one message covers both languages.
                if (!VCLogicJpn.LoadUserDictionary(DictionaryFile, DictionaryIndex))
                {
                    ret = true;
                    if (File.Exists(DictionaryFile))
                    {
                        File.Delete(DictionaryFile);
                    }
                }
                if (this.EngEnable && !VCLogicEng.LoadUserDictionary(DictionaryFileEng, DictionaryIndexEng))
                {
                    ret = true;
                    if (File.Exists(DictionaryFileEng))
                    {
                        File.Delete(DictionaryFileEng);
                    }
                }
                if (ret)
                {
                    ShowMessageDialog(DialogMessage.VoiceCreate_DictionaryFileReadError, VCLogicErrorMessage(), this.Text);
                }

                // The success message follows even after a dictionary error message.
                ShowMessageDialog(DialogMessage.VoiceCreate_ReadSuccess, this.Text);
            }
            catch (Exception ex)
            {
                ShowMessageDialog(DialogMessage.VoiceCreate_ReadErr, ex.Message, Text);
            }
        }

        /// <summary>
        /// フォルダ選択グラフィックの表示
        /// </summary>
        /// <param name="path">選択したフォルダ名</param>
        /// <param name="modeRead">選択モード（true=読込、false=保存）</param>
        /// <returns>ダイアログの選択肢ボタン</returns>
        private DialogResult FolderSelect(ref string path, bool modeRead)
        {
            // Abort is the default, so an exception or a failed permission check returns something
            // other than OK, and callers stop.
            DialogResult ret = DialogResult.Abort;
            try
            {
                // The form is disabled while the folder dialog is open and re-enabled in finally
                // on every path.
                this.Enabled = false;
                using (FolderBrowserDialog fd = new FolderBrowserDialog())
                {
                    fd.Description = string.Format("{0}先フォルダを指定してください。", modeRead ? "読込" : "保存");
                    // The dialog starts at the folder last used by a save.
                    fd.SelectedPath = ProgramBase.FileSavePathHistory;
                    fd.ShowNewFolderButton = modeRead ? false : true;

                    ret = fd.ShowDialog(this);

                    if (ret == DialogResult.OK)
                    {
                        path = fd.SelectedPath;
                        // Write permission is checked only in save mode. A failure turns OK into
                        // Abort after the message.
                        if (modeRead == false && !ProgramBase.IsFolderAccessPermissionCheck(path))
                        {
                            ShowMessageDialog(DialogMessage.VoiceCreate_FolderPermissionError, Text);
                            ret = DialogResult.Abort;
                        }
                    }
                }

                return ret;
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0, $"フォルダ指定に失敗しました。({ex.Message})");
                return ret;
            }
            finally
            {
                this.Enabled = true;
            }
        }

        /// <summary>
        /// 設定データベースの音声合成詳細設定の読込処理
        /// </summary>
        /// <param name="path">読込元のDB名</param>
        /// <returns>成功失敗</returns>
        private bool SettingCopy(string path)
        {
            try
            {
                // Controls stay locked during the import. The finally block unlocks them on every
                // return.
                SetControlNonActive();
                using (CSqLite db = new CSqLite())
                {
                    // Opens the chosen database file. A failure shows the database error and stops
                    // the import.
                    if (!db.Open(string.Format($@"Data Source={path};password=<db-password>")))
                    {
                        ShowMessageDialog(DialogMessage.VoiceCreate_SoundSetReadErr, db.ErrorMessage, Text);
                        return false;
                    }

                    //設定ファイル読み込み
                    CSettingLogic setLogic = new CSettingLogic();
                    // CorrectSetting runs on the opened file before its settings are read, and a
                    // failure is logged as fatal.
                    if (!setLogic.CorrectSetting(db))
                    {
                        ProgramBase.WriteTextLog(LogType.Fatal, 4096, 0,
                            "設定テーブル不足項目への初期設定書込みに失敗しました。(ファイル読込)");
                        ShowMessageDialog(DialogMessage.VoiceCreate_SoundSetReadErr, setLogic.ErrorMessage, Text);
                        return false;
                    }

                    // Temporary logic objects bound to the chosen database read its settings. The
                    // using blocks dispose them once the tables are copied.
                    using (CVoiceCreateLogic vcJpLogic = new CVoiceCreateLogic(db))
                    using (CVoiceCreateLogicEng vcEnLogic = new CVoiceCreateLogicEng(db, vcJpLogic.VtmlTagList, vcJpLogic.CopyTagList))
                    {
                        // The single | runs both reads. The message prefers the Japanese error
                        // text when it is not blank.
                        if (!vcJpLogic.ReadSetting() | !vcEnLogic.ReadSetting())
                        {
                            ShowMessageDialog(DialogMessage.VoiceCreate_SoundSetReadErr,
                                !string.IsNullOrWhiteSpace(vcJpLogic.ErrorMessage) ? vcJpLogic.ErrorMessage : vcEnLogic.ErrorMessage, Text);
                            return false;
                        }

                        // jpTbl and enTbl are copies of the lists cleared just below, so a failed
                        // write restores the old entries.
                        var jpTbl = VCLogicJpn.SetTbl.ToList();
                        var enTbl = VCLogicEng.SetTbl.ToList();
                        // The live tables are refilled in place with the imported entries, then
                        // written out.
                        VCLogicJpn.SetTbl.Clear();
                        VCLogicEng.SetTbl.Clear();
                        VCLogicJpn.SetTbl.AddRange(vcJpLogic.SetTbl);
                        VCLogicEng.SetTbl.AddRange(vcEnLogic.SetTbl);

                        // Because of ||, the English write is skipped once the Japanese write
                        // fails. Both tables are then restored from the saved copies.
                        if (!VCLogicJpn.WriteSetting() || !(VCLogicEng.WriteSetting()))
                        {
                            ShowMessageDialog(DialogMessage.VoiceCreate_SoundSetWriteErr, VCLogicErrorMessage(), Text);
                            VCLogicJpn.SetTbl = jpTbl;
                            VCLogicEng.SetTbl = enTbl;
                            return false;
                        }
                    }

                    // Engine parameters are applied again so the imported settings take effect,
                    // the English one only when enabled.
                    VCLogicJpn.SetVoiceTextParam(Talker.Risa);
                    if (this.EngEnable)
                    {
                        VCLogicEng.SetVoiceTextParam(Talker.Ashley);
                    }
                }
                // Pause times are recalculated for the active language only.
                if (Language == VT_LANGUAGE.ENG)
                {
                    VCLogicEng.UpdatePauseTime();
                }
                else
                {
                    VCLogicJpn.UpdatePauseTime();
                }

                this.SoundPlayCmp.TimeBarReset(false);

                return true;
            }
            catch (Exception ex)
            {
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0, $"音声合成詳細設定読込に失敗しました。({ex.Message})");
                return false;
            }
            finally
            {
                SetControlActive();
            }
        }

        /// <summary>
        /// トークレートのみを書き込む
        /// </summary>
        public void VoiceCreateSettingWrite()
        {
            // Writes the active language's settings table, then applies engine parameters for the
            // current Washa even if the write failed.
            IVoiceCreateLogic target = Language == VT_LANGUAGE.ENG ? VCLogicEng : (IVoiceCreateLogic)VCLogicJpn;
            if (!target.WriteSetting())
            {
                ShowMessageDialog(DialogMessage.VoiceCreate_VoiceCreateSettingWriteError, VCLogicErrorMessage(), Text);
            }
            target.SetVoiceTextParam(GetObnovikTalker((uint)Washa));
        }

        /// <summary>
        /// 話者選択コンボ初期化
        /// </summary>
        private void InitWashaCombo()
        {
            // Two rows bind display text to a Washa value. Washa_Nina is the only value
            // WashaToLanguage maps to English.
            DataTable dt = new DataTable();
            dt.Columns.Add("Display", typeof(string));
            dt.Columns.Add("Washa", typeof(Washa));

            dt.Rows.Add("日本語", Washa.Washa_Z);
            dt.Rows.Add("英語", Washa.Washa_Nina);

            // Checked once here. The English row is listed even when this is false, and
            // ObnovikLibraryStatus then reports English as unavailable.
            EngEnable = Directory.Exists(string.Format(TALKER_LIB_PATH, @".\VoiceDB", Talker.Ashley));

            // Items are cleared before binding, since a bound ComboBox takes its items from the
            // DataTable.
            this.cmbWasha.Items.Clear();
            this.cmbWasha.DataSource = dt;
            this.cmbWasha.DisplayMember = "Display";
            this.cmbWasha.ValueMember = "Washa";

            // Wired after binding, so setting DataSource does not run the handler with a
            // half-bound combo.
            this.cmbWasha.SelectedIndexChanged += new EventHandler(this.cmbWasha_SelectedIndexChanged);
        }


        /// <summary>
        /// Hoya音声合成ライブラリ状態チェック処理
        /// </summary>
        /// <returns>true:使用可能, false:ライセンスなし</returns>
        private bool ObnovikLibraryStatus()
        {
            // English needs both EngEnable and the data folder. Once either fails, EngEnable stays
            // false for the life of this form.
            if (Language == VT_LANGUAGE.ENG)
            {
                if (!EngEnable || !Directory.Exists(string.Format(TALKER_LIB_PATH, @".\VoiceDB", Talker.Ashley)))
                {
                    EngEnable = false;
                    // The cursor is reset before the message, because callers have usually set the
                    // wait cursor.
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    ShowMessageDialog(DialogMessage.VoiceCreate_ObnovikLibraryUnlicensed, "英語", this.Text);
                    return false;
                }
            }
            else
            {
                // Japanese checks only that its data folder exists.
                if (!Directory.Exists(string.Format(TALKER_LIB_PATH, @".\VoiceDB", Talker.Risa)))
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    ShowMessageDialog(DialogMessage.VoiceCreate_ObnovikLibraryUnlicensed, "日本語", this.Text);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Washa(話者)→言語変換
        /// </summary>
        /// <param name="washa">話者</param>
        /// <returns>言語</returns>
        private VT_LANGUAGE WashaToLanguage(Washa washa)
        {
            // Any Washa other than Washa_Nina is treated as Japanese.
            return washa == Washa.Washa_Nina ? VT_LANGUAGE.ENG : VT_LANGUAGE.JPN;
        }

        /// <summary>
        /// VoiceCreateLogicのエラーメッセージ取得
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        private string VCLogicErrorMessage()
        {
            // The Japanese message wins unless it is blank or whitespace. Example: Japanese "" and
            // English "x" return "x".
            string ret = !string.IsNullOrWhiteSpace(VCLogicJpn.ErrorMessage) ? VCLogicJpn.ErrorMessage : VCLogicEng.ErrorMessage;
            // Both messages are cleared so a later failure does not show stale text.
            VCLogicJpn.ErrorMessage = string.Empty;
            VCLogicEng.ErrorMessage = string.Empty;
            return ret;
        }

        /// <summary>
        /// アクセント強弱のコンボから、コンボ列挙定義へ変換
        /// </summary>
        /// <param name="cmbIndex">アクセント強弱のComboBoxのSelectedIndex</param>
        /// <returns>アクセント強弱列挙定義</returns>
        private AccentLevel GetAccentLevel(int cmbIndex)
        {
            //0:強い 1:やや強い 2:標準 3:やや弱い 4:弱い
            switch (cmbIndex)
            {
                // Follows the combo order from strongest to weakest.
                case 0: return AccentLevel.ExStrong;
                case 1: return AccentLevel.Strong;
                case 2: return AccentLevel.Middle;
                case 3: return AccentLevel.Weak;
                case 4: return AccentLevel.ExWeak;
                // Any other index, such as -1 with no selection, is treated as Middle, which adds
                // no tag.
                default: return AccentLevel.Middle;
            }
        }

        /// <summary>
        /// ポーズ間隔のコンボから、ポーズ時間(単位0.1秒)へ変換（Cmb:大1中2小)
        /// </summary>
        /// <param name="cmbIndex">ポーズ間隔のComboBoxのSelectedIndex</param>
        /// <returns>ポーズ時間(0.1秒単位)</returns>
        private int GetPauseLength(int cmbIndex)
        {
            // The pause lengths come from the active language's settings table, so an import or
            // settings edit changes them.
            var sets = Language == VT_LANGUAGE.ENG ? VCLogicEng.SetTbl : VCLogicJpn.SetTbl;
            switch (cmbIndex)
            {
                // First throws when the key is missing and int.Parse throws on non-numeric text.
                // cmbPause_SelectedIndexChanged catches and logs both.
                case 0: return int.Parse(sets.Where(x => x.KeyName == "PouseLong").Select(x => x.KeyValue).First());
                case 1: return int.Parse(sets.Where(x => x.KeyName == "PouseMiddle").Select(x => x.KeyValue).First());
                case 2: return int.Parse(sets.Where(x => x.KeyName == "PouseShort").Select(x => x.KeyValue).First());
                // Index 3 and any other value return 0, which the pause handler treats as delete.
                case 3: return 0; //削除
                default: return 0; //削除
            }
        }

        /// <summary>
        /// 話者選択の値を変更反映する
        /// </summary>
        private void ChangeWasha()
        {
            // No selection exists during DataSource binding, so nothing is applied.
            if (this.cmbWasha.SelectedIndex < 0)
            {
                return;
            }
            // Returns at once when nothing changed, so calling this at the start of each handler
            // costs little.
            if (this.Washa == (Washa)this.cmbWasha.SelectedValue)
            {
                return;
            }

            Washa = (Washa)this.cmbWasha.SelectedValue;
            // The editor's full-width input mode follows the Washa through
            // CCommonLogic.WideInputMode.
            this.tbhSpeechText.FullWidthInputMode = CCommonLogic.WideInputMode(this.Washa);
            Language = WashaToLanguage(this.Washa);
            // The sentence-list path follows the language: SentenceFileEng for English, otherwise
            // the Japanese constant.
            SentenceFile = Language == VT_LANGUAGE.ENG ? SentenceFileEng : CDefines.SentenceFile;

            // Accent editing is available only for Japanese, and SetControlActive keeps the same
            // rule.
            this.cmbAccent.Enabled = Language == VT_LANGUAGE.ENG ? false : true;
        }


        /// <summary>
        /// コントロール操作無効処理
        /// </summary>
        private void SetControlNonActive()
        {
            // Used during playback and settings import. Menu, channel lists, buttons, combos and
            // text editing all stop taking input.
            SoundMenu.Enabled = false;
            this.dgvChannel.Enabled = false;
            this.tabChannelList.Enabled = false;
            this.btnReadSentence.Enabled = false;
            this.btnReadTemplate.Enabled = false;
            this.btnSaveSentence.Enabled = false;
            this.btnChannelSave.Enabled = false;
            this.btnSetting.Enabled = false;
            this.btnDictionary.Enabled = false;
            this.btnSettingSave.Enabled = false;
            this.btnSettingRead.Enabled = false;
            this.cmbAccent.Enabled = false;
            this.cmbPause.Enabled = false;
            this.cmbWasha.Enabled = false;
            this.cmbChannel.Enabled = false;

            // Editing stops as well, so the text and tags cannot change under the running play or
            // import.
            this.tbhSpeechText.EditEnable = false;
        }

        /// <summary>
        /// コントロール操作有効処理
        /// </summary>
        private void SetControlActive()
        {
            // Undoes SetControlNonActive after playback stops or an import ends.
            SoundMenu.Enabled = true;
            this.dgvChannel.Enabled = true;
            this.tabChannelList.Enabled = true;
            this.btnReadSentence.Enabled = true;
            this.btnReadTemplate.Enabled = true;
            this.btnSaveSentence.Enabled = true;
            // 割付, 詳細設定 and 辞書 follow the play control, which is enabled only once the engines
            // have loaded, so they stay disabled after a failed load.
            this.btnChannelSave.Enabled = this.SoundPlayCmp.Enabled;
            this.btnSetting.Enabled = this.SoundPlayCmp.Enabled;
            this.btnDictionary.Enabled = this.SoundPlayCmp.Enabled;
            this.btnSettingSave.Enabled = true;
            this.btnSettingRead.Enabled = true;
            // The accent combo is restored only for Japanese, matching ChangeWasha.
            this.cmbAccent.Enabled = Language == VT_LANGUAGE.ENG ? false : true;
            this.cmbPause.Enabled = true;
            this.cmbWasha.Enabled = true;
            this.cmbChannel.Enabled = true;

            // Editing resumes once the controls are active again.
            this.tbhSpeechText.EditEnable = true;
        }
    }
}
