namespace TS_500PC.SoundLogic
{
    /// <summary>
    /// VTMLタグ 1 個。位置は文章(改行の \r\n も 2 文字と数える)の文字位置。
    /// 範囲タグは開始タグ(InsertIndex = 範囲の先頭、EndIndex = 範囲の末尾)と終了タグ(InsertIndex = EndIndex = 範囲の末尾)の組、
    /// ポーズなどは単独タグ(EndIndex = -1)。Tag・Type・PauseType の名前は文章ファイル(XML)に書かれる。
    /// </summary>
    public class CTagListElement
    {
        public enum VTML_TagSet
        {
            Accent,
            Break,
            Pause,
            Phoneme,
            Pitch,
            SayAs,
            SentenceEnd,
            Speed,
            Sub,
            Volume,
            ALLLowStressLongBreak,
            ALLLowStressShortBreak,
            LowStressBreak,
        }

        /// <summary>同じ位置では値の大きい種別から挿入する(終了タグが次の開始タグより前に来る)</summary>
        public enum VTML_TagType
        {
            Start,
            End,
            Single,
        }

        /// <summary>ポーズの種類(ポーズ間隔コンボの 大・中・小・削除 の順)</summary>
        public enum PauseTypeList
        {
            VTML_Long,
            VTML_Mid,
            VTML_Short,
            NOT_PAUSE,
        }

        /// <summary>アクセント強弱(vtml_accent の level)</summary>
        public enum AccentLevel
        {
            ExWeak = 3,
            Weak = 4,
            Middle = 5,
            Strong = 7,
            ExStrong = 8,
        }

        public VTML_TagSet Tag;
        public VTML_TagType Type;
        /// <summary>タグの値(無しは -1)</summary>
        public int Value;
        public int InsertIndex;
        /// <summary>範囲の末尾(無しは -1)</summary>
        public int EndIndex;
        public PauseTypeList PauseType;

        public CTagListElement(VTML_TagSet tag, VTML_TagType type, int value, int insertIndex, int endIndex, PauseTypeList pauseType)
        {
            Tag = tag;
            Type = type;
            Value = value;
            InsertIndex = insertIndex;
            EndIndex = endIndex;
            PauseType = pauseType;
        }

        /// <summary>コピー</summary>
        public CTagListElement(CTagListElement src)
            : this(src.Tag, src.Type, src.Value, src.InsertIndex, src.EndIndex, src.PauseType)
        {
        }

        /// <summary>終了タグ</summary>
        public CTagListElement(VTML_TagSet tag, int insertIndex)
            : this(tag, VTML_TagType.End, -1, insertIndex, insertIndex, PauseTypeList.NOT_PAUSE)
        {
        }

        /// <summary>開始タグ</summary>
        public CTagListElement(VTML_TagSet tag, int value, int insertIndex, int endIndex)
            : this(tag, VTML_TagType.Start, value, insertIndex, endIndex, PauseTypeList.NOT_PAUSE)
        {
        }
    }
}
