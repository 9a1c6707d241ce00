using System.Collections.Generic;
using System.Linq;
using static TS_500PC.SoundLogic.CTagListElement;

namespace TS_500PC.SoundLogic
{
    /// <summary>
    /// 文章に付けた VTML タグの一覧。文章の編集に合わせてタグの位置をずらす。
    /// </summary>
    public class CTagList : List<CTagListElement>
    {
        /// <summary>
        /// タグを追加する。end_index が -1 なら start_index の位置に単独タグ、それ以外は start_index～end_index の範囲タグ(開始・終了の組)。
        /// </summary>
        public void AddTagSet(VTML_TagSet tag, int value, int start_index, int end_index, PauseTypeList pause_type)
        {
            if (end_index == -1)
            {
                Add(new CTagListElement(tag, VTML_TagType.Single, value, start_index, -1, pause_type));
            }
            else
            {
                Add(new CTagListElement(tag, value, start_index, end_index));
                Add(new CTagListElement(tag, end_index));
            }
        }

        /// <summary>ファイルから読んだタグをそのまま追加する</summary>
        public void AddTag(VTML_TagSet tag, VTML_TagType type, int value, int insert_index, int end_index, PauseTypeList pause_type)
        {
            Add(new CTagListElement(tag, type, value, insert_index, end_index, pause_type));
        }

        /// <summary>
        /// タグを削除する。end_index が -1 なら start_index の位置の単独タグ、
        /// それ以外は start_index～end_index にかかる範囲タグを外す(範囲の外に残る部分は残す)。
        /// </summary>
        public void Delete(VTML_TagSet tag, int start_index, int end_index)
        {
            if (end_index == -1)
            {
                RemoveAll(x => x.Tag == tag && x.Type == VTML_TagType.Single && x.InsertIndex == start_index);
                return;
            }
            foreach (CTagListElement start in this.Where(x => x.Tag == tag && x.Type == VTML_TagType.Start
                && x.InsertIndex < end_index && start_index < x.EndIndex).ToList())
            {
                Delete(start);
                if (start.InsertIndex < start_index)
                {
                    AddTagSet(tag, start.Value, start.InsertIndex, start_index, start.PauseType);
                }
                if (end_index < start.EndIndex)
                {
                    AddTagSet(tag, start.Value, end_index, start.EndIndex, start.PauseType);
                }
            }
        }

        /// <summary>タグを削除する。範囲タグは開始・終了の組で削除する。</summary>
        public void Delete(CTagListElement element)
        {
            Remove(element);
            if (element.Type == VTML_TagType.Start)
            {
                RemoveAll(x => x.Tag == element.Tag && x.Type == VTML_TagType.End && x.InsertIndex == element.EndIndex);
            }
            else if (element.Type == VTML_TagType.End)
            {
                RemoveAll(x => x.Tag == element.Tag && x.Type == VTML_TagType.Start && x.EndIndex == element.InsertIndex);
            }
        }

        /// <summary>
        /// 文章の編集に合わせてタグの位置をずらす。
        /// length が正: index の直前に length 文字が挿入された(index は挿入後のカーソル位置)。
        /// length が負: index から -length 文字が削除された。削除された文字の上のタグは index に寄せ、空になった範囲タグは削除する。
        /// </summary>
        public void Update(int index, int length)
        {
            if (length > 0)
            {
                int pos = index - length;
                foreach (CTagListElement t in this)
                {
                    // 範囲の先頭・単独タグは挿入位置から後ろへ、範囲の末尾は挿入位置を越えたものだけずらす
                    if (t.Type != VTML_TagType.End && t.InsertIndex >= pos)
                    {
                        t.InsertIndex += length;
                    }
                    if (t.Type == VTML_TagType.End && t.InsertIndex > pos)
                    {
                        t.InsertIndex += length;
                    }
                    if (t.EndIndex != -1 && t.EndIndex > pos)
                    {
                        t.EndIndex += length;
                    }
                }
            }
            else if (length < 0)
            {
                foreach (CTagListElement t in this)
                {
                    t.InsertIndex = Shrink(t.InsertIndex, index, -length);
                    if (t.EndIndex != -1)
                    {
                        t.EndIndex = Shrink(t.EndIndex, index, -length);
                    }
                }
                foreach (CTagListElement empty in this.Where(x => x.Type == VTML_TagType.Start && x.InsertIndex == x.EndIndex).ToList())
                {
                    Delete(empty);
                }
                // 同じ位置に寄った単独タグは 1 つにする
                foreach (CTagListElement twin in this.Where((x, i) => x.Type == VTML_TagType.Single
                    && this.Take(i).Any(y => y.Type == VTML_TagType.Single && y.Tag == x.Tag && y.InsertIndex == x.InsertIndex)).ToList())
                {
                    Remove(twin);
                }
            }
        }

        private static int Shrink(int position, int index, int count)
        {
            if (position >= index + count)
            {
                return position - count;
            }
            return position > index ? index : position;
        }

        /// <summary>ポーズタグの値(ms)を種類ごとに設定し直す</summary>
        public void UpdatePauseTime(int short_time, int middle_time, int long_time)
        {
            foreach (CTagListElement t in this.Where(x => x.Tag == VTML_TagSet.Pause))
            {
                switch (t.PauseType)
                {
                    case PauseTypeList.VTML_Long:
                        t.Value = long_time;
                        break;
                    case PauseTypeList.VTML_Mid:
                        t.Value = middle_time;
                        break;
                    case PauseTypeList.VTML_Short:
                        t.Value = short_time;
                        break;
                }
            }
        }

        /// <summary>文字(char_index)にかかるアクセントと、その文字の前後のポーズを表示用の文字列にする</summary>
        public string GetTagInfo(int char_index)
        {
            List<string> info = new List<string>();
            foreach (CTagListElement t in this.Where(x => x.Tag == VTML_TagSet.Accent && x.Type == VTML_TagType.Start
                && x.InsertIndex <= char_index && char_index < x.EndIndex))
            {
                info.Add("アクセント：" + AccentName((AccentLevel)t.Value));
            }
            foreach (CTagListElement t in this.Where(x => x.Tag == VTML_TagSet.Pause
                && (x.InsertIndex == char_index || x.InsertIndex == char_index + 1)).OrderBy(x => x.InsertIndex))
            {
                info.Add(string.Format("ポーズ：{0}({1}ms)", PauseName(t.PauseType), t.Value));
            }
            return string.Join("\r\n", info);
        }

        private static string AccentName(AccentLevel level)
        {
            switch (level)
            {
                case AccentLevel.ExStrong: return "強い";
                case AccentLevel.Strong: return "やや強い";
                case AccentLevel.Weak: return "やや弱い";
                case AccentLevel.ExWeak: return "弱い";
                default: return "標準";
            }
        }

        private static string PauseName(PauseTypeList type)
        {
            switch (type)
            {
                case PauseTypeList.VTML_Long: return "大";
                case PauseTypeList.VTML_Mid: return "中";
                default: return "小";
            }
        }

        /// <summary>
        /// 貼り付けた文字(insert_index から insert_char_num 文字)にかかる範囲タグを、貼り付けた文字の前と後ろに分ける。
        /// 貼り付けた文字数だけ位置をずらすのは、先に通知される文章入力(Update)で済んでいる。
        /// </summary>
        public void SplitTag(int insert_index, int insert_char_num)
        {
            foreach (VTML_TagSet tag in this.Where(x => x.Type == VTML_TagType.Start).Select(x => x.Tag).Distinct().ToList())
            {
                Delete(tag, insert_index, insert_index + insert_char_num);
            }
        }
    }
}
