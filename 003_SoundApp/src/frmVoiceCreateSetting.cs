using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TS_500PC.Base;
using TS_500PC.Entities;
using TS_500PC.SoundLogic;

namespace SoundApp
{
    /// <summary>
    /// 音声合成の詳細設定(話速・音量・高さ・ポーズの長さ)。設定で SetTbl の値を書き換え、
    /// 開いた音声合成画面(Owner)の VoiceCreateSettingWrite で保存してエンジンに反映する。
    /// </summary>
    public class frmVoiceCreateSetting : Form
    {
        /// <summary>設定を書き換えたか</summary>
        public bool Updated { get; private set; }

        /// <summary>編集する設定(音声合成ロジックの SetTbl そのもの)</summary>
        public List<T_SETTING> SetTbl
        {
            set
            {
                _SetTbl = value;
                foreach (var item in Items)
                {
                    T_SETTING row = _SetTbl.First(x => x.KeyName == item.Key);
                    item.Value.Value = Math.Max(item.Value.Minimum, Math.Min(item.Value.Maximum, decimal.Parse(row.KeyValue)));
                }
            }
        }

        private List<T_SETTING> _SetTbl;

        /// <summary>設定のキー名と入力欄</summary>
        private readonly Dictionary<string, NumericUpDown> Items = new Dictionary<string, NumericUpDown>();

        public frmVoiceCreateSetting(CDefines.VT_LANGUAGE language)
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(260, 230);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = language == CDefines.VT_LANGUAGE.ENG ? "詳細設定(英語)" : "詳細設定(日本語)";

            AddItem("Speed", "話速", ProgramBase.MIN_INIT_SPEED, ProgramBase.MAX_INIT_SPEED);
            AddItem("Volume", "音量", ProgramBase.MIN_INIT_VOLUME, ProgramBase.MAX_INIT_VOLUME);
            AddItem("Pitch", "高さ", ProgramBase.MIN_INIT_PITCH, ProgramBase.MAX_INIT_PITCH);
            AddItem("PouseLong", "ポーズ 大(ms)", ProgramBase.MIN_INIT_POUSELONG, ProgramBase.MAX_INIT_POUSELONG);
            AddItem("PouseMiddle", "ポーズ 中(ms)", ProgramBase.MIN_INIT_POUSEMIDDLE, ProgramBase.MAX_INIT_POUSEMIDDLE);
            AddItem("PouseShort", "ポーズ 小(ms)", ProgramBase.MIN_INIT_POUSESHORT, ProgramBase.MAX_INIT_POUSESHORT);

            Button btnSave = new Button { Text = "設定", Location = new Point(80, 195), Size = new Size(75, 23) };
            btnSave.Click += btnSave_Click;
            Button btnClose = new Button { Text = "閉じる", Location = new Point(170, 195), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            Controls.Add(btnSave);
            Controls.Add(btnClose);
            CancelButton = btnClose;
            ResumeLayout(false);
        }

        private void AddItem(string keyName, string label, int min, int max)
        {
            int top = 16 + Items.Count * 28;
            NumericUpDown num = new NumericUpDown { Minimum = min, Maximum = max, Location = new Point(130, top), Size = new Size(110, 19) };
            Controls.Add(new Label { Text = label, AutoSize = true, Location = new Point(14, top + 3) });
            Controls.Add(num);
            Items.Add(keyName, num);
        }

        /// <summary>設定: 入力値を設定テーブルに入れ、音声合成画面に保存させる</summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            foreach (var item in Items)
            {
                _SetTbl.First(x => x.KeyName == item.Key).KeyValue = ((int)item.Value.Value).ToString();
            }
            (Owner as frmVoiceCreate)?.VoiceCreateSettingWrite();
            Updated = true;
            Close();
        }
    }
}
