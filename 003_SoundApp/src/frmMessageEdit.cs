using System;
using System.Drawing;
using System.Windows.Forms;
using SoundApp.Control;
using TS_500PC.Base;

namespace SoundApp
{
    /// <summary>
    /// メッセージ編集のメイン画面。チャンネル一覧とメニューを表示し、メニューのボタンでその画面を開く。
    /// 終了コード: 次へ = APP_EXIT_CODE_RETURN(1)、戻る = APP_EXIT_CODE_NEXT(2)、閉じる = APP_EXIT_CODE_CLOSE(0)。
    /// </summary>
    public class frmMessageEdit : frmSoundBase
    {
        private Button btnReturn = new Button();

        public frmMessageEdit()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            btnReturn.Text = "戻る";
            btnReturn.Location = new Point(579, 612);
            btnReturn.Size = new Size(75, 23);
            btnReturn.Click += btnReturn_Click;
            Controls.Add(btnReturn);
            ResumeLayout(false);
        }

        /// <summary>戻る: 呼び出し元の受け渡しデータ作成画面へ戻る</summary>
        private void btnReturn_Click(object sender, EventArgs e)
        {
            Environment.ExitCode = ProgramBase.APP_EXIT_CODE_NEXT;
            Close();
        }

        /// <summary>
        /// メニューのボタンの画面を開く。その画面でメニューのボタンが押されて閉じたら、続けてその画面を開く。
        /// 次へ(Func_Exit)で終わったらアプリケーションを終える。
        /// </summary>
        protected override void OnSoundMenuSelected(CSoundMenu.SoundFunc func)
        {
            frmSoundBase frm;
            while ((frm = CreateSoundForm(func)) != null)
            {
                using (frm)
                {
                    frm.ShowDialog(this);
                    func = frm.NextFunc;
                }
            }

            // 各画面で書き込んだチャンネル一覧を読み直す
            ChLogic.MesTbl = ReadMessageTbl();
            ShowListView();

            if (func == CSoundMenu.SoundFunc.Func_Exit)
            {
                Environment.ExitCode = ProgramBase.APP_EXIT_CODE_RETURN;
                Close();
            }
        }

        /// <summary>メニューのボタンの画面(無ければ null)</summary>
        private static frmSoundBase CreateSoundForm(CSoundMenu.SoundFunc func)
        {
            switch (func)
            {
                case CSoundMenu.SoundFunc.Func_VoiceCreate:
                    return new frmVoiceCreate();
                case CSoundMenu.SoundFunc.Func_Record:
                    return new frmRecord();
                case CSoundMenu.SoundFunc.Func_SoundImport:
                    return new frmSoundImport();
                case CSoundMenu.SoundFunc.Func_Join:
                    return new frmJoin();
                case CSoundMenu.SoundFunc.Func_ChannelDelete:
                    return new frmChannelDelete();
                case CSoundMenu.SoundFunc.Func_Mixing:
                    return new frmMixing();
                default:
                    return null;
            }
        }
    }
}
