namespace SoundApp.SoundLogic
{
    /// <summary>
    /// One English dictionary row. The Notation column is optional, so rows have either 3 or 4
    /// fields.
    /// </summary>
    class CDictionaryElementEng
    {
        //------------------------------------------
        //属性
        //------------------------------------------
        /// <summary>
        /// ディクショナリーの単語
        /// </summary>
        public string Word;

        /// <summary>
        /// ディクショナリーの発音
        /// </summary>
        public string Pronunciation;

        /// <summary>
        /// 品詞
        /// </summary>
        public string Part;

        /// <summary>
        /// 記号
        /// </summary>
        public string Notation;

        /// <summary>
        /// カラム項目数3
        /// </summary>
        public const int ItemCount3 = 3;

        /// <summary>
        /// カラム項目数4
        /// </summary>
        public const int ItemCount4 = 4;



        /// <summary>
        /// カラム項目
        /// </summary>
        public enum DicItem
        {
            /// <summary>
            /// 単語
            /// </summary>
            WORD,
            /// <summary>
            /// 発音
            /// </summary>
            PRONUNCIATION,
            /// <summary>
            /// 品詞
            /// </summary>
            PART,
            /// <summary>
            /// 記号
            /// </summary>
            NOTATION,

        }


        //------------------------------------------
        //メソッド
        //------------------------------------------
        /// <summary>
        /// 受け取った値を各フィールドに格納する
        /// </summary>
        /// <param name="word"></param>
        /// <param name="pronun"></param>
        /// <param name="part"></param>
        /// <param name="note"></param>
        public CDictionaryElementEng(string word, string pronun, string part, string note = "")
        {
            Word = word;
            Pronunciation = pronun;
            Part = part;
            Notation = note;
        }



        /// <summary>
        /// 受け取った値を各フィールドに格納する
        /// </summary>
        /// <param name="word"></param>
        public CDictionaryElementEng(string[] word)
        {
            // Every field starts out empty, so a row with a field count other than 3 or 4 gives an
            // element whose fields are all empty strings instead of throwing.
            Word = "";
            Pronunciation = "";
            Part = "";
            Notation = "";


            // The DicItem values double as column indexes: WORD=0, PRONUNCIATION=1, PART=2,
            // NOTATION=3.
            if (word.Length == ItemCount3)
            {
                Word = word[(int)DicItem.WORD];
                Pronunciation = word[(int)DicItem.PRONUNCIATION];
                Part = word[(int)DicItem.PART];
                Notation = "";
            }
            else if 
            (word.Length == ItemCount4)
            {
                Word = word[(int)DicItem.WORD];
                Pronunciation = word[(int)DicItem.PRONUNCIATION];
                Part = word[(int)DicItem.PART];
                Notation = word[(int)DicItem.NOTATION];
            }
        }
    }
}
