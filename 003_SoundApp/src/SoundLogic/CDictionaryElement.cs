/*
 * Holds one dictionary entry as a word, its pronunciation and its part. It is built either from
 * three separate strings or from a three-item array whose order follows the DicItem values.
 */
namespace SoundApp.SoundLogic
{
    class CDictionaryElement
    {
        public string Word;
        public string Pronunciation;
        public string Part;

        /// <summary>
        /// 辞書情報取得各要素
        /// </summary>
        public enum DicItem
        {
            WORD,
            PRONUNCIATION,
            PART
        }

        /// <summary>
        /// 辞書情報を保持するコンストラクタ
        /// </summary>
        /// <param name="word"></param>
        /// <param name="pronun"></param>
        /// <param name="part"></param>
        public CDictionaryElement(string word, string pronun, string part)
        {
            Word = word;
            Pronunciation = pronun;
            Part = part;
        }

        /// <summary>
        /// 辞書情報をstring配列から保持するコンストラクタ
        /// </summary>
        /// <param name="word"></param>
        public CDictionaryElement(string[] word)
        {
            // An array of any length other than three gives an entry with all three fields empty
            // rather than a partial one, and a null array throws NullReferenceException at the
            // Length check.
            if (word.Length == 3)
            {
                Word = word[(int)DicItem.WORD];
                Pronunciation = word[(int)DicItem.PRONUNCIATION];
                Part = word[(int)DicItem.PART];
            }
            else
            {
                Word = "";
                Pronunciation = "";
                Part = "";
            }
        }
    }
}
