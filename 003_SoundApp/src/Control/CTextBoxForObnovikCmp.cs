/*
 * Provides a WinForms user control that edits one speech text as a stack of fixed-width rows, each
 * row being a PictureBox strip for tag marks above a single-line TextBox, with one row set for
 * half-width input and one for full-width input. _SpeechText is the master copy of the text and
 * holds line breaks as "\r\n". SetViewText wraps it into the row TextBoxes and records per-row
 * counts in CharNumInLine and HasLineEnd, which GetCharNum, CursorIndex and SelectionLength use to
 * convert between row/column positions and flat text offsets. Key, mouse and context-menu handlers
 * edit _SpeechText directly, redraw with SetViewText, place the caret with SetCursor and then
 * SetUndrag, and raise input, copy or paste events that carry offsets and counts. DrawTagPicture
 * paints accent underlines and pause marks from a tag list onto the strips.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SoundApp.Properties;
using SoundApp.SoundLogic;
using TS_500PC.SoundLogic;

namespace SoundApp.Control
{
    /// <summary>
    /// Any path that changes _SpeechText has to call SetViewText afterwards, because CharNumInLine
    /// and HasLineEnd are refreshed only there and every offset calculation reads them. The caret
    /// is held in SelectLine/Select and the other end of a drag in DragLine/DragSelect; the
    /// selection is empty when both pairs are equal.
    /// </summary>
    public class CTextBoxForObnovikCmp:UserControl
    {
        
        #region I　Declare
        /// <summary>
        /// Also the starting width of the shared pen in DrawTagPicture; an accent tag whose Value
        /// is not 3, 4, 7 or 8 draws with whatever colour and width the pen last had, which is
        /// black at this width if no earlier accent tag changed it.
        /// </summary>
        public const int DEFAULT_PEN_SIZE = 3;      // ドラッグ・ポーズ時に表示するペンの太さ
        /// <summary>
        /// Serves both as the CharOffset reported after Enter and as the two characters a break
        /// adds to CharNumInLine in SetViewText, so a row showing "abc" followed by a break counts
        /// 5.
        /// </summary>
        private const int ENTER_INPUT_CHAR_OFFSET = 2;      // 改行コード「\r\n」の２文字
        /// <summary>
        /// CharOffset reported for every edit other than Enter: typing, Back, Delete, cut, delete
        /// from the menu and paste.
        /// </summary>
        private const int DEFAULT_INPUT_CHAR_OFFSET = 0;      // デフォルト入力
        /// <summary>
        /// Row count for full-width mode, set through LineNum by FullWidthInputMode and passed by
        /// CharSize and CharNumByLine to CreateItem as the number of wide rows to build.
        /// </summary>
        private const int LINE_MAX_WIDE = 100;      // 最大行数（全角）
        /// <summary>
        /// Row count for half-width mode; the constructor starts in this mode, and the narrow row
        /// set holds this many TextBoxes.
        /// </summary>
        private const int LINE_MAX_NARROW = 50;      // 最大行数(半角)


        //テキスト入力イベント引数
        private TextInputEventArgs SpeechTextInputEventArgs;

        //テキストコピーイベント引数
        private TextCopyEventArgs SpeechTextCopyEventArgs;

        //テキスト貼付けイベント引数
        private TextPasteEventArgs SpeechTextPasteEventArgs;

        //各行のピクチャーボックスリスト
        private List<PictureBox> PictureBoxList;

        //各行のテキストリスト
        private List<TextBox> TextBoxList;

        //右クリック位置記録
        public int RightClickCharIndex = 0;
        #endregion

        #region II Param property

        #region  発音文章
        //発音文章格納用
        private string _SpeechText;
        #endregion

        //際コート用発音文章保管
        private string CopySpeechText;

        //前回の発音文章
        private string PreSpeechText;
        #region  スピーチ選択時現在行
        //スピーチ選択時現在行
        private int SelectLine = 0;
        #endregion

        #region  現在行カーソル位置
        //現在行カーソル位置
        private int Select = 0;
        #endregion

        #region  ドラッグ終点行
        //ドラッグ終点行
        private int DragLine = 0;
        #endregion

        #region ドラッグ終点行カーソル位置
        //ドラッグ終点行カーソル位置
        private int DragSelect = 0;
        #endregion
        #region  ドラッグ中状態
        //ドラッグ中状態
        private bool _Dragging = false;
        #endregion

        //ドラッグ及びスピーチ文章変更時にマウスを押された対象
        private object MouseDownSender;
        #region  文字入力モード
        //文字入力モード格納用enum入力モード初期化
        private bool _FullWidthInputMode = false;
        #endregion
        #region  表示行数
        //表示行数初期化
        private int _LineNum = 0;
        #endregion
        #region  文字サイズ
        //文字サイズ初期化
        private int _CharSize = 0;
        #endregion
        #region  文字サイズpt
        //文字サイズpt初期化
        private float _CharSizePt = 0;
        #endregion
        #region  1行の文字数
        //１行の文字数初期化
        private int _CharNumByLine = 0;
        #endregion

        // 各行の文字数
        private int[] CharNumInLine;
        // 改行を持つか
        private bool[] HasLineEnd;
        #region  文章編集許可状態フラグ
        //文章編集許可フラグ
        private bool _EditEnable = false;
        #endregion    




        // 以下のパネルボックスでスイッチ
        private List<PictureBox> pctList_n = new List<PictureBox>();    // 狭小用ピクチャーボックス 
        /// <summary>
        /// Both strip lists are rebuilt by CreateItem whenever CharSize or CharNumByLine changes;
        /// SetTextBox points PictureBoxList at one of them depending on FullWidthInputMode, and the
        /// other stays built but off screen.
        /// </summary>
        private List<PictureBox> pctList_w = new List<PictureBox>();    // 全角用ピクチャーボックス

        // 以下のテキストボックスでスイッチ
        private List<TextBox> txtList_n = new List<TextBox>();          // 狭小用テキストボックスリスト
        /// <summary>
        /// Each TextBox list has one entry per row, while the matching strip list has one more,
        /// because CreateItem adds a strip below the last row.
        /// </summary>
        private List<TextBox> txtList_w = new List<TextBox>();          // 全角用テキストボックスリスト

        // 以下のパネルボックスでスイッチ
        private Panel pnl_n = new Panel();              // nar… 狭小パネルボックスリスト
        /// <summary>
        /// SetTextBox swaps which of these two panels is in Controls and assigns it to pnlMainArea,
        /// so after the first swap pnlMainArea names the panel on screen.
        /// </summary>
        private Panel pnl_w = new Panel();              // wid… 全角パネルボックスリスト

        // メッセージタグのペンカラー定義
        private Color AccentColor = Color.FromArgb(230, 0, 18);
        private Color PhonemeColor = Color.Blue;
        private Color PitchColor = Color.Orange;
        private Color SayasColor = Color.Green;
        private Color SpeedColor = Color.Yellow;
        private Color SubColor = Color.Pink;
        private Color VolumeColor = Color.Violet;
        private Color PauseColor = Color.SkyBlue;

        #endregion

        #region XIII　Event Method
        /// <summary>
        /// Listeners receive the shared SpeechTextInputEventArgs field, not the EventArgs passed to
        /// OnSpeechTextInput; every caller sets CharOffset on that field just before raising.
        /// </summary>
        public event EventHandler<TextInputEventArgs> SpeechTextInputEH;
        [Description("発音文章が入力された際に発生するイベント"), Browsable(true)]
        protected virtual void OnSpeechTextInput(EventArgs e)
        {
            // Copying the delegate to a local before the null test means a handler removed between
            // the test and the call cannot cause a null invocation.
            EventHandler<TextInputEventArgs> speechTextInput = SpeechTextInputEH;

            if (speechTextInput != null)
            {
                speechTextInput(this, SpeechTextInputEventArgs);
            }
        }

        /// <summary>
        /// As with input, the handler gets the shared SpeechTextCopyEventArgs field, which
        /// SpeechTextCut or SpeechTextCopy fills with StartIndex and CopyCharNum before raising.
        /// </summary>
        public event EventHandler<TextCopyEventArgs> SpeechTextCopyEH;
        [Description("発音文章がコピー、切り取りされた際に発生するイベント"), Browsable(true)]
        protected virtual void OnSpeechTextCopy(EventArgs e)
        {
            EventHandler<TextCopyEventArgs> speechTextCopy = SpeechTextCopyEH;

            if (speechTextCopy != null)
            {
                speechTextCopy(this, SpeechTextCopyEventArgs);
            }
        }
        /// <summary>
        /// Raised only by SpeechTextPaste, and only when the clipboard text equals the text this
        /// control last cut or copied; InsertIndex and InsertCharNum are set on the shared field
        /// first.
        /// </summary>
        public event EventHandler<TextPasteEventArgs> SpeechTextPasteEH;
        [Description("発音文章が貼付された際に発生するイベント"), Browsable(true)]
        protected virtual void OnSpeechTextPaste(EventArgs e)
        {
            EventHandler<TextPasteEventArgs> speechTextPaste = SpeechTextPasteEH;

            if (speechTextPaste != null)
            {
                speechTextPaste(this, SpeechTextPasteEventArgs);
            }
        }

        /// <summary>
        /// Raised from picSpeech_MouseDown on a right click while editing is enabled, after
        /// RightClickCharIndex has been updated, so handlers read the click position from that
        /// field.
        /// </summary>
        public event EventHandler<EventArgs> SpeechPictureRightClick;
        [Description("ピクチャーボックスを右クリックした際に発生するイベント"), Browsable(true)]
        protected virtual void OnSpeechPictureRightClick(EventArgs e)
        {
            EventHandler<EventArgs> speechPictureRightClick = SpeechPictureRightClick;

            if (speechPictureRightClick != null)
            {
                speechPictureRightClick(this, e);
            }
        }

        /// <summary>
        /// Raised on every mouse move that extends a drag, over a row TextBox or a tag strip, after
        /// SetSentenceDrag has updated the highlighted range.
        /// </summary>
        public event EventHandler<EventArgs> SelectionChangedSpeechText;
        [Description("文章が選択（ドラッグ）された際に発生するイベント"), Browsable(true)]
        protected virtual void OnSelectionChangedSpeechText(EventArgs e)
        {
            EventHandler<EventArgs> selectionChanged = SelectionChangedSpeechText;

            if (selectionChanged != null)
            {
                selectionChanged(this, e);
            }
        }
        #endregion



        #region III Create

        /// <summary>
        /// InitializeComponent builds the designer panel and the context menu. The LineNum
        /// assignment below then allocates CharNumInLine and HasLineEnd and runs SetTextBox, which
        /// sets _SpeechText to "" and swaps the designer panel for pnl_n. No rows exist yet,
        /// because CreateItem builds them only once CharSize and CharNumByLine are both nonzero.
        /// </summary>
        public CTextBoxForObnovikCmp()
        {
            InitializeComponent();

            pnlMainArea.Width = this.Width - pnlMainArea.Margin.Right - pnlMainArea.Margin.Left;
            pnlMainArea.Height = this.Height - pnlMainArea.Margin.Top - pnlMainArea.Margin.Bottom;

            SpeechTextInputEventArgs = new TextInputEventArgs();
            SpeechTextCopyEventArgs = new TextCopyEventArgs();
            SpeechTextPasteEventArgs = new TextPasteEventArgs();
            // CopySpeechText and PreKeyInputText start empty rather than null, because
            // SpeechTextPaste calls Equals on the first and SpeechTextInput compares against the
            // second.
            CopySpeechText = "";
            PreKeyInputText = "";

            LineNum = LINE_MAX_NARROW;

            // Both row panels get the same frame and the same MouseDown handler as the designer
            // panel, so a click on empty panel space behaves the same in either mode.
            pnl_n.AutoScroll = true;
            pnl_n.BorderStyle = BorderStyle.Fixed3D;
            pnl_n.Location = new System.Drawing.Point(1, 1);
            pnl_n.Margin = new Padding(1);
            pnl_n.Name = "pnlMainArea_n";
            pnl_n.Size = new System.Drawing.Size(444, 154);
            pnl_n.TabIndex = 0;
            pnl_n.MouseDown += new MouseEventHandler(pnlMainArea_MouseDown);
            pnl_n.Width = pnlMainArea.Width;
            pnl_n.Height = pnlMainArea.Height;

            pnl_w.AutoScroll = true;
            pnl_w.BorderStyle = BorderStyle.Fixed3D;
            pnl_w.Location = new System.Drawing.Point(1, 1);
            pnl_w.Margin = new Padding(1);
            pnl_w.Name = "pnlMainArea_w";
            pnl_w.Size = new System.Drawing.Size(444, 154);
            pnl_w.TabIndex = 0;
            pnl_w.Width = pnlMainArea.Width;
            pnl_w.Height = pnlMainArea.Height;
            pnl_w.MouseDown += new MouseEventHandler(pnlMainArea_MouseDown);
        }

        #endregion


        #region IX Event processing


        /// <summary>
        /// 発音文章（文章編集エリア）が新規に入力された際に発生する
        /// </summary>
        /// <param name="sender">一覧項目のテキストボックス（半角）</param>
        /// <param name="e">発音文章入力イベント引数</param>
        /// <remarks></remarks>
        private void textSpeech_TextChanged(object sender, EventArgs e)
        {
            // Handles text the user puts straight into a row TextBox. Back, Delete, Enter and the
            // paste keys are suppressed in the key handlers, so this path deals with characters
            // the TextBox inserted itself. The row's new text is validated for the current mode.
            // Any drag selection is first removed from the row boxes and from _SpeechText, and
            // SpeechTextInput then folds the row back into _SpeechText. Rejected text is undone by
            // redrawing every row from the unchanged _SpeechText.
            try
            {
                //一覧項目のテキストボックス（半角）が変更された時
                if (((TextBox)sender).Modified)
                {
                    //テキストボックスの内容が英数半角記号文字の文字列の場合
                    if ((this._FullWidthInputMode == true) ? CCommonLogic.IsFullChar(((TextBox)sender).Text.Replace("\r\n", "")) : CCommonLogic.IsEnglishChar(((TextBox)sender).Text.Replace("\r\n", "")))
                    {
                        //選択時（ドラッグ時）
                        if (SelectionLength > 0)
                        {
                            // 2ライン以上のドラッグの対策
                            // テキストボックスの更新
                            int DragEndLine = GetDragEndLine();
                            // When typing over a selection, the focused row has already replaced
                            // its own selected part with the new character, so only the other rows
                            // still hold a selection to cut. Every row except the end row loses
                            // its break flag, because the breaks inside the range are gone.
                            for (int line = GetDragTopLine(); line <= DragEndLine; line++)
                            {
                                if (TextBoxList[line].SelectionLength != 0)
                                {
                                    TextBoxList[line].Text = TextBoxList[line].Text.Remove(TextBoxList[line].SelectionStart, TextBoxList[line].SelectionLength);
                                }
                                if (line != DragEndLine)
                                {
                                    HasLineEnd[line] = false;
                                }
                            }

                            //発音文章格納プロパティの更新
                            _SpeechText = _SpeechText.Remove(CursorIndex, SelectionLength);

                            //文章を入力した際のイベント
                            SpeechTextInputEventArgs.CharOffset = DEFAULT_INPUT_CHAR_OFFSET;
                            // The deletion is reported on its own before SpeechTextInput reports
                            // the insertion, so listeners get two input events for one keystroke
                            // over a selection.
                            OnSpeechTextInput(new EventArgs());

                            // The caret moves to the selection start, but DragLine is left alone,
                            // so MakeSpeechText still reads the same sorted top row and column
                            // when it rebuilds the text.
                            SetCursor(GetDragTopLine(), GetDragTopIndex());
                        }
                        //文章が列単位で入力された際のメソッド
                        SpeechTextInput(((TextBox)sender).Text, Convert.ToInt32(((TextBox)sender).Name.Remove(0, 10)));
                    }
                    //全角文字が混入した際
                    else
                    {
                        // カーソル位置を記憶
                        int nSelectionStart = ((TextBox)sender).SelectionStart;

                        // 行番号を取得
                        int nLineCnt = Convert.ToInt32(((TextBox)sender).Name.Remove(0, 10));

                        // 文字一覧の状態を戻す
                        SetViewText();

                        //カーソル位置決めと、入力前の状態に戻す
                        SetCursor(nLineCnt, nSelectionStart - 1);
                        // The redraw just before this discards the rejected text from the row, the
                        // caret steps back one column to where it stood before the keystroke, and
                        // this call collapses any drag onto that caret.
                        SetUndrag();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 一覧項目のテキストボックス（半角）をクリックした際に発生する
        /// 一覧項目のテキストボックス（全角）をクリックした際に発生する
        /// </summary>
        /// <param name="sender">一覧項目のテキストボックス（半角）</param>
        /// <param name="e">マウスイベント引数</param>
        /// <remarks></remarks>
        /// <para>Handles TextBoxNarrowList multiple items.MouseDown, TextBoxWideList multiple items.MouseDown</para>
        private void textSpeech_MouseDown(object sender, MouseEventArgs  e)
        {

            // A left press on a row starts a new drag: the caret is taken from the TextBox's own
            // caret, the drag state collapses onto it, and MouseDownSender records the row so
            // textSpeech_MouseMove can release that row's mouse capture once the pointer moves. A
            // right press only releases capture.
            try
            {
                //左クリックの際
                if (e.Button == MouseButtons.Left)
                {
                    //クリックされたテキストボックスのインデックスを取得
                    int line = Convert.ToInt32(((TextBox)sender).Name.Remove(0, 10));
                    SetCursor(line, ((TextBox)sender).SelectionStart);
                    SetUndrag();

                    //ドラッグ中を示す
                    _Dragging = true;

                    //マウスを押された対象の格納
                    MouseDownSender = sender;

                    //全てのテキストボックスの選択状態を解除後に現在行を再選択
                    foreach (TextBox tmp in TextBoxList)
                    {
                        // The highlight on every row is cleared before the caret row gets its
                        // caret back, because selections from an earlier drag stay visible on
                        // other rows (CreateItem sets HideSelection to false).
                        tmp.SelectionStart = 0;
                        tmp.SelectionLength = 0;
                    }
                    TextBoxList[SelectLine].SelectionStart = Select;
                }
                //右クリックの際
                else if (e.Button == MouseButtons.Right)
                {
                    ((TextBox)sender).Capture = false;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 発音文章表示エリアをクリックした際に発生する
        /// </summary>
        /// <param name="sender">文章編集パネルボックス</param>
        /// <param name="m">マウスイベント引数</param>
        /// <remarks>Handles PanelNarrowMainArea.MouseDown, PanelWideMainArea.MouseDown</remarks>
        private void pnlMainArea_MouseDown(object sender, MouseEventArgs e)
        {
            // A click on empty panel space puts the caret at the end of the text. GetLastLine
            // returns the last row holding text even when the text ends with a break, so the row
            // after it is used when HasLineEnd is set: "abc\r\n" gives row 0 from GetLastLine and
            // the caret goes to row 1, column 0.
            try
            {
                int lastLine = GetLastLine();

                if (HasLineEnd[lastLine])
                {
                    lastLine++;
                }

                //一覧の最終行の行末を選択
                SetCursor(lastLine, TextBoxList[lastLine].TextLength);
                SetUndrag();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 一覧項目のテキストボックス（半角）上でマウスが移動した際に発生する
        /// 一覧項目のテキストボックス（全角）上でマウスが移動した際に発生する
        /// </summary>
        /// <param name="sender">一覧項目のテキストボックス（半角）</param>
        /// <param name="e">マウスイベント引数</param>
        /// <remarks></remarks>
        /// <para>Handles TextBoxNarrowList multiple items.MouseMove, TextBoxWideList multiple items.MouseMove</para>
        private void textSpeech_MouseMove(object sender, MouseEventArgs  e)
        {
            // While a left-button drag is active, the row under the pointer becomes the drag end.
            // Releasing capture on the row where the drag began lets later move events reach
            // whichever row is under the pointer.
            try
            {
                //ドラッグ中かつ左ボタンが押されていた場合
                if (_Dragging && e.Button == MouseButtons.Left)
                {
                    ((TextBox)MouseDownSender).Capture = false;

                    //ドラッグ終了行を保管
                    DragLine = Convert.ToInt32(((TextBox)sender).Name.Remove(0, 10));

                    //ドラッグ終了行のカーソル位置を計算
                    DragSelect = (e.X + CalcCharWide() / 3) / CalcCharWide();

                    //範囲外補正
                    if (DragSelect > TextBoxList[DragLine].Text.Length)
                    {
                        // The column from the pointer, (x + w/3) / w with w from CalcCharWide,
                        // puts the caret after a character once the pointer is in that character's
                        // last third; with w = 12, x from 0 to 7 gives column 0 and x from 8 to 19
                        // gives column 1. A point right of the text is clamped to its length.
                        DragSelect = TextBoxList[DragLine].Text.Length;
                    }

                    //選択行をスクロールして表示
                    if (DragLine != 0)
                    {
                        // The previous row's strip and, when it holds text and is not the last
                        // row, the next row's TextBox are scrolled into view, so the panel follows
                        // the pointer with a row of context on each side.
                        pnlMainArea.ScrollControlIntoView(PictureBoxList[DragLine - 1]);
                    }
                    if (DragLine != LineNum - 1)
                    {
                        if (DragLine < GetLastLine())
                        {
                            pnlMainArea.ScrollControlIntoView(TextBoxList[DragLine + 1]);
                        }
                    }

                    //ドラッグ選択の設定
                    SetSentenceDrag();

                    OnSelectionChangedSpeechText(EventArgs.Empty);
                }
                else
                {
                    // Any move without the left button held ends the drag.
                    _Dragging = false;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// ピクチャーボックス上でマウスが移動した際に発生する
        /// </summary>
        /// <param name="sender">各行のピクチャーボックス</param>
        /// <param name="e">マウスイベント引数</param>
        /// <remarks></remarks>
        /// <para>Handles PictureBoxList multiple items.MouseMove</para>
        private void picSpeech_MouseMove(object sender, MouseEventArgs  e)
        {
            // Same drag extension as textSpeech_MouseMove, for the pointer over a tag strip: strip
            // i sits directly above row i, so its index becomes the drag end. Strips below the
            // last text row are ignored, so a drag cannot end on an empty row.
            try
            {
                //ドラッグ中かつ左ボタンが押されていた場合
                if (_Dragging && e.Button == MouseButtons.Left)
                {
                    //クリックされたピクチャーボックスのインデックスを取得
                    int index = Convert.ToInt32(((PictureBox)sender).Name.Remove(0, 9));

                    //文の無い行にはドラッグしない
                    if (index <= GetLastLine())
                    {
                        ((TextBox)MouseDownSender).Capture = false;

                        //ドラッグ終了行を保管
                        DragLine = index;
                        // The extra strip below the last row has index LineNum, so it is clamped
                        // onto the last row.
                        if (DragLine > LineNum - 1)
                        {
                            DragLine = LineNum - 1;
                        }

                        //ドラッグ終了行のカーソル位置を計算
                        DragSelect = (e.X + CalcCharWide() / 3) / CalcCharWide();

                        //範囲外補正
                        if (DragSelect > TextBoxList[DragLine].Text.Length)
                        {
                            DragSelect = TextBoxList[DragLine].Text.Length;
                        }

                        //選択行をスクロールして表示
                        if (DragLine != 0)
                        {
                            pnlMainArea.ScrollControlIntoView(PictureBoxList[DragLine - 1]);
                        }
                        if (DragLine != LineNum - 1)
                        {
                            if (DragLine < GetLastLine())
                            {
                                pnlMainArea.ScrollControlIntoView(TextBoxList[DragLine + 1]);
                            }
                        }

                        //ドラッグ選択の設定
                        SetSentenceDrag();

                        OnSelectionChangedSpeechText(EventArgs.Empty);
                    }
                }
                else
                {
                    _Dragging = false;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 各行テキストボックス・ピクチャーボックスでのマウスアップイベント
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="m">マウスイベント</param>
        /// <remarks></remarks>
        /// <para>Handles TextBoxNarrowList multiple items.MouseUp, TextBoxWideList multiple items.MouseUp, PictureBoxList multiple items.MouseUp</para>
        private void Component_MouseUp(object sender, MouseEventArgs  e)
        {
            // Shared by every row TextBox and strip. Releasing the button on any of them ends the
            // drag, and DragLine and DragSelect stay as the selection end.
            _Dragging = false;
        }

        /// <summary>
        ///ピクチャーボックスをクリックした際に発生する
        /// </summary>
        /// <param name="sender">各行のピクチャーボックス</param>
        /// <param name="m">マウスイベント引数</param>
        /// <remarks></remarks>
        /// <para>Handles PictureBoxList multiple items.MouseDown</para>
        private void picSpeech_MouseDown(object sender, MouseEventArgs e)
        {

            // Clicks on tag strips take effect only while editing is enabled; Name.Remove(0, 9)
            // strips the "picSpeech" prefix to give the row index. A right click records a flat
            // character offset, GetCharNum(index) plus x / w truncated: with rows counting 7 and 5
            // above, w = 8 and x = 20, that is 12 + 2 = 14. A left click places the caret on row
            // index and starts a drag.
            try
            {
                //編集可能時に有効
                if (_EditEnable == true)
                {
                    //クリックされたピクチャーボックスのインデックスを取得
                    int index = Convert.ToInt32(((PictureBox)sender).Name.Remove(0, 9));

                    //文章の終行を取得
                    int lastLine = GetLastLine();

                    //右クリックの際
                    if (e.Button == MouseButtons.Right)
                    {
                        // 右クリック位置を記録
                        this.RightClickCharIndex = GetCharNum(index) + (e.X / CalcCharWide());

                        OnSpeechPictureRightClick(EventArgs.Empty);
                    }

                    //左クリックの際
                    if (e.Button == MouseButtons.Left)
                    {
                        // The extra strip below the last row, index LineNum, is mapped onto the
                        // last row.
                        if(index > LineNum-1){
                            index = LineNum-1;
                        }

                        //カーソル位置を計算
                        int sel = (e.X + CalcCharWide() / 3) / CalcCharWide();

                        //範囲外補正
                        if (sel > TextBoxList[index].Text.Length)
                        {
                            sel = TextBoxList[index].Text.Length;
                        }

                        //ドラッグ中を示す
                        _Dragging = true;

                        //文の無い行のドラッグ対策
                        if (index <= lastLine)
                        {
                            SetCursor(index, sel);
                            SetUndrag();
                        }
                        else
                        {
                            // Below the text, the caret goes to the end of the last text row, or
                            // to the start of the row after it when _SpeechText ends in "\n",
                            // because GetLastLine does not count a trailing break as a new row.
                            if(_SpeechText.Length > 0){
                                if(_SpeechText[_SpeechText.Length-1].Equals('\n')){
                                    lastLine++;
                                }
                            }

                            SetCursor(lastLine, TextBoxList[lastLine].Text.Length);
                            SetUndrag();
                        }

                        //マウスを押された対象の格納
                        MouseDownSender = TextBoxList[index];
                        ((PictureBox)sender).Capture = false;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 入力されたコンテキストメニュー切り取りがクリックされた際に発生する
        /// </summary>
        /// <param name="sender">入力されたコンテキストメニュー切り取りがクリックされた</param>
        /// <param name="e">クリックされた項目のイベント引数</param>
        /// <remarks></remarks>
        /// <para>Handles cmsTextBox.ItemClicked</para>
        private void cmsTextBox_ItemClicked(object sender, ToolStripItemClickedEventArgs  e)
        {
            // Dispatches the context menu by item Name. Cut, copy and delete do nothing without a
            // selection. Paste first asks SentenceCharNumCheck how many characters the result
            // would put past the last row. A nonzero count is shown in a dialog and nothing
            // changes; otherwise any selection is deleted and the clipboard text is inserted.
            int chkCharNum;

            switch (e.ClickedItem.Name)
            {
                case "tsmCut":
                    if (this.SelectionLength != 0)
                    {
                        SpeechTextCut();
                    }
                    break;
                case "tsmCopy":
                    if (this.SelectionLength != 0)
                    {
                        SpeechTextCopy();
                    }
                    break;
                case "tsmPaste":
                    chkCharNum = this.SentenceCharNumCheck();
                    if (chkCharNum == 0)
                    {
                        //グレーアウトした範囲が文章編集可能文字数を超過してしまうかどうかチェック
                        if (this.SelectionLength != 0)
                        {
                            // Deleting first collapses the selection onto its start, so
                            // SpeechTextPaste inserts at the former selection start through
                            // CursorIndex.
                            SpeechTextDelete();
                        }

                        SpeechTextPaste();
                    }
                    else
                    {
                        CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.VoiceCreate_InputTextCharNumOverError,
                            chkCharNum.ToString(), "メッセージ編集");
                    }
                    break;
                case "tsmDelete":
                    if (this.SelectionLength != 0)
                    {

                        SpeechTextDelete();
                    }
                    break;
            }

        }
        /// <summary>
        /// キーダウンイベントで発生
        /// </summary>
        /// <param name="sender">一覧項目のテキストボックス（半角）</param>
        /// <param name="e">キーイベント引数</param>
        /// <remarks></remarks>
        /// <para>Handles TextBoxNarrowList multiple items.KeyDown, TextBoxWideList multiple items.KeyDown</para>
        private void textSpeech_KeyDown(object sender, KeyEventArgs  e)
        {
            // Handles keys that the TextBox must not act on by itself. Ctrl shortcuts are routed
            // to the control's own cut, copy and paste. Shift with an arrow is swallowed, which
            // stops the TextBox from making its own selection. With no selection, caret keys keep
            // Select in step, and Back, Delete and Enter edit _SpeechText directly. With a
            // selection, keys act on the whole dragged range.
            try
            {
                // Name.Remove(0, 10) strips the "textSpeech" prefix that CreateItem gives each
                // row, leaving the row number; the other row handlers parse the name the same way.
                int tbNum = Convert.ToInt32(((TextBox)sender).Name.Remove(0, 10));

                //コンテキストメニューが開かれた際
                if (e.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.W:
                        case Keys.Y:
                            //何もしない
                            break;

                        case Keys.X:
                            if (this.SelectionLength != 0)
                            {
                                SpeechTextCut();
                            }
                            break;

                        case Keys.C:
                            if (this.SelectionLength != 0)
                            {
                                //ここのemptyを打つとラベルがctrl＋cを押した時のメッセージが.textに残るランタイムエラー発生
                                e.SuppressKeyPress = true;
                                SpeechTextCopy();
                            }
                            break;

                        case Keys.V:
                            // SuppressKeyPress stops the TextBox's own paste, so only
                            // SpeechTextPaste inserts text and the rows keep following
                            // _SpeechText.
                            e.SuppressKeyPress = true;
                            int chkCharNum = this.SentenceCharNumCheck();
                            if (chkCharNum == 0)
                            {
                                if (this.SelectionLength != 0)
                                {
                                    //グレーアウトした範囲が文章編集可能文字数を超過してしまうかどうかチェック
                                    SpeechTextDelete();
                                }

                                SpeechTextPaste();
                            }
                            else
                            {
                                CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.VoiceCreate_InputTextCharNumOverError,
                                    chkCharNum.ToString(), "メッセージ編集");
                            }
                            break;

                        case Keys.A:
                            //キーアップのタイミングでCTRL+Aを有効に出来る
                            e.Handled = true;
                            break;

                        case Keys.Z:
                            ((TextBox)sender).ClearUndo();
                            // Clearing the TextBox undo buffer leaves Ctrl+Z nothing to restore,
                            // so row text cannot change without going through _SpeechText.
                            e.Handled = true;
                            break;
                        default:
                            break;

                    }
                }
                else if (e.Shift)
                {
                    //左矢印キー／右矢印キー／上矢印キー／下矢印キー
                    switch (e.KeyCode)
                    {
                        // Marking Shift+arrow handled keeps the TextBox from extending a selection
                        // inside one row that the drag state would not know about.
                        case Keys.Left:
                        case Keys.Right:
                        case Keys.Up:
                        case Keys.Down:
                            //テキストボックスのShift矢印キー入力を破棄する
                            e.Handled = true;
                            break;
                    }
                }
                //文章がドラッグされならずに押された場合
                else if (SelectionLength == 0)
                {
                    //ドラッグ処理の設定
                    SetCursor(tbNum, TextBoxList[tbNum].SelectionStart);
                    int index = 0;

                    //キーの判別
                    switch (e.KeyCode)
                    {
                        //カーソル移動
                        case Keys.Right:
                        case Keys.Down:
                            // Right and Down both move one character. At the end of a row, the
                            // caret jumps to column 0 of the next row only if that row holds text,
                            // or if the current row is the last text row and ends with a break,
                            // and never past row _LineNum - 1. The key is not marked handled, so
                            // inside a row the TextBox moves its own caret and Select is advanced
                            // to match.
                            if (TextBoxList[tbNum].SelectionStart == TextBoxList[tbNum].Text.Length)
                            {
                                int tmp2 = GetLastLine();

                                if (tbNum < tmp2 || tbNum == tmp2 && HasLineEnd[tmp2])
                                {
                                    if (tbNum != _LineNum - 1)
                                    {

                                        SetCursor(tbNum + 1, 0);
                                    }
                                }
                            }
                            else
                            {
                                Select = TextBoxList[tbNum].SelectionStart + 1;
                            }

                            break;

                        //カーソル移動
                        case Keys.Left:
                        case Keys.Up:
                            // Left and Up work the same way in the other direction: from column 0
                            // the caret goes to the end of the previous row, and elsewhere Select
                            // steps back one to follow the TextBox's own move.
                            if (TextBoxList[tbNum].SelectionStart == 0)
                            {
                                if (tbNum != 0)
                                {
                                    SetCursor(tbNum - 1, TextBoxList[tbNum - 1].Text.Length);
                                }
                            }
                            else
                            {
                                Select = TextBoxList[tbNum].SelectionStart - 1;
                            }

                            break;

                        //キーにより発音文の入力
                        //BackSpaceキー
                        case Keys.Back:
                            //テキストボックスの削除を破棄する
                            e.Handled = true;

                            //発音文章型変数の取得
                            if (TextBoxList[tbNum].SelectionStart == 0)
                            {
                                // Back at column 0 of a row below the first deletes what lies
                                // before the row start. If the previous row ends with a break,
                                // DeleteLineEnd removes the "\r\n" and the caret lands where the
                                // previous row's text ended. Otherwise the rows are joined by
                                // wrapping, the previous row's last character is removed, and the
                                // caret lands one short of a full row.
                                if (tbNum != 0)
                                {
                                    //改行列の削除
                                    index = TextBoxList[tbNum - 1].Text.Length;
                                    // index is read before the redraw because SetViewText refills
                                    // the previous row with the text joined from below.
                                    if (DeleteLineEnd(tbNum - 1))
                                    {
                                        SetViewText();

                                        SetCursor(tbNum - 1, index);
                                    }
                                    //通常の削除
                                    else
                                    {
                                        _SpeechText = _SpeechText.Remove(CursorIndex - 1, 1);

                                        SetViewText();

                                        SetCursor(tbNum - 1, CalcCharNumByLine() - 1);
                                    }
                                }
                            }
                            else if (TextBoxList[tbNum].SelectionStart == 1)
                            {
                                // At column 1 the only character before the caret is removed. If
                                // the row above wraps into this one, the caret goes to the end of
                                // the row above, which is the same text position as column 0 here;
                                // after a break it stays at column 0 of this row.
                                _SpeechText = _SpeechText.Remove(CursorIndex - 1, 1);

                                SetViewText();

                                if (tbNum != 0)
                                {
                                    if (!HasLineEnd[tbNum - 1])
                                    {
                                        SetCursor(tbNum - 1, TextBoxList[tbNum - 1].Text.Length);
                                    }
                                    else
                                    {
                                        SetCursor(tbNum, 0);
                                    }
                                }
                                else
                                {
                                    SetCursor(0, 0);
                                }
                            }
                            //行の頭でない場合
                            else
                            {
                                // Elsewhere in the row, the character before the caret is removed
                                // and the caret steps back one column: a caret at column 5 removes
                                // the fifth character and ends at column 4.
                                index = TextBoxList[tbNum].SelectionStart - 1;

                                _SpeechText = _SpeechText.Remove(CursorIndex - 1, 1);

                                SetViewText();

                                SetCursor(tbNum, index);
                            }

                            //発音文章の入力
                            SpeechTextInputEventArgs.CharOffset = DEFAULT_INPUT_CHAR_OFFSET;
                            OnSpeechTextInput(new EventArgs());
                            break;

                        //Deleteキー
                        case Keys.Delete:
                            //テキストボックスの削除を破棄する
                            e.Handled = true;

                            //発音文章型変数の取得
                            if (TextBoxList[tbNum].SelectionStart == TextBoxList[tbNum].Text.Length)
                            {
                                //改行列の削除
                                if (DeleteLineEnd(tbNum))
                                {
                                    // After DeleteLineEnd has removed the break, the redraw pulls
                                    // the next row's text up, and the caret is restored at the
                                    // same row and column.
                                    SetViewText();

                                    SetCursor(SelectLine, Select);
                                }
                                //通常の削除
                                else if (CursorIndex != _SpeechText.Length)
                                {
                                    // With no break at the row end the row wraps, so the character
                                    // at CursorIndex is the first one of the next row; it is
                                    // removed without moving the caret.
                                    _SpeechText = _SpeechText.Remove(CursorIndex, 1);

                                    SetViewText();
                                }
                            }
                            //選択されていない場合
                            else if (CursorIndex != _SpeechText.Length)
                            {
                                // Inside a row, the character under the caret is removed and the
                                // caret keeps its column. At the very end of the text nothing is
                                // deleted, but the input event is still raised.
                                index = TextBoxList[tbNum].SelectionStart;

                                //文章取得用発音文章型変数の格納
                                _SpeechText = _SpeechText.Remove(CursorIndex, 1);

                                SetViewText();

                                SetCursor(tbNum, index);
                            }

                            //発音文章の入力
                            SpeechTextInputEventArgs.CharOffset = DEFAULT_INPUT_CHAR_OFFSET;
                            OnSpeechTextInput(new EventArgs());
                            break;

                        //Enterキー
                        case Keys.Return:
                            //改行
                            //位置決め対策用カーソル初期化
                            index = 0;
                            // InsertLineEnd returns through index the row the caret belongs on
                            // after the break. The rows are redrawn whether or not the break fit,
                            // and only a successful insert moves the caret and raises the event
                            // with CharOffset 2.
                            bool success = InsertLineEnd(tbNum, ((TextBox)sender).SelectionStart, ref index);

                            SetViewText();

                            //必ず改行出来る訳ではないので出来た場合
                            if (success)
                            {
                                SetCursor(index, 0);

                                //文章取得用発音文章型変数の格納
                                SpeechTextInputEventArgs.CharOffset = ENTER_INPUT_CHAR_OFFSET;
                                OnSpeechTextInput(new EventArgs());
                            }
                            break;
                    }

                    //ドラッグ処理の設定
                    SetUndrag();
                }
                //文章がドラッグされながらのキー操作
                else
                {
                    //キーの判別
                    switch (e.KeyCode)
                    {
                        //各キーでのドラッグ終了処理
                        case Keys.Left:
                        case Keys.Up:
                        case Keys.Right:
                        case Keys.Down:
                            // An arrow key with a selection collapses it onto the drag end.
                            // SetCursor copies DragLine and DragSelect into SelectLine and Select,
                            // so both ends coincide and SelectionLength becomes 0 without
                            // SetUndrag. The TextBox still handles the key itself.
                            SetCursor(DragLine, DragSelect);
                            break;

                        //キーにより発音文の入力
                        //BackSpaceキー
                        case Keys.Back:
                            //テキストボックスの削除を破棄する
                            e.Handled = true;
                            // Back with a selection only cuts the range out of _SpeechText here.
                            // The rows still show the old text and CharNumInLine is unchanged, so
                            // SelectionLength still reports the range when textSpeech_KeyPress,
                            // which runs next for the same key, redraws, moves the caret and
                            // raises the input event.
                            _SpeechText = _SpeechText.Remove(CursorIndex, SelectionLength);
                            break;

                        //Deleteキー
                        case Keys.Delete:
                            //テキストボックスの削除を破棄する
                            e.Handled = true;
                            SpeechTextDelete();
                            break;

                        //Enterキー
                        case Keys.Return:
                            // With a selection, Enter breaks the line at the selection start.
                            // InsertLineEnd deletes the range and raises its own input event
                            // before the break is reported here.
                            int topLine = GetDragTopLine();
                            int selectionStart = GetDragTopIndex();

                            //改行
                            //位置決め対策用カーソル初期化
                            int index = 0;
                            bool success = InsertLineEnd(topLine, selectionStart, ref index);

                            SetViewText();

                            //必ず改行出来る訳ではないので出来た場合
                            if (success)
                            {
                                SetCursor(index, 0);
                                SetUndrag();

                                //文章取得用発音文章型変数の格納
                                SpeechTextInputEventArgs.CharOffset = ENTER_INPUT_CHAR_OFFSET;
                                OnSpeechTextInput(new EventArgs());
                            }
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// KeyPressイベントで発生
        /// </summary>
        /// <param name="sender">一覧項目のテキストボックス（半角）</param>
        /// <param name="e">文章編集変化イベント引数</param>
        /// <remarks></remarks>
        /// <para>Handles TextBoxNarrowList multiple items.KeyPress, TextBoxWideList multiple items.KeyPress</para>
        private void textSpeech_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Runs after textSpeech_KeyDown for the same key and stops the TextBox from acting on
            // characters that KeyDown has already dealt with.
            switch (e.KeyChar)
            {
                // Back
                case (char)(int)Keys.Back:
                    // Back is always swallowed here, since KeyDown has already applied it to
                    // _SpeechText.
                    e.Handled = true;

                    // ドラッグ選択状態であれば選択個所を削除する
                    if (SelectionLength != 0)
                    {
                        // Redraws from _SpeechText, from which KeyDown already cut the range, then
                        // puts the caret at the former selection start and drops the selection.
                        SetViewText();

                        SetCursor(GetDragTopLine(), GetDragTopIndex());
                        SetUndrag();

                        SpeechTextInputEventArgs.CharOffset = DEFAULT_INPUT_CHAR_OFFSET;
                        OnSpeechTextInput(new EventArgs());
                    }
                    break;

                // Ctrl+A(選択),Ctrl+V(貼り付け),Enter
                case (char)1:
                // Swallowing these characters stops the TextBox from selecting all, pasting or
                // reacting to Enter after KeyDown has already handled the key.
                case (char)22:
                case '\r':
                    //キーアップのタイミングでCTRL+Aを有効に出来る
                    e.Handled = true;
                    break;
                default:
                    break;
            }
        }

        #endregion


        #region XI Method
        // ドラッグ選択文字列を削除し、そこから文字列を入力する
        private void SpeechTextInput(string input_line_text, int line)
        {
            // Folds the text of one edited row back into _SpeechText and advances the caret by one
            // column. PreSpeechText keeps the previous text so it can be restored when the new
            // text would run past the last row or, in full-width mode, when ContainSpecialChar
            // reports a match.
            PreSpeechText = _SpeechText;
            // OldSel is the caret column before the keystroke; the new caret is derived from it on
            // the basis that exactly one character was inserted.
            int OldSel= this.Select;

            bool IsEscapeOutput = false; //元の文章に戻す場合はTrue

            string ErrorChar = "";

            //一行全ての文章を戻す
            _SpeechText = MakeSpeechText(input_line_text, line);

            //文章編集可能文字数を超えた場合
            if (SentenceCharNumCheck(_SpeechText) > 0)
            {
                _SpeechText = PreSpeechText;
                IsEscapeOutput = true;     // 元に戻した
            }

            //混入処理
            if (_FullWidthInputMode)
            {
                // In full-width mode, PreKeyInputText holds the last row text seen here. The
                // dialog naming ErrorChar is shown only if the row differs from that text or
                // FirstDiffIndex is 0, and only if ContainSpecialChar also finds a match from
                // FirstDiffIndex on. A difference at index 0 also resets PreKeyInputText.
                int FirstDiffIndex = CCommonLogic.GetFirstDifferentIndex(PreKeyInputText, input_line_text);
                bool bo = PreKeyInputText.Equals(input_line_text);
                PreKeyInputText = input_line_text;

                //編集可能文字の範囲外の入力検出
                if (CCommonLogic.ContainSpecialChar(input_line_text, ref ErrorChar))
                {
                    _SpeechText = PreSpeechText;   // 元に戻した
                    IsEscapeOutput = true;

                    if (!bo || FirstDiffIndex == 0)
                    {
                        if (CCommonLogic.ContainSpecialChar(input_line_text, FirstDiffIndex, ref ErrorChar))
                        {
                            CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.VoiceCreate_InputTextSpecialCharError,
                                ErrorChar, "メッセージ編集");
                        }
                        if (FirstDiffIndex == 0)
                        {
                            PreKeyInputText = "";
                        }
                    }
                }
            }

            // Caret advance with n = CalcCharNumByLine(): Select becomes (OldSel + 1) mod n and
            // SelectLine moves down by (OldSel + 1) / n, except that a result exactly at n keeps
            // the caret at the row end. With n = 40, OldSel 38 gives column 39, OldSel 39 gives
            // column 40 on the same row, and OldSel 40 gives column 1 on the next row. A restored
            // text leaves the caret where it was.
            if (!IsEscapeOutput)
            {
                //カーソル選択（1行内の余りを判定する）
                if ((OldSel + 1) % CalcCharNumByLine() == 0)
                {
                    Select = CalcCharNumByLine();
                }
                else
                {
                    Select = (OldSel + 1) % CalcCharNumByLine();
                    SelectLine += (OldSel + 1) / CalcCharNumByLine();
                }

                //末尾判定
                if (SelectLine >= _LineNum)
                {
                    // A caret pushed below the last row is pinned to the end of row _LineNum - 1.
                    SelectLine = _LineNum - 1;
                    Select = CalcCharNumByLine();
                }
            }

            // The redraw has to run before SetCursor, since SetCursor checks the target row's
            // Enabled flag, which SetViewText sets.
            SetViewText();

            //入力終点に行・桁カーソル移動
            SetCursor(SelectLine, Select);
            SetUndrag();

            //文章入力を通知
            SpeechTextInputEventArgs.CharOffset = DEFAULT_INPUT_CHAR_OFFSET;
            OnSpeechTextInput(new EventArgs());
        }

        //発音文章(対象：発音文章（文章編集エリア）)から選択文字列を切り取る
        private void SpeechTextCut()
        {
            try
            {
                // Cut keeps the range in CopySpeechText as well as on the clipboard so that a
                // later paste of the same text can be recognised. It reports start and length
                // through the copy event before the text is removed, then deletes, redraws, puts
                // the caret at the former selection start and reports the change.
                CopySpeechText = _SpeechText.Substring(CursorIndex, SelectionLength);
                Clipboard.SetText(CopySpeechText);

                SpeechTextCopyEventArgs.StartIndex = CursorIndex;
                SpeechTextCopyEventArgs.CopyCharNum = SelectionLength;
                OnSpeechTextCopy(new EventArgs());

                _SpeechText = _SpeechText.Remove(CursorIndex, SelectionLength);
                SetViewText();

                SetCursor(GetDragTopLine(), GetDragTopIndex());
                SetUndrag();

                SpeechTextInputEventArgs.CharOffset = DEFAULT_INPUT_CHAR_OFFSET;
                OnSpeechTextInput(new EventArgs());                
            }
            catch (Exception ex)
            {
            }
        }

        //発音文章(対象：発音文章（文章編集エリア）)から選択文字列をコピーする
        private void SpeechTextCopy()
        {
            try
            {
                // The copied length is clamped to the end of the text: a 10-character text with
                // CursorIndex 7 and SelectionLength 5 copies 3 characters, and the same count goes
                // into CopyCharNum.
                if (CursorIndex + SelectionLength < _SpeechText.Length)
                {
                    CopySpeechText = _SpeechText.Substring(CursorIndex, SelectionLength);
                    SpeechTextCopyEventArgs.CopyCharNum = SelectionLength;
                }
                else
                {
                    CopySpeechText = _SpeechText.Substring(CursorIndex, _SpeechText.Length - CursorIndex);
                    SpeechTextCopyEventArgs.CopyCharNum = _SpeechText.Length - CursorIndex;
                }
                Clipboard.SetText(CopySpeechText);

                SpeechTextCopyEventArgs.StartIndex = CursorIndex;
                OnSpeechTextCopy(new EventArgs());
            }
            catch (Exception ex)
            {
            }
        }

        //取得文章(対象：発音文章（文章編集エリア）に入力可能文字があれば入力する）
        private void SpeechTextPaste()
        {
            // Converts the clipboard text to the current mode's character width, inserts it at
            // CursorIndex and moves the caret after it. Capacity is not checked here; both callers
            // check with SentenceCharNumCheck first and delete any selection, so CursorIndex is
            // the insertion point.
            String TrimPasteText = Clipboard.GetText();
            String ErrorChar = "";

            try
            {
                bool full_chk;
                //文章を取得（半角）
                if (_FullWidthInputMode)
                {
                    //入力不可能文字があればメッセージ
                    if (CCommonLogic.ContainSpecialChar(TrimPasteText.Replace("\r\n", ""), ref ErrorChar))
                    {
                        CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.VoiceCreate_InputTextSpecialCharError, "メッセージ編集");
                        // In full-width mode, after the dialog, each surrogate pair found is
                        // replaced by "?" throughout the text.
                        for (int i = 0; i < TrimPasteText.Length; i++)
                        {
                            if (Char.IsSurrogate(TrimPasteText[i]))
                            {
                                TrimPasteText = TrimPasteText.Replace(TrimPasteText.Substring(i, 2), "?");
                            }
                        }
                    }

                    //半角文字を全角に変換(VBの関数を使ってるが問題はないと思われる…テスト項目)
                    TrimPasteText = TrimPasteText.Replace("\\", "￥");
                    // Backslashes are turned into the full-width yen sign before StrConv widens
                    // the rest of the text; half-width mode does the reverse and turns the
                    // full-width yen into a backslash before narrowing.
                    TrimPasteText = Strings.StrConv(TrimPasteText, VbStrConv.Wide, 0x411);

                    //入力可能文字のみか判定
                    full_chk = CCommonLogic.IsFullChar(TrimPasteText.Replace("\r\n", ""));
                }
                else
                {
                    //全角文字を半角に変換(VBの関数を使ってるが問題はないと思われる…テスト項目)
                    TrimPasteText = TrimPasteText.Replace("￥", "\\");
                    TrimPasteText = Strings.StrConv(TrimPasteText, VbStrConv.Narrow, 0x411);

                    //入力可能文字のみか判定
                    if (!CCommonLogic.IsEnglishChar(TrimPasteText.Replace("\r\n", "")))
                    {
                        CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.VoiceCreate_InputTextSpecialCharError, "メッセージ編集");
                        // In half-width mode, a failed check shows a dialog and ConvEnglishChar
                        // rewrites the text, and the check is then repeated on the result.
                        TrimPasteText = CCommonLogic.ConvEnglishChar(TrimPasteText);
                    }

                    full_chk = CCommonLogic.IsEnglishChar(TrimPasteText.Replace("\r\n", ""));
                }

                //入力可能文字のみなら
                if (full_chk)
                {
                    //発音文章型変数にPasteを挿入してから描き直す
                    _SpeechText = _SpeechText.Insert(CursorIndex, TrimPasteText);

                    SetViewText();

                    //ペースト後のカーソル位置を算出
                    int PasteEndLine = 0;
                    int PasteEndIndex = 0;
                    int PrePasteStart = CursorIndex;
                    // The caret goes to the flat offset just past the pasted text, turned into a
                    // row and column by GetCursorPosition on the redrawn text. PrePasteStart keeps
                    // the insertion offset, because CursorIndex changes once the caret moves.
                    GetCursorPosition(CursorIndex + TrimPasteText.Length, ref PasteEndLine, ref PasteEndIndex);
                    SetCursor(PasteEndLine, PasteEndIndex);
                    SetUndrag();

                    SpeechTextInputEventArgs.CharOffset = DEFAULT_INPUT_CHAR_OFFSET;
                    OnSpeechTextInput(new EventArgs());

                    // The paste event fires only when the clipboard still holds exactly what this
                    // control last cut or copied, and it gives the insertion offset and the length
                    // after conversion.
                    if (CopySpeechText.Equals(Clipboard.GetText()))
                    {
                        SpeechTextPasteEventArgs.InsertIndex = PrePasteStart;
                        SpeechTextPasteEventArgs.InsertCharNum = TrimPasteText.Length;
                        OnSpeechTextPaste(new EventArgs());
                    }
                }
                else
                {
                    if (_FullWidthInputMode)
                    {
                        CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.VoiceCreate_InputTextError, "メッセージ編集");
                    }
                    else
                    {
                        CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.VoiceCreate_InputTextEnglishError, "メッセージ編集");
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        //選択文字列の削除
        private void SpeechTextDelete()
        {
            // Removes the dragged range from _SpeechText, redraws, collapses the caret onto the
            // former selection start and reports the change with CharOffset 0. With a zero-length
            // selection it only redraws and raises the event again.
            try
            {
                _SpeechText = _SpeechText.Remove(CursorIndex, SelectionLength);
                SetViewText();

                SetCursor(GetDragTopLine(), GetDragTopIndex());
                SetUndrag();

                SpeechTextInputEventArgs.CharOffset = DEFAULT_INPUT_CHAR_OFFSET;
                OnSpeechTextInput(new EventArgs());
            }
            catch (Exception ex)
            {
            }
        }

        // 1行分入力された文を発音文章に反映させる
        private string MakeSpeechText(string input_line_text, int line)
        {
            // Rebuilds the whole text from the row TextBoxes after one row has been typed into,
            // appending "\r\n" after each row whose HasLineEnd is set.
            string text = "";

            //ドラッグ選択の開始行
            int TopLine = GetDragTopLine();

            // 入力の開始位置
            int index = GetDragTopIndex();

            try
            {
                // 行をまたぐ選択操作でない場合
                if (TopLine == line)
                {
                    // When the edited row is the selection's top row, its TextBox already holds
                    // the new character at the right column, so the rows are joined as they stand.
                    for (int i = 0; i < _LineNum; i++)
                    {
                        text += TextBoxList[i].Text;

                        // 行末の文章ならば改行を加える
                        if (HasLineEnd[i])
                        {
                            text += "\r\n";
                        }
                    }
                }
                else
                {
                    // Otherwise the drag ran downward and the focused row is its end row, where
                    // SetSentenceDrag started the highlight at column 0. The typed character
                    // therefore sits at column 0 of that row, so it is moved to the selection
                    // start in the top row and the rest of the edited row is kept.
                    for (int i = 0; i < _LineNum; i++)
                    {
                        // 入力が行われた行
                        if (i == line)
                        {
                            text += input_line_text.Substring(1);
                            if (HasLineEnd[i])
                            {
                                text += "\r\n";
                            }
                        }
                        // 入力が行われた行以外
                        else
                        {
                            // ドラッグ選択の開始行
                            if (i == TopLine)
                            {
                                text += TextBoxList[i].Text.Insert(index, input_line_text.Substring(0, 1));
                                if (HasLineEnd[i])
                                {
                                    text += "\r\n";
                                }
                            }
                            else
                            {
                                text += TextBoxList[i].Text;
                                if (HasLineEnd[i])
                                {
                                    text += "\r\n";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { }

            return text;
        }

        //行設定欄
        public void SetTextBox()
        {
            // Empties _SpeechText and shows the row set for the current mode: PictureBoxList,
            // TextBoxList and pnlMainArea are pointed at the wide or the narrow lists and panel,
            // and the chosen panel replaces the one in Controls. Setting LineNum, CharSize or
            // CharNumByLine therefore clears the text.
            _SpeechText = "";

            //文字一覧コントロールをいったん削除
            this.Controls.Remove(this.pnlMainArea);
            // The designer's panel is replaced for good the first time, so it is released.
            if (this.pnlMainArea != pnl_n && this.pnlMainArea != pnl_w)
            {
                this.pnlMainArea.Dispose();
            }

            // 文字一覧の設定
            this.PictureBoxList = (_FullWidthInputMode == true) ? pctList_w : pctList_n;
            this.TextBoxList = (_FullWidthInputMode == true) ? txtList_w : txtList_n;
            this.pnlMainArea = (_FullWidthInputMode == true) ? pnl_w : pnl_n;
            
            //文字一覧コントロールを作成したものに置き換える
            this.Controls.Add(this.pnlMainArea);
        }

        // 設定された情報から表示するボックスを作成
        private void CreateItem(Panel pnl, List<PictureBox> pct, List<TextBox> txt, int line, int charWide, int charNum, ImeMode ime)
        {
            // とりあえず外部からのイベント発生によるエラー回避
            if (line == 0 || charWide == 0 || charNum == 0)
            {
                // A zero row count, character width or characters per row would give empty or
                // zero-width rows, so nothing is rebuilt until both CharSize and CharNumByLine are
                // set.
                return;
            }

            // 掃除
            foreach (PictureBox old in pct)
            {
                // The old boxes are disposed before the lists and the panel are emptied; clearing
                // the lists alone would leave them undisposed.
                old.Dispose();
            }
            foreach (TextBox old in txt)
            {
                old.Dispose();
            }
            pct.Clear();
            txt.Clear();
            pnl.Controls.Clear();

            // 一覧の生成
            int i;
            // Builds line + 1 strips and line TextBoxes, each row taking 2 * _CharSize pixels:
            // strip i at y = 2 * _CharSize * i and TextBox i one _CharSize below it, so strip i
            // sits over TextBox i and the extra strip closes the list. With _CharSize 16, row 3
            // has its strip at y 96 and its TextBox at y 112.
            for (i = 0; i < line + 1; i++)
            {
                // ピクチャーボックス
                PictureBox newPct = new PictureBox();
                newPct.Visible = true;
                newPct.Name = "picSpeech" + i.ToString();
                // The row width is charWide * charNum. CharSize and CharNumByLine pass half the
                // size and twice the count for the narrow set, so both sets are equally wide.
                newPct.SetBounds(0, _CharSize * 2 * i, charWide * charNum, _CharSize);
                newPct.BackColor = Color.FromArgb(240, 240, 240);
                newPct.MouseUp += new MouseEventHandler(Component_MouseUp);
                newPct.MouseDown += new MouseEventHandler(picSpeech_MouseDown);
                newPct.MouseMove += new MouseEventHandler(picSpeech_MouseMove);
                pct.Add(newPct);

                // テキストボックス
                if (i != line)
                {
                    TextBox newText = new TextBox();
                    newText.Visible = true;
                    newText.Name = "textSpeech" + i.ToString();
                    newText.SetBounds(0, _CharSize * 2 * i + _CharSize, charWide * charNum, _CharSize);
                    newText.BorderStyle = BorderStyle.None;
                    newText.Font = new Font("ＭＳ ゴシック", _CharSizePt, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
                    newText.Multiline = false;
                    // HideSelection is false so that the highlights set by SetSentenceDrag stay
                    // visible on rows that do not have focus.
                    newText.HideSelection = false;
                    newText.AllowDrop = true;
                    // The IME mode comes from the caller: Hiragana for the wide set and Disable
                    // for the narrow set.
                    newText.ImeMode = ime;
                    newText.ContextMenuStrip = cmsTextBox;

                    //最上段以外はタブ不可にする
                    if (i != 0)
                    {
                        // Only the first row is a tab stop, so tabbing into the control lands on
                        // row 0.
                        newText.TabStop = false;
                    }

                    // イベント追加
                    newText.TextChanged += new EventHandler(textSpeech_TextChanged);
                    newText.KeyDown += new KeyEventHandler(textSpeech_KeyDown);
                    newText.KeyPress += new KeyPressEventHandler(textSpeech_KeyPress);
                    newText.MouseUp += new MouseEventHandler(Component_MouseUp);
                    newText.MouseDown += new MouseEventHandler(textSpeech_MouseDown);
                    newText.MouseMove += new MouseEventHandler(textSpeech_MouseMove);
                    
                    // リストに追加
                    txt.Add(newText);
                }
            }

            // 内容の追加
            pnl.Controls.AddRange(pct.ToArray());
            pnl.Controls.AddRange(txt.ToArray());
        }

        // speechTextをテキストボックスに描画 行が足りない場合は末尾
        private void SetViewText()
        {
            // Lays _SpeechText out over rows 0 to _LineNum - 1; si is where the next row starts
            // and ni is the next break at or after it. A row takes the text up to a break when
            // that break is within CalcCharNumByLine() characters, counts the two break characters
            // and sets HasLineEnd; otherwise it takes a full row, or the tail when no break is
            // left and the tail is shorter. With 4 per row, "abc\r\ndefgh" gives "abc" (5), "defg"
            // (4), "h" (1), then an empty disabled row.
            int si = 0;
            int ni = 0;

            try
            {
                for (int line = 0; line < _LineNum; line++)
                {
                    // 次の改行位置を記録
                    ni = _SpeechText.IndexOf("\r\n", si);
                    // HasLineEnd is reset on each row before that row is decided, so the empty-row
                    // test reads the previous row's flag as set earlier in this same pass.
                    HasLineEnd[line] = false;

                    // 発音文章全体を描画した
                    if (_SpeechText.Length == si)
                    {
                        // All of SpeechText has been placed. A trailing empty row is enabled only
                        // when the row above ended with a break and EditEnable is set, so the caret
                        // can sit on the empty line after a final "\r\n". Any other empty row is
                        // disabled. Rows holding text follow EditEnable too.
                        TextBoxList[line].Text = "";
                        CharNumInLine[line] = 0;
                        if (line != 0)
                        {
                            if (!HasLineEnd[line - 1])
                            {
                                TextBoxList[line].Enabled = false;
                                TextBoxList[line].BackColor = Color.White;
                            }
                            else
                            {
                                TextBoxList[line].Enabled = _EditEnable;
                            }
                        }
                    }
                    else
                    {
                        TextBoxList[line].Enabled = _EditEnable;

                        // 改行なしかつ残りの文字が1行に満たない場合
                        if (ni == -1 && (_SpeechText.Length - si) < CalcCharNumByLine())
                        {
                            CharNumInLine[line] = (_SpeechText.Length - si);
                            TextBoxList[line].Text = _SpeechText.Substring(si, CharNumInLine[line]);
                            si = _SpeechText.Length;
                        }
                        //改行あり、かつ次の改行が範囲内
                        else if (ni != -1 && (ni - si) <= CalcCharNumByLine())
                        {
                            //本来ならnl = ni - si
                            CharNumInLine[line] = (ni - si) + ENTER_INPUT_CHAR_OFFSET;
                            // A break exactly one row width away still belongs to this row: with 4
                            // per row, "abcd\r\ne" puts "abcd" and the break on row 0 and "e" on
                            // row 1, with no empty row between.
                            TextBoxList[line].Text = _SpeechText.Substring(si, ni - si);
                            HasLineEnd[line] = true;
                            si += CharNumInLine[line];
                        }
                        //改行なしかつ残りの文字が1行以上の場合
                        //改行ありかつ次の改行が範囲外の場合
                        else
                        {
                            // A full row with no break ends exactly at the row width, and the next
                            // row continues with the character after it.
                            CharNumInLine[line] = CalcCharNumByLine();
                            TextBoxList[line].Text = _SpeechText.Substring(si, CalcCharNumByLine());
                            si += CalcCharNumByLine();
                        }
                    }
                }
            }
            catch (Exception ex)
            { }
        }

        //貼付発音文章が入力文章の文字数を超えていないかどうかチェック
        private int SentenceCharNumCheck()
        {
            // Predicts the text a paste would produce: the clipboard text gets the same width
            // conversion as in SpeechTextPaste, the selection is removed, and the result is
            // inserted at CursorIndex before the count check.
            String NewSpeechText = "";

            //クリップボードに格納されている文字を半角/全角に変換
            String TrimPasteText = Clipboard.GetText();
            if (_FullWidthInputMode)
            {
                TrimPasteText = TrimPasteText.Replace("\\", "￥");
                TrimPasteText = Strings.StrConv(TrimPasteText, VbStrConv.Wide, 0x411);
            }
            else
            {
                TrimPasteText = TrimPasteText.Replace("￥", "\\");
                TrimPasteText = Strings.StrConv(TrimPasteText, VbStrConv.Narrow, 0x411);
            }

            try
            {
                if(SelectionLength != 0){
                    NewSpeechText = _SpeechText.Remove(CursorIndex, SelectionLength);
                }
                else
                {
                    NewSpeechText = _SpeechText;
                }

                NewSpeechText = NewSpeechText.Insert(CursorIndex, TrimPasteText);
            }
            catch (Exception ex)
            { }

            return SentenceCharNumCheck(NewSpeechText);
        }

        //発音テキストが入力文章の文字数を超えていないかどうかチェック
        private int SentenceCharNumCheck(string text)
        {
            // Replays the row layout of SetViewText on text and returns how many characters fall
            // past the last row, or 0 if the text fits. l counts rows used, n the characters on
            // the current row, and b whether the last character filled a row, so a break right
            // after a full row does not use another row. With LineNum 2 and 3 per row, "abcdefg"
            // fills "abc" and "def", and "g" at index 6 returns 7 - 6 = 1.
            int l = 0, n = 0;
            bool b = false;

            for (int i = 0; i < text.Length; i++){
                // 行を取得した場合
                if (text[i].Equals('\r'))
                {
                    i++;
                    if (!b)
                    {
                        l++;
                    }
                    n = 0;
                    b = false;

                    // 最後の行 空白を簡易チェック
                    if (l >= LineNum)
                    {
                        // Once a break has closed row LineNum - 1, everything from that break's
                        // '\n' to the end counts as excess, so even a trailing break on the last
                        // row returns 1.
                        return text.Length - i;   // 超えた文字数を数える
                    }
                }
                else
                {
                    // 文字数を足す
                    n++;

                    // 行終端の場合
                    if (n == CalcCharNumByLine())
                    {
                        l++;
                        n = 0;

                        // 行終端とする
                        b = true;
                    }
                    else
                    {
                        // 行終端ではない
                        b = false;
                    }

                    // 最後の行
                    if (l == LineNum && n > 0)
                    {
                        return text.Length - i;   // 超えた文字数を数える
                    }
                }
            }
            return 0;
        }

        // 実質的な改行文字の挿入
        private bool InsertLineEnd(int line, int index, ref int next_line)
        {
            // Inserts "\r\n" at column index of row line. It returns false and leaves _SpeechText
            // unchanged when the result would not fit. next_line receives the row the caret should
            // go to, normally line + 1.
            string tm;
            int charCnt;

            try
            {
                // 選択がない場合
                if (SelectionLength == 0)
                {
                    // 現在位置
                    charCnt = GetCharNum(line) + index;

                    // 改行を挿入
                    tm = _SpeechText.Insert(charCnt, "\r\n");

                    //文章が入力不可能文字数を超えたらメッセージ
                    if (SentenceCharNumCheck(tm) > 0)
                    {
                        next_line = line;
                        return false;
                    }

                    _SpeechText = tm;
                    next_line = line + 1;

                    // 行頭改行の場合
                    if (line != 0 && !HasLineEnd[line - 1] && index == 0)
                    {
                        // At column 0 of a row that continues a wrapped row, the new break ends
                        // the row above, so the caret stays on this row: with 4 per row, "abcdef"
                        // shows "abcd" and "ef", and Enter before "e" gives "abcd\r\nef" with "ef"
                        // still on row 1.
                        next_line = line;
                    }
                    return true;
                }

                // ドラッグ選択された範囲を削除する場合
                else
                {
                    // 現在の挿入位置を求める
                    charCnt = GetCharNum(line) + index;

                    // 改行と選択文字を消す
                    tm = _SpeechText.Remove(CursorIndex, SelectionLength).Insert(charCnt, "\r\n");

                    //文章が入力不可能文字数を超えたらメッセージ
                    if (SentenceCharNumCheck(tm) > 0)
                    {
                        next_line = line;
                        return false;
                    }

                    // テキストボックスの更新
                    int DragEndLine = GetDragEndLine();
                    // With a selection, line and index are the selection start, so charCnt equals
                    // CursorIndex and the break lands where the removed range began. The row texts
                    // are trimmed and the inner breaks cleared, the removal is reported with
                    // CharOffset 0, and then tm is committed; the caller redraws and reports the
                    // break separately.
                    for (int i = GetDragTopLine(); i <= DragEndLine; i++)
                    {
                        if (TextBoxList[i].SelectionLength != 0)
                        {
                            TextBoxList[i].Text = TextBoxList[i].Text.Remove(TextBoxList[i].SelectionStart, TextBoxList[i].SelectionLength);
                        }
                        if (i != DragEndLine)
                        {
                            HasLineEnd[i] = false;
                        }
                    }

                    //消す部分を発音テキストから削除、入力通知
                    _SpeechText = _SpeechText.Remove(CursorIndex, SelectionLength);
                    SpeechTextInputEventArgs.CharOffset = DEFAULT_INPUT_CHAR_OFFSET;
                    OnSpeechTextInput(new EventArgs());

                    next_line = line + 1;
                    _SpeechText = tm;
                    return true;
                }
            }
            catch (Exception ex)
            { }

            return false;
        }

        // 文頭 or 改行文字の次の文字からの領域であった場合に改行文字を削除する
        // 改行を削除した場合は真を返す
        private bool DeleteLineEnd(int line)
        {
            //その行の最後の文字の次の文字の番号を取得
            int charCnt = GetCharNum(line);

            // charCnt is the flat offset just after the visible text of row line, where its break
            // would start. The break is removed only if both of its characters are found there,
            // and HasLineEnd is cleared to match until the next redraw.
            charCnt += TextBoxList[line].Text.Length;

            try
            {
                //発音文章末尾を除く
                if (!String.IsNullOrEmpty(_SpeechText) && (charCnt + 1) < _SpeechText.Length)
                {
                    if (_SpeechText.Substring(charCnt, 2).Equals("\r\n"))
                    {
                        _SpeechText = _SpeechText.Remove(charCnt, 2);
                        HasLineEnd[line] = false;

                        return true;
                    }
                }
            }
            catch (Exception ex)
            { }
            return false;
        }

        // line行index桁目の発音文章中での文字数
        private int GetCharNum(int line)
        {
            // Returns the flat offset of the first character of row line: the sum of CharNumInLine
            // over the rows above it, breaks included. Rows counting 5 and 4 give GetCharNum(2) =
            // 9. For a line past the array's end, the exception ends the loop and the sum reached
            // so far is returned.
            int charNum = 0;

            try
            {
                //line番目の行の文字数の和を算出
                for (int i = 0; i < line; i++)
                {
                    charNum += CharNumInLine[i];
                }
            }
            catch (Exception ex)
            { }

            return charNum;
        }

        // index番目の発音文章のある行と桁を返します
        private void GetCursorPosition(int speech_text_index, ref int line, ref int index)
        {
            //初期化
            line = 0;
            // Turns a flat offset into a row and column by walking the text. A "\r\n" is checked
            // first and starts a new row at column 0; a character met when the row is already full
            // starts a new row at column 1, since it is that row's first character. With 4 per
            // row, offset 4 in "abcdef" gives row 0, column 4, and offset 6 gives row 1, column 2.
            index = 0;

            try
            {
                //発音文章インデックス番目の前の文字までループ
                for (int i = 0; i < speech_text_index; i++)
                {
                    //改行があった場合
                    if (i + 1 < _SpeechText.Length && _SpeechText.Substring(i, 2) == "\r\n")
                    {
                        line = line + 1;
                        index = 0;
                        //「\r」を読み飛ばす
                        i++;
                    }
                    //行の文字数を超えたら、次の行に移行する
                    else if (index == CalcCharNumByLine())
                    {
                        line = line + 1;
                        //最後は改行なので仕込んでおく
                        index = 1;
                    }
                    else
                    {
                        //発音文章内の文字数を追加
                        index = index + 1;
                    }
                }
            }
            catch (Exception ex)
            { }
        }

        //文章の終行を取得
        private int GetLastLine()
        {
            //終行の取得用
            int line = 0;
            // Returns the index of the last row holding text, using the same layout rules. A row
            // filled exactly to the width closes without starting another row, and a break right
            // after it is skipped, so with 4 per row "abcd" and "abc\r\n" both give 0. Callers
            // check HasLineEnd or a final '\n' themselves to reach the empty row after a trailing
            // break. Empty text gives 0.
            int index = 0;

            for (int i = 0; i < _SpeechText.Length; i++)
            {
                if (_SpeechText[i].Equals('\r'))
                {
                    i++;
                    line++;
                    index = 0;
                }
                else
                {
                    index++;
                    if (index == CalcCharNumByLine())
                    {
                        line++;
                        index = 0;

                        // 入力の最後に改行があるとここも進む場合があるので調整
                        if (i + 1 < _SpeechText.Length)
                        {
                            if (_SpeechText[i + 1].Equals('\r'))
                            {
                                i += 2;
                            }
                        }
                    }
                }
            }

            // 文章が空の場合は0行目を返す
            if (line == 0 && index == 0)
            {
                return 0;
            }
            else if (index == 0)
            {
                // 改行で終わっている場合は、前の行を返す
                return line - 1;
            }
            return line;
        }


        /// <summary>
        /// タグピクチャーを描く
        /// </summary>
        /// <param name="tag_list"></param>
        public void DrawTagPicture(CTagList tag_list)
        {
            // 挿入列番号
            int line = 0;

            // 挿入桁番号（挿入列の左端が0）
            int index = 0;

            // ループ変数（speech_textのカウンタの意味）
            int sum = 0;

            // 不正なポーズ有り
            bool illegal = false;

            // 発音文章の長さを保存
            int maxlen = this.SpeechText.Length;

            // 挿入位置が負のものを削除
            foreach (CTagListElement w in tag_list.Where(w => w.InsertIndex < 0).ToList())
            {
                // Tags whose InsertIndex lies before 0 or past SpeechText's length are deleted
                // from tag_list itself, so the caller's list changes, and one dialog reports it.
                tag_list.Delete(w);
                illegal = true;
            }

            // 挿入位置が発音文章の長さを超えているものを削除
            foreach (CTagListElement w in tag_list.Where(w => maxlen < w.InsertIndex).ToList() )
            {
                tag_list.Delete(w);
                illegal = true;
            }

            // 不正なポーズ検出
            if (illegal)
            {
                CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.IllegalPositionTagDelete, "挿入位置が不正なタグ削除");
            }

            // ピクチャーボックスに書く内容（Image型）を初期化
            Bitmap[] bm = new Bitmap[_LineNum];

            // bmをピクチャーボックスに書くためのGraphicsクラス配列（各行に1個）
            Graphics[] g = new Graphics[_LineNum];

            // Each row gets its own bitmap, as wide as a full row and _CharSize tall to match its
            // strip. Both drawing passes write into these bitmaps, which replace the strips'
            // images at the end.
            for (int j = 0; j < _LineNum; j++)
            {
                // 行ごとにBitmapクラスのインスタンスを作る
                bm[j] = new System.Drawing.Bitmap(CalcCharWide() * CalcCharNumByLine(), _CharSize);

                // 行ごとにGraphicsクラスのインスタンスを作り，bmを関連づける
                g[j] = System.Drawing.Graphics.FromImage(bm[j]);
            }

            // 濃い灰色の線を引くためのペンオブジェクトを用意する
            Pen p = new Pen(Color.Black, DEFAULT_PEN_SIZE);

            // 第1ループ：強調タグ
            foreach (CTagListElement w in tag_list)
            {
                if (w.Tag == CTagListElement.VTML_TagSet.Accent && w.Type == CTagListElement.VTML_TagType.Start)
                {
                    switch (w.Value)    // 強調度
                    {
                        case 3:
                            p.Color = Color.FromArgb(255, 178, 178);
                            p.Width = 2;
                            break;

                        case 4:
                            p.Color = Color.FromArgb(255, 178, 178);
                            p.Width = 3;
                            break;

                        case 7:
                            p.Color = Color.Red;
                            p.Width = 4;
                            break;

                        case 8:
                            p.Color = Color.Red;
                            p.Width = 5;
                            break;
                    }

                    // 挿入位置が見つかるまで各行の発音文章の長さを加算
                    sum = 0;
                    // The start row is the first row whose running count passes InsertIndex, so
                    // with rows counting 5 and 4 a tag at offset 5 starts on row 1, column 0.
                    for (int i = 0; i < _LineNum; i++)
                    {
                        if (w.InsertIndex < (sum + CharNumInLine[i]))
                        {
                            line = i;
                            break;
                        }
                        sum = sum + CharNumInLine[i];
                    }

                    // 挿入列内での挿入桁番号を求める
                    index = w.InsertIndex - sum;

                    // 強調タグの線を引く
                    for (int k = w.InsertIndex; k < w.EndIndex; k++)
                    {
                        // Segments are drawn only under visible characters, so the break
                        // characters counted in CharNumInLine get none. Each segment lies at y =
                        // _CharSize minus the pen width; the first starts 1 pixel in and the last
                        // ends 1 pixel short.
                        if (index < TextBoxList[line].Text.Length)
                        {
                            if (k == w.InsertIndex)
                            {
                                g[line].DrawLine(p, index * CalcCharWide() + 1, _CharSize - p.Width, ((index + 1) * CalcCharWide()), _CharSize - p.Width);
                            }
                            else if (k == w.EndIndex - 1)
                            {
                                g[line].DrawLine(p, index * CalcCharWide(), _CharSize - p.Width, (((index + 1) * CalcCharWide()) - 1), _CharSize - p.Width);
                            }
                            else
                            {
                                g[line].DrawLine(p, index * CalcCharWide(), _CharSize - p.Width, ((index + 1) * CalcCharWide()), _CharSize - p.Width);
                            }
                        }

                        // The walk moves to the next row once the column reaches that row's
                        // CharNumInLine, so an accent spanning a break continues at column 0 of
                        // the row below.
                        if (index + 1 < CharNumInLine[line])
                        {
                            index++;
                        }
                        else
                        {
                            line++;
                            index = 0;
                        }
                    }
                }
            }

            // 第2ループ：強調タグ以外
            foreach (CTagListElement w in tag_list)
            {
                p.Color = SetPenColor(w.Tag);

                // ポーズ
                if (w.Tag == CTagListElement.VTML_TagSet.Pause)
                {
                    Image png;

                    // Second pass: a pause tag picks its image by PauseType, and any other type
                    // falls back to the first image.
                    switch (w.PauseType)
                    {
                        case CTagListElement.PauseTypeList.VTML_Long:
                            png = Resources.TS500メッセージ編集_ポーズ間隔1;        // 長い間 4点リーダー
                            break;

                        case CTagListElement.PauseTypeList.VTML_Mid:
                            png = Resources.TS500メッセージ編集_ポーズ間隔2;        // 普通の間 2点リーダー
                            break;

                        case CTagListElement.PauseTypeList.VTML_Short:
                            png = Resources.TS500メッセージ編集_ポーズ間隔3;        // 短い間 ・
                            break;

                        default:
                            png = Resources.TS500メッセージ編集_ポーズ間隔1;        // 保険
                            break;
                    }

                    if (w.Type == CTagListElement.VTML_TagType.Single)
                    {
                        // 挿入位置が見つかるまで各行の発音文章の長さを加算
                        sum = 0;
                        // Row search for a Single pause: a pause at the end of a row's visible
                        // text stays on that row instead of moving to the next. For a row with a
                        // break the limit is the offset before the break, so with row 0 "abc\r\n"
                        // counting 5, a pause at offset 3 is drawn at row 0, column 3, while
                        // offset 5 goes to row 1, column 0.
                        for (int i = 0; i < _LineNum; i++)
                        {
                            line = i;

                            // 改行が挿入された行含む場合

                            if (HasLineEnd[i])
                            {
                                // 最終文字の次の次だとそのままの列に出す
                                if (w.InsertIndex <= sum + CharNumInLine[i] - ENTER_INPUT_CHAR_OFFSET)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                // 最終文章の次だとそのままの列に出す
                                if (w.InsertIndex <= sum + CharNumInLine[i])
                                {
                                    break;
                                }
                            }

                            sum = sum + CharNumInLine[i];
                        }

                        // 挿入列内での挿入桁番号を求める
                        index = w.InsertIndex - sum;

                        // 画像を貼る
                        // 位置合わせのため半角字句で変更措置
                        g[line].DrawImage(png, index * CalcCharWide() - (this._FullWidthInputMode == true ? 4 : 5), 0);
                    }
                }
            }

            p.Dispose();    // ペンを解放

            // ピクチャーボックスにbmを与える．
            for (int j = 0; j < _LineNum; j++)
            {
                g[j].Dispose();       // Gを解放

                // The Graphics objects are released before their bitmaps are handed over, and each
                // strip's earlier image is disposed before the new bitmap replaces it.
                if (PictureBoxList[j].Image != null)
                {
                    PictureBoxList[j].Image.Dispose();   // 元のImageを解放
                }

                PictureBoxList[j].Image = bm[j];
            }
        }

        /// <summary>
        /// タグピクチャーを消去する
        /// </summary>
        public void ClearTagPicture()
        {
            // ピクチャーボックスに書く内容（Image型）を初期化
            Bitmap[] bm = new Bitmap[_LineNum];

            // bmをピクチャーボックスに書くためのGraphicsクラス配列（各行に1個）
            Graphics[] g = new Graphics[_LineNum];

            // Gives every strip a fresh blank bitmap of row size and disposes the previous image,
            // which removes all tag marks and leaves the text unchanged.
            for (int j = 0; j < _LineNum; j++)
            {
                // 行ごとにBitmapクラスのインスタンスを作る
                bm[j] = new System.Drawing.Bitmap(CalcCharWide() * CalcCharNumByLine(), _CharSize);

                // 行ごとにGraphicsクラスのインスタンスを作り，bmを関連づける
                g[j] = System.Drawing.Graphics.FromImage(bm[j]);
            }

            // ピクチャーボックスにbmを与える．
            for (int j = 0; j < _LineNum; j++)
            {
                g[j].Dispose();       // Gを解放

                if (PictureBoxList[j].Image != null)
                {
                    PictureBoxList[j].Image.Dispose();   // 元のImageを解放
                }

                PictureBoxList[j].Image = bm[j];
            }
        }

        // 挿入タグにより、ペンの色を決定する
        private Color SetPenColor(CTagListElement.VTML_TagSet tagset)
        {
            switch (tagset)
            {
                case CTagListElement.VTML_TagSet.Accent:
                    return this.AccentColor;

                case CTagListElement.VTML_TagSet.Phoneme:
                    return this.PhonemeColor;

                case CTagListElement.VTML_TagSet.Pitch:
                    return this.PitchColor;

                case CTagListElement.VTML_TagSet.SayAs:
                    return this.SayasColor;

                case CTagListElement.VTML_TagSet.Speed:
                    return this.SpeedColor;

                case CTagListElement.VTML_TagSet.Sub:
                    return this.SubColor;

                case CTagListElement.VTML_TagSet.Volume:
                    return this.VolumeColor;

                case CTagListElement.VTML_TagSet.Pause:
                    return this.PauseColor;

                default:
                    return Color.Black;
            }
        }

        //文章編集不可にしする
        public void SetEditUnenable()
        {
            // Disables every row of the current set and gives it the control background colour.
            foreach (TextBox TempControl in this.TextBoxList)
            {
                TempControl.Enabled = false;
                TempControl.BackColor = SystemColors.Control;
            }
        }

        //文章編集可能にする
        public void SetEditEnable()
        {
            // Always enables row 0, then every row up to the last text row, and the row after that
            // only when the last text row ends with a break: with GetLastLine() = 2, rows 0 to 2
            // are enabled, and row 3 only if HasLineEnd[2]. Rows further down keep their Enabled
            // state, but every row turns white.
            if (this.TextBoxList.Count != 0)
            {
                int tmp = GetLastLine() + 1;
                this.TextBoxList[0].Enabled = true;
                this.TextBoxList[0].BackColor = Color.White;
                for (int i = 1; i < this.TextBoxList.Count; i++)
                {
                    if (i < tmp || i == tmp && HasLineEnd[tmp - 1])
                    {
                        this.TextBoxList[i].Enabled = true;
                    }

                    this.TextBoxList[i].BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// カーソルを最上段に合わせる
        /// </summary>
        public void CursorSetTopLine()
        {
            // Scrolls the first strip into view, then puts the caret at row 0, column 0 with no
            // selection.
            pnlMainArea.ScrollControlIntoView(PictureBoxList[0]);

            // カーソルの設定
            SetCursor(0, 0);
            SetUndrag();
        }

        // カーソル表示
        private void SetCursor(int line, int index)
        {
            // Places the caret, records it as SelectLine and Select, and clears every row's
            // highlight, but leaves DragLine and DragSelect alone, so most callers follow with
            // SetUndrag. Column 0 of a disabled row below the first is redirected to the end of
            // the row above: (3, 0) on a disabled empty row becomes (2, CalcCharNumByLine()).
            try
            {
                // 行末なし文末以外
                if (!TextBoxList[line].Enabled && line != 0 && index == 0)
                {
                    line--;
                    index = CalcCharNumByLine();
                }

                // カーソル
                TextBoxList[line].Focus();
                TextBoxList[line].SelectionStart = index;
                SelectLine = line;
                Select = index;

                // ドラッグ状態を解除
                foreach (TextBox tb in TextBoxList)
                {
                    tb.SelectionLength = 0;
                }
            }
            catch (Exception ex)
            { }
        }

        // ドラッグ状態を解除
        private void SetUndrag()
        {
            // Collapses the selection onto the caret; SelectionLength then returns 0.
            DragLine = SelectLine;
            DragSelect = Select;
        }

        // ソートされた開始行を返す
        private int GetDragTopLine()
        {
            // The caret and the drag end can lie either way round, so these helpers sort them; the
            // top line is the smaller row.
            if (DragLine < SelectLine)
            {
                return DragLine;
            }
            else
            {
                return SelectLine;
            }
        }

        // ソートされたの終了行を返す
        private int GetDragEndLine()
        {
            if (DragLine < SelectLine)
            {
                return SelectLine;
            }
            else
            {
                return DragLine;
            }
        }

        // ソートされた文字列の始点インデックスを返して
        private int GetDragTopIndex()
        {
            // Returns the column of whichever end comes first: the drag end's column when it lies
            // on an earlier row, the smaller column when both ends share a row, and otherwise the
            // caret's column.
            if (DragLine < SelectLine)
            {
                return DragSelect;
            }
            // 同じ列をドラッグしている場合
            else if (SelectLine == DragLine)
            {
                if (DragSelect < Select)
                {
                    return DragSelect;
                }
                else
                {
                    return Select;
                }
            }
            return Select;
        }

        // 文章選択状態の生成
        private void SetSentenceDrag()
        {
            // Shows the range between caret and drag end as TextBox selections: the start row from
            // its column to its end, full rows in between, the end row up to its column, and no
            // highlight on the other rows up to the last text row. Rows below GetLastLine are not
            // touched. Focus then moves to the drag end row, so typed text over a downward
            // selection arrives at column 0 of the end row.
            int MaxLine = GetLastLine();

            // ドラッグ終了行がドラッグ開始行より下方に位置する場合
            if (DragLine > SelectLine)
            {

                // ドラッグ開始行より上方の選択を解除
                for (int i = 0; i < SelectLine; i++)
                {
                    TextBoxList[i].SelectionStart = 0;
                    TextBoxList[i].SelectionLength = 0;
                }

                // ドラッグ開始行の選択
                TextBoxList[SelectLine].SelectionStart = this.Select;
                TextBoxList[SelectLine].SelectionLength = TextBoxList[SelectLine].Text.Length - this.Select;

                // ドラッグ開始行の下方で、ドラッグ終了行よりも上方に位置する行の選択
                for (int i = SelectLine + 1; i < DragLine; i++)
                {
                    TextBoxList[i].SelectionStart = 0;
                    TextBoxList[i].SelectionLength = TextBoxList[i].Text.Length;
                }

                // ドラッグ終了行の選択
                TextBoxList[DragLine].SelectionStart = 0;
                TextBoxList[DragLine].SelectionLength = DragSelect;

                // ドラッグ終了行の下方の選択を解除
                for (int i = DragLine + 1; i <= MaxLine; i++)
                {
                    TextBoxList[i].SelectionStart = 0;
                    TextBoxList[i].SelectionLength = 0;
                }
            }
            // ドラッグ終了行がドラッグ開始行より上方に位置する場合
            else if (DragLine < SelectLine)
            {

                // ドラッグ開始行より下方の選択を解除
                for (int i = MaxLine; i > SelectLine; i--)
                {
                    TextBoxList[i].SelectionStart = 0;
                    TextBoxList[i].SelectionLength = 0;
                }

                // ドラッグ開始行の選択
                TextBoxList[SelectLine].SelectionStart = 0;
                TextBoxList[SelectLine].SelectionLength = this.Select;

                // ドラッグ開始行の上方で、ドラッグ終了行よりも下方に位置する行の選択
                for (int i = SelectLine - 1; i > DragLine; i--)
                {
                    TextBoxList[i].SelectionStart = 0;
                    TextBoxList[i].SelectionLength = TextBoxList[i].Text.Length;
                }

                // ドラッグ終了行の選択
                TextBoxList[DragLine].SelectionStart = DragSelect;
                TextBoxList[DragLine].SelectionLength = TextBoxList[DragLine].Text.Length - DragSelect;

                // ドラッグ終了行の上方の選択を解除
                for (int i = DragLine - 1; i >= 0; i--)
                {
                    TextBoxList[i].SelectionStart = 0;
                    TextBoxList[i].SelectionLength = 0;
                }
            }
            //ドラッグ終了行がドラッグ開始行と等しく，開始行，終了行ともに発音文章の後半を編集している場合
            else if (this.Select < this.DragSelect)
            {
                // When both ends share a row, the highlight runs from the smaller column to the
                // larger one, and every other text row is cleared.
                for (int i = 0; i <= MaxLine; i++)
                {
                    if (i == SelectLine)
                    {
                        TextBoxList[SelectLine].SelectionStart = Select;
                        TextBoxList[SelectLine].SelectionLength = DragSelect - Select;
                    }
                    else
                    {
                        TextBoxList[i].SelectionStart = 0;
                        TextBoxList[i].SelectionLength = 0;
                    }
                }
            }
            //ドラッグ終了行がドラッグ開始行と等しく，開始行，終了行ともに発音文章の前半を編集している場合
            else
            {
                for (int i = 0; i <= MaxLine; i++)
                {
                    if (i == SelectLine)
                    {
                        TextBoxList[SelectLine].SelectionStart = DragSelect;
                        TextBoxList[SelectLine].SelectionLength = Select - DragSelect;
                    }
                    else
                    {
                        TextBoxList[i].SelectionStart = 0;
                        TextBoxList[i].SelectionLength = 0;
                    }
                }
            }
            TextBoxList[DragLine].Focus();   //フォーカスをドラッグ終点行に移動させる
            return;
        }

        // 文字の幅をピクセル単位で算出する
        private int CalcCharWide()
        {
            // Half-width characters are half of _CharSize pixels wide, so with _CharSize 16 a
            // narrow character is 8 pixels and a wide one 16.
            if (this._FullWidthInputMode == false)
            {
                return (this._CharSize / 2);
            }
            else return this._CharSize;
        }

        // 1行に入力可能な文字数を算出する
        private int CalcCharNumByLine()
        {
            // Narrow rows hold twice CharNumByLine, so both row sets are equally wide:
            // CharNumByLine 20 gives 40 narrow or 20 wide characters, 320 pixels either way at
            // _CharSize 16.
            if (this._FullWidthInputMode == false)
            {
                return (this._CharNumByLine * 2);
            }
            else
            {
                return this._CharNumByLine;
            }
        }
        #endregion

        #region VIII Dispose method

        /// <summary>
        /// clean up any resources being used
        /// </summary>
        /// <param name="disposing"></param>
        /// <remarks></remarks>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu that was created with it in InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                // Only the shown row panel is in Controls, so both are released here.
                pnl_n.Dispose();
                pnl_w.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region XIV Control event
        // 入力モードが全角かどうか
        [Description("全角入力モード"), Browsable(true)]
        public bool FullWidthInputMode
        {
            get
            {
                return this._FullWidthInputMode;
            }
            set
            {
                // The flag is stored first because SetTextBox and CalcCharWide read it. The mode
                // change then goes through LineNum, which reallocates the row arrays and swaps row
                // set and panel through SetTextBox, emptying _SpeechText. The control is resized
                // to the new row width plus margin, and the empty text is drawn.
                this._FullWidthInputMode = value;
                //全半角モードを変更したら行数を変更する
                if (this._FullWidthInputMode == true)
                {
                    LineNum = LINE_MAX_WIDE;
                }
                else
                {
                    LineNum = LINE_MAX_NARROW;
                }
                // 文字の匹数
                this.Width = CalcCharNumByLine() * CalcCharWide() + 28; // 文字欄の右端のマージンを入れて設定
                this.pnlMainArea.Width = this.Width - this.pnlMainArea.Margin.Right - this.pnlMainArea.Margin.Left;

                SetViewText();    // 文字全角半角の変更を反映する
            }
        }

        //表示行数格納用
        [Description("入力行数"), Browsable(true)]
        public int LineNum
        {
            get
            {
                return this._LineNum;
            }
            set
            {
                // Reallocating CharNumInLine and HasLineEnd to the new count throws away the
                // layout, and SetTextBox then empties the text to match. The row TextBoxes are not
                // rebuilt here, since CreateItem takes their count from LINE_MAX_WIDE or
                // LINE_MAX_NARROW.
                this._LineNum = value;
                this.CharNumInLine = new int[_LineNum];
                this.HasLineEnd = new bool[_LineNum];
                for (int ii = 0; ii < _LineNum; ii++)
                {
                    CharNumInLine[ii] = 0;
                    HasLineEnd[ii] = false;
                }
                SetTextBox();
            }
        }
        //文字サイズ格納用
        [Description("文字サイズ"), Browsable(true)]
        public int CharSize
        {
            get
            {
                return this._CharSize;
            }
            set
            {
                // Pixel size of a full-width character. Multiplying it by 0.75 gives the font size
                // in points, the ratio of 72 points to 96 pixels per inch, so 16 px gives 12 pt.
                // Both row sets are rebuilt, the narrow set with half-size characters and twice as
                // many per row, and SetTextBox reselects the current set and empties the text.
                this._CharSize = value;
                this._CharSizePt = _CharSize * 0.75f;
                this.Width = CalcCharNumByLine() * CalcCharWide() + 28;
                this.pnlMainArea.Width = this.Width - this.pnlMainArea.Margin.Right - this.pnlMainArea.Margin.Left;
                CreateItem(pnl_w, pctList_w, txtList_w, LINE_MAX_WIDE, this._CharSize, this._CharNumByLine, ImeMode.Hiragana);
                CreateItem(pnl_n, pctList_n, txtList_n, LINE_MAX_NARROW, this._CharSize / 2, this._CharNumByLine * 2, ImeMode.Disable);
                SetTextBox();
            }
        }

        //文字数格納用
        [Description("文字数"), Browsable(true)]
        public int CharNumByLine
        {
            get
            {
                return this._CharNumByLine;
            }
            set
            {
                // Full-width characters per row. Like CharSize, this rebuilds both row sets, so
                // the rows exist only once both values are nonzero.
                this._CharNumByLine = value;
                this.Width = CalcCharNumByLine() * CalcCharWide() + 28;
                this.pnlMainArea.Width = this.Width - this.pnlMainArea.Margin.Right - this.pnlMainArea.Margin.Left;
                CreateItem(pnl_w, pctList_w, txtList_w, LINE_MAX_WIDE, this._CharSize, this._CharNumByLine, ImeMode.Hiragana);
                CreateItem(pnl_n, pctList_n, txtList_n, LINE_MAX_NARROW, this._CharSize / 2, this._CharNumByLine * 2, ImeMode.Disable);
                SetTextBox();
            }
        }

        //発音文章格納用
        [Description("発音文章"), Browsable(true)]
        public string SpeechText
        {
            get
            {
                return _SpeechText;
            }
            set
            {
                // Setting the text redraws the rows and puts the caret at the end with no
                // selection; GetCursorPosition turns offset Length into a row and column. The
                // value is stored as given, with no capacity or character check.
                _SpeechText = value;
                SetViewText();
                int tmp = 0;
                int tmp2 = 0;
                GetCursorPosition(_SpeechText.Length, ref tmp, ref tmp2);
                SetCursor(tmp, tmp2);
                SetUndrag();
            }
        }

        //ドラッグ状態で選択された行の番目の文字の文章上での位置
        [Description("先頭からカーソル位置またはドラッグの先頭までの文字数（改行コードも含む）"), Browsable(true)]
        public int CursorIndex
        {
            get
            {
                // Flat offset of the selection start, or of the caret when nothing is selected:
                // the rows above it counted with their breaks, plus the column. With rows counting
                // 5 ("abc" plus a break) and 4, and the caret at row 1, column 2, CursorIndex is
                // 7.
                return GetCharNum(GetDragTopLine()) + GetDragTopIndex();
            }

        }

        //ドラッグされている中央文字列の桁数を表示する
        [Description("ドラッグ中の文字数（改行コードも含む）"), Browsable(true)]
        public int SelectionLength
        {
            get
            {
                // Counts the characters between caret and drag end from CharNumInLine, so each
                // break inside the range counts 2, using the layout from the last SetViewText.
                // With the caret at row 0, column 3 in a row counting 7 (five characters and a
                // break) and the drag end at row 1, column 2, the result is (7 - 3) + 2 = 6.
                int selectionLength = 0;

                //ドラッグ終了行がドラッグ開始行より上方に位置している場合
                if (this.DragLine < this.SelectLine)
                {
                    selectionLength += this.CharNumInLine[this.DragLine] - this.DragSelect;
                    for (int i = this.DragLine+1; i < this.SelectLine; i++)
                    {
                        selectionLength += this.CharNumInLine[i];
                    }
                    selectionLength += this.Select;
                }
                else if (this.DragLine == this.SelectLine)
                {
                    selectionLength = Math.Abs(this.DragSelect - this.Select);
                }
                //ドラッグ終了行がドラッグ開始行より下方に位置している場合
                else
                {
                    selectionLength += this.CharNumInLine[this.SelectLine] - this.Select;
                    for (int i = this.SelectLine+1; i < this.DragLine; i++)
                    {
                        selectionLength += this.CharNumInLine[i];
                    }
                    selectionLength += this.DragSelect;
                }
                return selectionLength;
            }
        }

        /// <summary>
        /// ドラッグ中を示すフラグ
        /// </summary>
        [Description("ドラッグ中を示すフラグ"), Browsable(true)]
        public bool Dragging
        {
            get
            {
                return this._Dragging;
            }
            set
            {
                this._Dragging = value;
            }
        }

        //文章編集許可状態フラグ
        [Description("文章の編集を許可するかどうかのフラグ"), Browsable(true)]
        public bool EditEnable
        {
            get
            {
                return this._EditEnable;
            }
            set
            {
                // The flag is stored before the rows are updated because SetViewText later reads
                // _EditEnable to decide which rows to enable.
                this._EditEnable = value;
                if (this._EditEnable)
                {
                    SetEditEnable();
                }
                else
                {
                    SetEditUnenable();
                }
            }
        }

        //前回の入力文字
        private string PreKeyInputText;
        #endregion

        #region 自動生成
        /// <summary>
        /// pnlMainArea starts as the designer panel and is replaced by pnl_n or pnl_w in
        /// SetTextBox; cmsTextBox_ItemClicked tells the menu items apart by their Name.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// 各行の文章編集エリア（パネルボックス）
        /// </summary>
        /// <remarks></remarks>
        /// <para>PanelMainAreaパネル（System.Windows.Forms.Panel型）</para>
        private System.Windows.Forms.Panel pnlMainArea;
        private System.Windows.Forms.ContextMenuStrip cmsTextBox;
        private System.Windows.Forms.ToolStripMenuItem tsmCut;
        private System.Windows.Forms.ToolStripMenuItem tsmCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmPaste;
        private System.Windows.Forms.ToolStripMenuItem tsmDelete;
        /// <summary>
        /// The designer panel's MouseDown is wired to the same handler as pnl_n and pnl_w, and the
        /// panel is removed and disposed by the first SetTextBox call during construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMainArea = new System.Windows.Forms.Panel();
            this.cmsTextBox = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsTextBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMainArea
            // 
            this.pnlMainArea.AutoScroll = true;
            this.pnlMainArea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlMainArea.Location = new System.Drawing.Point(1, 1);
            this.pnlMainArea.Margin = new System.Windows.Forms.Padding(1);
            this.pnlMainArea.Name = "pnlMainArea";
            this.pnlMainArea.Size = new System.Drawing.Size(444, 154);
            this.pnlMainArea.TabIndex = 0;
            this.pnlMainArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlMainArea_MouseDown);
            // 
            // cmsTextBox
            // 
            this.cmsTextBox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmCut,
            this.tsmCopy,
            this.tsmPaste,
            this.tsmDelete});
            this.cmsTextBox.Name = "cmsTextBox";
            this.cmsTextBox.Size = new System.Drawing.Size(143, 92);
            this.cmsTextBox.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsTextBox_ItemClicked);
            // 
            // tsmCut
            // 
            this.tsmCut.Name = "tsmCut";
            this.tsmCut.Size = new System.Drawing.Size(142, 22);
            this.tsmCut.Text = "切り取り(&T)";
            // 
            // tsmCopy
            // 
            this.tsmCopy.Name = "tsmCopy";
            this.tsmCopy.Size = new System.Drawing.Size(142, 22);
            this.tsmCopy.Text = "コピー(&C)";
            // 
            // tsmPaste
            // 
            this.tsmPaste.Name = "tsmPaste";
            this.tsmPaste.Size = new System.Drawing.Size(142, 22);
            this.tsmPaste.Text = "貼り付け(&P)";
            // 
            // tsmDelete
            // 
            this.tsmDelete.Name = "tsmDelete";
            this.tsmDelete.Size = new System.Drawing.Size(142, 22);
            this.tsmDelete.Text = "削除(&D)";
            // 
            // CTextBoxForObnovikCmp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMainArea);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CTextBoxForObnovikCmp";
            this.Size = new System.Drawing.Size(446, 157);
            this.cmsTextBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
