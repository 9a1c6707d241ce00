using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoundApp.Control
{
    /// <summary>
    /// 音声レベル表示。Value(0～10、CDefines.LevelThreshold を超えた数)の数だけ目盛りを点け、
    /// Level にはそれまでの最大値を残して枠で示す(Value = 0 で消える)。
    /// </summary>
    public class CSoundLevelCmp : UserControl
    {
        private const int SegmentNum = 10;

        private int _Value;
        private int _Level;

        public CSoundLevelCmp()
        {
            DoubleBuffered = true;
            Size = new Size(240, 60);
        }

        /// <summary>表示するレベル</summary>
        public int Value
        {
            get { return _Value; }
            set
            {
                _Value = Math.Max(0, Math.Min(SegmentNum, value));
                _Level = _Value == 0 ? 0 : Math.Max(_Level, _Value);
                Invalidate();
            }
        }

        /// <summary>最大レベル</summary>
        public int Level
        {
            get { return _Level; }
            set
            {
                _Level = Math.Max(0, Math.Min(SegmentNum, value));
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int width = (ClientSize.Width - 2) / SegmentNum;
            for (int i = 0; i < SegmentNum; i++)
            {
                Rectangle segment = new Rectangle(1 + i * width, 1, width - 2, ClientSize.Height - 2);
                using (Brush brush = new SolidBrush(i < _Value ? Color.LimeGreen : Color.DimGray))
                {
                    e.Graphics.FillRectangle(brush, segment);
                }
                if (i == _Level - 1)
                {
                    e.Graphics.DrawRectangle(Pens.White, segment);
                }
            }
        }
    }
}
