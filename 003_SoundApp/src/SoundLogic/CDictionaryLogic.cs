using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Microsoft.VisualBasic.FileIO;

namespace SoundApp.SoundLogic
{
    /// <summary>
    /// Keeps the user dictionary in memory in file order and reads and writes it as a
    /// comma-separated file in Shift_JIS.
    /// </summary>
    class CDictionaryLogic
    {
        // ------------------------------
        // property
        // ------------------------------ 

        /// <summary>
        /// パターンリスト
        /// </summary>
        public List<CDictionaryElement> WordList;

        /// <summary>
        /// エラー文字列参照用
        /// </summary>
        public string ErrorMessage;

        // ------------------------------
        // method
        // ------------------------------ 


        //--------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CDictionaryLogic()
        {
            WordList = new List<CDictionaryElement>();
            ErrorMessage = "";
        }

        //--------------------------------
        /// <summary>
        /// パターンリストに受け取った単語が存在するかを返す
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        public bool ExistSameWord(string word)
        {
            // The comparison is exact and case-sensitive, so "Tokyo" and "tokyo" count as
            // different words.
            return WordList.Any(x => x.Word.Equals(word));
        }

        //--------------------------------
        /// <summary>
        /// パターンリストに単語を追加する
        /// </summary>
        /// <param name="word"></param>
        /// <param name="pronun"></param>
        /// <param name="part"></param>
        public void AddWord(string word, string pronun, string part)
        {
            WordList.Add(
                new CDictionaryElement(word, pronun, part)
                );
        }

        //--------------------------------
        /// <summary>
        /// パターンリストの指定したインデックスに格納されている単語を変更する
        /// </summary>
        /// <param name="index"></param>
        /// <param name="word"></param>
        /// <param name="pronun"></param>
        /// <param name="part"></param>
        public void UpdateWord(int index, string word, string pronun, string part)
        {
            this.WordList[index].Word = word;
            this.WordList[index].Pronunciation = pronun;
            this.WordList[index].Part = part;
        }

        //--------------------------------
        /// <summary>
        /// パターンリストの指定した単語を検索し、
        /// 検索ヒットした要素番号を返却する
        /// </summary>
        /// <param name="word"></param>
        /// <param name="pronun"></param>
        /// <param name="part"></param>
        public int UpdateWord(string word, string pronun, string part)
        {
            // Only the first entry whose word matches is updated; -1 means no entry matched.
            for (int i = 0; i < WordList.Count; i++ )
            {
                if (WordList[i].Word.Equals(word))
                {
                    //更新
                    WordList[i].Pronunciation = pronun;
                    WordList[i].Part = part;
                    return i;
                }
            }

            return -1;
        }


        //--------------------------------
        /// <summary>
        /// パターンリストの指定したインデックスの要素を削除する
        /// </summary>
        /// <param name="index"></param>
        /// <returns>削除が行われたかを返します</returns>
        public bool DeleteWord(int index)
        {
            if (index >= 0 && index < WordList.Count)
            {
                this.WordList.RemoveAt(index);
                return true;
            }

            return false;
        }

        //--------------------------------
        /// <summary>
        /// パターンリストから単語を検索し、
        /// 検索に一致する要素を削除する
        /// </summary>
        /// <param name="word"></param>
        /// <returns>削除が行われたかを返します</returns>
        public bool DeleteWord(string word)
        {
            //検索に一致する値を削除する
            return this.WordList.Remove(
                (from x in this.WordList
                 where x.Word == word
                 select x).FirstOrDefault()
                );

        }

        //--------------------------------
        /// <summary>
        /// 辞書ファイルに記載されている内容をfileオブジェクトに設定する。
        /// ファイルの列構成は以下の通り
        /// WORD, PRONUNCIATION, PART
        /// </summary>
        /// <param name="file"></param>
        /// <returns>解析完了か否か</returns>
        public bool ReadDictionaryFile(string file)
        {
            //ファイルが存在すれば処理
            if (System.IO.File.Exists(file))
            {
                // Dictionary files are read and written in Shift_JIS, so both sides must use the
                // same encoding.
                TextFieldParser parser = new TextFieldParser(file, System.Text.Encoding.GetEncoding("Shift_JIS"));
                // The list is cleared only when the file exists; for a missing file the current
                // entries stay and the method still returns true.
                WordList.Clear();

                using (parser)
                {
                    //区切り文字はカンマとする
                    parser.TextFieldType = FieldType.Delimited;
                    parser.SetDelimiters(",");

                    // ファイルの終わりまで行を読み取る
                    while (!parser.EndOfData)
                    {
                        // Each row is handed to the element constructor as an array of fields, and
                        // quotes around fields are stripped by the parser.
                        WordList.Add(new CDictionaryElement(parser.ReadFields()));
                    }
                }
            }

            return true;
        }


        //--------------------------------
        /// <summary>
        /// ユーザ辞書リストで設定したパターンをユーザ辞書ファイルに書き出す
        /// ファイルの列構成は以下の通り
        /// WORD, PRONUNCIATION, PART
        /// </summary>
        /// <param name="file"></param>
        /// <returns>完了か否か</returns>
        public bool WriteDictionaryFile(string file)
        {
            //文字コードを指定する
            Encoding enc = Encoding.GetEncoding("Shift_JIS");

            //書き込むファイルを開く
            // using: a write error still closes the file
            using StreamWriter sr = new StreamWriter(file, false, enc);

            //内容を書きこむ
            foreach (CDictionaryElement item in WordList)
            {
                //ファイルに書き込む
                // Fields are always written inside quotes, with quotes inside a value doubled so the
                // parser reads the value back exactly.
                sr.Write("\"" + item.Word.Replace("\"", "\"\"") + "\",");
                sr.Write("\"" + item.Pronunciation.Replace("\"", "\"\"") + "\",");
                sr.Write("\"" + item.Part.Replace("\"", "\"\"") + "\"");

                //改行
                sr.Write("\r\n");
            }


            //閉じる
            sr.Close();

            // Always true: write errors come out as exceptions.
            return true;
        }

    }
}
