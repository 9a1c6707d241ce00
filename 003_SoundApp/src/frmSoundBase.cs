using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SoundApp.Control;
using TS_500PC.Base;
using TS_500PC.Database;
using TS_500PC.Entities;
using TS_500PC.Logic;
using TS_500PC.SoundLogic;

namespace SoundApp
{
    /// <summary>
    /// 音声画面の基底クラス。上部のメニュー(SoundMenu)、左のチャンネル一覧、次へボタン(btnSend)を持つ。
    /// チャンネル一覧は動作モードのチャンネルを t_Message から読む。B仕様は 通常案内/防災案内 のタブ、
    /// それ以外は一つの一覧(dgvChannel)。メニューのボタンか次へが押されると NextFunc に入れて閉じる。
    /// </summary>
    public class frmSoundBase : Form
    {
        private const int COLUMN_NAME = 2;

        protected CSoundMenu SoundMenu = new CSoundMenu();
        protected DataGridView dgvChannel = new ChannelGrid();
        protected TabControl tabChannelList = new TabControl();
        protected DataGridView dgvChannelTab1 = new ChannelGrid();
        protected DataGridView dgvChannelTab2 = new ChannelGrid();
        protected Button btnSend = new Button();

        /// <summary>チャンネル一覧(ChLogic.MesTbl は 1つ目のタブ、2つ目のタブの順)</summary>
        protected CChannelLogic ChLogic = new CChannelLogic();
        /// <summary>タブの一覧を使うか</summary>
        protected bool _ChannelListTabVisible;
        /// <summary>1つ目のタブのチャンネル数</summary>
        private int _Tab1Count;
        /// <summary>一覧の作り直し中(名称変更として扱わない)</summary>
        private bool _Showing;

        /// <summary>閉じた後に開く画面(メニューで押されたボタン、次へは Func_Exit)</summary>
        public CSoundMenu.SoundFunc NextFunc { get; private set; }

        public frmSoundBase()
        {
            // 動作モード(t_Setting Base/Mode)
            CSettingLogic setting = new CSettingLogic();
            if (!setting.ReadInitSelect(ref ProgramBase._stInitSelect))
            {
                ProgramBase.WriteTextLog(LogType.ERROR, ProgramBase.LOG_CODE_WARNING, 0, "設定の読み込みに失敗しました。" + setting.ErrorMessage);
            }
            Mode = ProgramBase._stInitSelect.ActMode;
            _ChannelListTabVisible = Mode == ActionMode.TS500B_Basic || Mode == ActionMode.TS500B_Select;

            SuspendLayout();
            Text = ProgramBase.APP_MESSAGE_EDIT_NAME;
            ClientSize = new Size(770, 649);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;

            SoundMenu.Location = new Point(0, 0);
            SoundMenu.VoiceCreateClick += (s, e) => OnSoundMenuSelected(CSoundMenu.SoundFunc.Func_VoiceCreate);
            SoundMenu.RecordClick += (s, e) => OnSoundMenuSelected(CSoundMenu.SoundFunc.Func_Record);
            SoundMenu.SoundImportClick += (s, e) => OnSoundMenuSelected(CSoundMenu.SoundFunc.Func_SoundImport);
            SoundMenu.JoinClick += (s, e) => OnSoundMenuSelected(CSoundMenu.SoundFunc.Func_Join);
            SoundMenu.MixingClick += (s, e) => OnSoundMenuSelected(CSoundMenu.SoundFunc.Func_Mixing);
            SoundMenu.LevelControlClick += (s, e) => OnSoundMenuSelected(CSoundMenu.SoundFunc.Func_LevelControl);
            SoundMenu.ChannelDeleteClick += (s, e) => OnSoundMenuSelected(CSoundMenu.SoundFunc.Func_ChannelDelete);

            Rectangle list = new Rectangle(10, 55, 375, 555);
            dgvChannel.Bounds = list;
            tabChannelList.Bounds = list;
            tabChannelList.TabPages.Add(CDefines.ChannelTabTitle1);
            tabChannelList.TabPages.Add(CDefines.ChannelTabTitle2);
            tabChannelList.TabPages[0].Controls.Add(dgvChannelTab1);
            tabChannelList.TabPages[1].Controls.Add(dgvChannelTab2);
            foreach (DataGridView dgv in new[] { dgvChannel, dgvChannelTab1, dgvChannelTab2 })
            {
                InitGrid(dgv);
            }
            dgvChannel.Visible = !_ChannelListTabVisible;
            tabChannelList.Visible = _ChannelListTabVisible;

            btnSend.Text = "次へ";
            btnSend.Location = new Point(660, 612);
            btnSend.Size = new Size(75, 23);
            btnSend.Click += (s, e) => OnSoundMenuSelected(CSoundMenu.SoundFunc.Func_Exit);

            Controls.Add(SoundMenu);
            Controls.Add(dgvChannel);
            Controls.Add(tabChannelList);
            Controls.Add(btnSend);
            ResumeLayout(false);

            ChLogic.MesTbl = ReadMessageTbl();
            ShowListView();
        }

