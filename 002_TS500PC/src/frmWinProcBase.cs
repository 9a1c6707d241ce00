using System.Windows.Forms;
using TS_500PC.Base;

namespace TS_500PC
{
    /// <summary>
    /// 画面の基底クラス。キー・マウス操作を ProgramBase.LastCtrlTime に渡し、最終操作時刻を更新する。
    /// </summary>
    public class frmWinProcBase : Form
    {
        protected override void WndProc(ref Message m)
        {
            ProgramBase.LastCtrlTime(m);
            base.WndProc(ref m);
        }
    }
}
