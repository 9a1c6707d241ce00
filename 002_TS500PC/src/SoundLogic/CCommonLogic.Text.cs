using System.Linq;
using System.Text;

namespace TS_500PC.SoundLogic
{
    /// <summary>音声合成の文章の文字判定と話者</summary>
    public static partial class CCommonLogic
    {
        /// <summary>話者の文章を全角で入力するか(英語以外は全角)</summary>
        public static bool WideInputMode(Washa washa)
        {
            return washa != Washa.Washa_Nina;
        }

        /// <summary>話者の音声合成エンジンの話者ID(英語は Ashley、それ以外は日本語の Risa)</summary>
        public static CDefines.Talker GetObnovikTalker(uint washa)
        {
            return washa == (uint)Washa.Washa_Nina ? CDefines.Talker.Ashley : CDefines.Talker.Risa;
        }

        /// <summary>全角文字だけか(半角英数記号・半角カナ・制御文字を含まない)</summary>
        public static bool IsFullChar(string text)
        {
            return text.All(c => c > '\x7E' && !(c >= '\uFF61' && c <= '\uFF9F'));
        }

        /// <summary>英語の文章に使える文字(半角の英数字・記号・空白)だけか</summary>
        public static bool IsEnglishChar(string text)
        {
            return text.All(c => c >= '\x20' && c <= '\x7E');
        }

        /// <summary>英語の文章に使えない文字を取り除く(改行は残す)</summary>
        public static string ConvEnglishChar(string text)
        {
            return new string(text.Where(c => c == '\r' || c == '\n' || IsEnglishChar(c.ToString())).ToArray());
        }

        /// <summary>音声合成で使えない文字(Shift_JIS にない文字)を含むか。含めば err_chars にその文字を入れる。</summary>
        public static bool ContainSpecialChar(string text, ref string err_chars)
        {
            return ContainSpecialChar(text, 0, ref err_chars);
        }

        /// <summary>from 文字目以降に音声合成で使えない文字を含むか</summary>
        public static bool ContainSpecialChar(string text, int from, ref string err_chars)
        {
            Encoding sjis = Encoding.GetEncoding("Shift_JIS");
            StringBuilder err = new StringBuilder();
            for (int i = from; i < text.Length; i++)
            {
                string c = char.IsSurrogatePair(text, i) ? text.Substring(i, 2) : text.Substring(i, 1);
                if (sjis.GetString(sjis.GetBytes(c)) != c && err.ToString().IndexOf(c) < 0)
                {
                    err.Append(c);
                }
                i += c.Length - 1;
            }
            err_chars = err.ToString();
            return err.Length > 0;
        }

        /// <summary>2 つの文字列が最初に異なる位置(同じなら長さ)</summary>
        public static int GetFirstDifferentIndex(string a, string b)
        {
            int i = 0;
            while (i < a.Length && i < b.Length && a[i] == b[i])
            {
                i++;
            }
            return i;
        }

        /// <summary>空白(全角・半角)と改行だけか</summary>
        public static bool IsOnlySpaceAndLineEnd(string text)
        {
            return text.All(c => c == ' ' || c == '　' || c == '\r' || c == '\n');
        }
    }
}
