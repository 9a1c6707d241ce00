using System.Collections.Generic;
using TS_500PC.Base;
using TS_500PC.Entities;

namespace TS_500PC.Logic
{
    /// <summary>入力値の範囲チェック(ProgramBase の MIN_* / MAX_* に対して)</summary>
    public class CInputCheckLogic
    {
        private string _ErrorMessage = string.Empty;
        public string ErrorMessage
        {
            get { return _ErrorMessage; }
        }

        /// <summary>回線設定のチェック</summary>
        public bool CheckLineData(List<T_LINEGROUP> LineGrpTbl)
        {
            foreach (T_LINEGROUP line in LineGrpTbl)
            {
                if (!InRange("回線番号", line.LineId, ProgramBase.MIN_LINE_LINEID, ProgramBase.MAX_LINE_LINEID)
                    || !InRange("グループ", line.GroupId, ProgramBase.MIN_LINE_GROUP, ProgramBase.MAX_LINE_GROUP))
                {
                    return false;
                }
            }
            return true;
        }

        private bool InRange(string item, int value, int min, int max)
        {
            if (value < min || value > max)
            {
                _ErrorMessage = string.Format("{0}({1})が範囲外です。({2}～{3})", item, value, min, max);
                return false;
            }
            return true;
        }
    }
}