        /// <summary>
        /// チャンネル一覧。選択行も現在行も無い(チャンネルが無い)ときは画面の SelectionChanged を呼ばない
        /// (Mono は一覧を表示するときに選択を消す)。
        /// </summary>
        private class ChannelGrid : DataGridView
        {
            protected override void OnSelectionChanged(EventArgs e)
            {
                if (SelectedRows.Count > 0 || CurrentRow != null)
                {
                    base.OnSelectionChanged(e);
                }
            }
        }

        /// <summary>動作モード</summary>
        protected ActionMode Mode { get; private set; }

        /// <summary>割り付ける音声の録音形式</summary>
        protected CWaveHeader.FormatFlag Format { get; set; }

        /// <summary>タブの一覧を使うか</summary>
        protected bool ChannelListTabVisible
        {
            get { return _ChannelListTabVisible; }
        }

        /// <summary>選択中のチャンネル番号(選択が無ければ -1)</summary>
        protected int SelectedChannelId
        {
            get
            {
                int index = GetSelectedIndex();
                return index < 0 ? -1 : ChLogic.MesTbl[GetChannelIndex(index)].MessageChannelId;
            }
        }

        /// <summary>メニューのボタンか次へが押された。押されたものを NextFunc に入れて閉じる。</summary>
        protected virtual void OnSoundMenuSelected(CSoundMenu.SoundFunc func)
        {
            NextFunc = func;
            Close();
        }

        /// <summary>
        /// 動作モードのチャンネルの MessageId(タブの一覧では 1つ目のタブの分を tab1Count に返す)。
        /// ノーマル: メッセージ 1～99 と挨拶(外部音源モードは外部音源も)、F仕様: 情報メッセージ 1～30・固定案内・終了案内、
        /// B仕様: 通常案内 1～10 | 防災案内 201～220・緊急案内・防災案内なし・選択案内・選択アラーム・操作案内。
        /// </summary>
        private static List<int> GetMessageIds(ActionMode mode, out int tab1Count)
        {
            List<int> ids = new List<int>();
            switch (mode)
            {
                case ActionMode.TS500F_Basic:
                case ActionMode.TS500F_Select:
                    ids.AddRange(Enumerable.Range(CDefines.InfoMessageStartId, CDefines.InfoMessageChannelNum));
                    ids.Add(CDefines.MessageId_F);
                    ids.Add(CDefines.EndMessageId);
                    break;
                case ActionMode.TS500B_Basic:
                case ActionMode.TS500B_Select:
                    ids.AddRange(Enumerable.Range(CDefines.MessageStartId_B, CDefines.MessageChannelNum_B));
                    tab1Count = ids.Count;
                    ids.AddRange(Enumerable.Range(CDefines.BosaiMessageStartId, CDefines.BosaiMessageChannelNum));
                    ids.Add(CDefines.EmerMessageId);
                    ids.AddRange(Enumerable.Range(CDefines.NonMessageId, CDefines.OperateMessageId - CDefines.NonMessageId + 1));
                    return ids;
                default:
                    ids.AddRange(Enumerable.Range(CDefines.MessageStartId, CDefines.MessageChannelNum));
                    ids.Add(CDefines.GreetMessageId);
                    if (mode == ActionMode.TS500_ExtSound)
                    {
                        ids.Add(CDefines.ExternalSoundId);
                    }
                    break;
            }
            tab1Count = ids.Count;
            return ids;
        }

        /// <summary>t_Message から動作モードのチャンネルを読む</summary>
        protected List<T_MESSAGE> ReadMessageTbl()
        {
            List<T_MESSAGE> all = new List<T_MESSAGE>();
            CDbTable_Message db = new CDbTable_Message();
            if (!db.ReadMessageTbl(ref all))
            {
                ProgramBase.WriteTextLog(LogType.ERROR, ProgramBase.LOG_CODE_WARNING, 0, "メッセージの読み込みに失敗しました。" + db.ErrorMessage);
            }
            List<int> ids = GetMessageIds(Mode, out _Tab1Count);
            return ids.Select(id => all.FirstOrDefault(x => x.MessageId == id)).Where(x => x != null).ToList();
        }

        private void InitGrid(DataGridView dgv)
        {
            dgv.Dock = dgv == dgvChannel ? DockStyle.None : DockStyle.Fill;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.RowHeadersVisible = false;
            dgv.MultiSelect = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.Columns.Add("colChannel", "CH");
            dgv.Columns.Add("colObnovik", "合成");
            dgv.Columns.Add("colName", "名称");
            dgv.Columns.Add("colTime", "時間");
            dgv.Columns[0].Width = 50;
            dgv.Columns[1].Width = 50;
            dgv.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgv.Columns[3].Width = 70;
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                col.ReadOnly = col.Index != COLUMN_NAME;
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            ((DataGridViewTextBoxColumn)dgv.Columns[COLUMN_NAME]).MaxInputLength = CDefines.MessageNameLength;
            dgv.CellValueChanged += dgvChannel_CellValueChanged;
        }

        /// <summary>一覧で名称を変えたらチャンネル一覧と DB に書く</summary>
        private void dgvChannel_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_Showing || e.ColumnIndex != COLUMN_NAME || e.RowIndex < 0)
            {
                return;
            }
            DataGridView dgv = (DataGridView)sender;
            int index = dgv == dgvChannelTab2 ? e.RowIndex + _Tab1Count : e.RowIndex;
            ChLogic.UpdateChannelList(ChLogic.MesTbl[index].MessageChannelId, Convert.ToString(dgv.Rows[e.RowIndex].Cells[COLUMN_NAME].Value));
            UpdateMessageTbl();
        }

        /// <summary>チャンネル一覧を表示する(選択行はそのまま)</summary>
        protected void ShowListView()
        {
            _Showing = true;
            try
            {
                ShowGrid(dgvChannel, ChLogic.MesTbl);
                ShowGrid(dgvChannelTab1, ChLogic.MesTbl.Take(_Tab1Count).ToList());
                ShowGrid(dgvChannelTab2, ChLogic.MesTbl.Skip(_Tab1Count).ToList());
            }
            finally
            {
                _Showing = false;
            }
        }

        private void ShowGrid(DataGridView dgv, List<T_MESSAGE> list)
        {
            int[] selected = dgv.SelectedRows.Cast<DataGridViewRow>().Select(x => x.Index).ToArray();
            dgv.Rows.Clear();
            foreach (T_MESSAGE mes in list)
            {
                // 値は行を一覧に入れる前に入れる(Mono の Rows.Add(値) は各セルで CellValueChanged を起こす)
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(dgv, mes.MessageChannelId,
                    mes.ObnovikFlag == 1 ? CDefines.StrObnovikFlagTrue : CDefines.StrObnovikFlagFalse,
                    mes.MessageChannelName, GetTimeText(mes));
                row.DefaultCellStyle.BackColor = Color.FromArgb(255, Color.FromArgb(mes.ViewColor));
                dgv.Rows.Add(row);
            }
            if (selected.Length > 0 && selected.Max() < dgv.Rows.Count)
            {
                dgv.ClearSelection();
                dgv.CurrentCell = dgv.Rows[selected[0]].Cells[0];
                foreach (int index in selected)
                {
                    dgv.Rows[index].Selected = true;
                }
            }
        }

        /// <summary>音声の長さ(分:秒)。音声が無ければ空。</summary>
        private static string GetTimeText(T_MESSAGE mes)
        {
            CWaveHeader.FormatFlag flag = (CWaveHeader.FormatFlag)mes.Format;
            int bytesPerSec = (int)CWaveHeader.FormatFlagToFs(flag) * (int)CWaveHeader.FormatFlagToBPS(flag) / 8;
            if (mes.ExistFlag != 1 || bytesPerSec == 0)
            {
                return string.Empty;
            }
            return TimeSpan.FromSeconds(mes.RecordLength / bytesPerSec).ToString(@"mm\:ss");
        }

        /// <summary>チャンネル一覧を DB(t_Message)に書き込む</summary>
        protected void UpdateMessageTbl()
        {
            CDbTable_Message db = new CDbTable_Message();
            if (!db.WriteMessageTbl(ChLogic.MesTbl))
            {
                ProgramBase.WriteTextLog(LogType.ERROR, ProgramBase.LOG_CODE_WARNING, 0, "メッセージの書き込みに失敗しました。" + db.ErrorMessage);
            }
        }

        /// <summary>表示中の一覧</summary>
        protected DataGridView GetSelectedDataGridView()
        {
            if (!_ChannelListTabVisible)
            {
                return dgvChannel;
            }
            return tabChannelList.SelectedIndex == 1 ? dgvChannelTab2 : dgvChannelTab1;
        }

        /// <summary>表示中の一覧の行番号を ChLogic.MesTbl の番号にする</summary>
        protected int GetChannelIndex(int rowIndex)
        {
            return GetSelectedDataGridView() == dgvChannelTab2 ? rowIndex + _Tab1Count : rowIndex;
        }

        /// <summary>表示中の一覧で選択している行(コンボボックスの番号と同じ。選択が無ければ -1)</summary>
        protected int GetSelectedIndex()
        {
            DataGridView dgv = GetSelectedDataGridView();
            if (dgv.SelectedRows.Count > 0)
            {
                return dgv.SelectedRows[0].Index;
            }
            return dgv.CurrentRow == null ? -1 : dgv.CurrentRow.Index;
        }

        /// <summary>表示中の一覧の行を選択する</summary>
        protected void ShowChannelSelect(int index)
        {
            DataGridView dgv = GetSelectedDataGridView();
            if (index < 0 || index >= dgv.Rows.Count)
            {
                return;
            }
            dgv.CurrentCell = dgv.Rows[index].Cells[0];
            dgv.Rows[index].Selected = true;
        }

        /// <summary>表示中の一覧のチャンネルをコンボボックスに入れる</summary>
        protected void ShowChannelCmb(ComboBox cmb)
        {
            cmb.Items.Clear();
            foreach (DataGridViewRow row in GetSelectedDataGridView().Rows)
            {
                cmb.Items.Add(GetChannelText(ChLogic.MesTbl[GetChannelIndex(row.Index)]));
            }
        }

        /// <summary>選択中のチャンネルをラベルに出す</summary>
        protected void ShowChannelLabel(Label label)
        {
            int index = GetSelectedIndex();
            label.Text = index < 0 ? string.Empty : GetChannelText(ChLogic.MesTbl[GetChannelIndex(index)]);
        }

        private static string GetChannelText(T_MESSAGE mes)
        {
            return string.Format("{0}:{1}", mes.MessageChannelId, mes.MessageChannelName);
        }

        /// <summary>選択中のチャンネルに音声があれば上書きしてよいか聞く(無ければ Yes)</summary>
        protected DialogResult ShowDialogChannelOverwrite()
        {
            if (ChLogic.GetExistFlag(SelectedChannelId) != 1)
            {
                return DialogResult.Yes;
            }
            return MessageBox.Show("選択したチャンネルには音声が割り付けられています。\n上書きしますか？", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
