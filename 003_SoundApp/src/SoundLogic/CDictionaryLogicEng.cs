/*
 * Keeps an in-memory English dictionary split into two lists, loads it from a Shift_JIS
 * comma-separated file and saves it back there, and lets callers add, update and delete entries in
 * the editable list. ReadDictionaryFile sorts each row by its part field: rows whose part is "p"
 * go to ConstWordList and all others go to WordList. The add, update and delete methods change
 * WordList only. WriteDictionaryFile writes the WordList rows first and the ConstWordList rows
 * after them. Read and write each reset ErrorMessage to empty at the start, and on an exception
 * they return false and leave its text there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic.FileIO;
using System.IO;
namespace SoundApp.SoundLogic
{
    class CDictionaryLogicEng
    {
        public List<CDictionaryElementEng> WordList;
        /// <summary>
        /// The same encoding is used for reading and writing, so a file saved here reads back with
        /// the same characters.
        /// </summary>
        Encoding enc = Encoding.GetEncoding("Shift_JIS");
        /// <summary>
        /// Holds the rows whose part is "p"; only ReadDictionaryFile fills or clears this list.
        /// </summary>
        public List<CDictionaryElementEng> ConstWordList;
        /// <summary>
        /// Only p is compared against, through its ToString() text "p".
        /// </summary>
        public enum EnglishDictionaryCategory { a, p }
        public string ErrorMessage;
        public CDictionaryLogicEng()
        {
            WordList = new List<CDictionaryElementEng>();
            ConstWordList = new List<CDictionaryElementEng>();
            ErrorMessage = "";
        }
        /// <summary>
        /// Uses string.Equals, so the match is exact and case-sensitive: "Apple" does not match
        /// "apple".
        /// </summary>
        public bool ExistSameConstWord(string word)
        {
            return ConstWordList.Any(x => x.Word.Equals(word));
        }

        public bool ExistSameWord(string word)
        {
            return WordList.Any(x => x.Word.Equals(word));
        }
        public void AddWord(string word, string pronun, string part, string note = "")
        {
            WordList.Add(new CDictionaryElementEng(word, pronun, part, note));
        }
        /// <summary>
        /// Overwrites all four fields of the entry at that position, including Word, so this
        /// overload can also rename an entry.
        /// </summary>
        public void UpdateWord(int index,string word, string pronun, string part, string note = "")
        {
            WordList[index].Word = word;
            WordList[index].Pronunciation = pronun;
            WordList[index].Part = part;
            WordList[index].Notation = note;
        }
        /// <summary>
        /// Finds the entry by exact Word and replaces its other three fields. Only the first match
        /// is updated, and its index is returned, or -1 when no entry matches. Leaving out note
        /// clears any existing note to "".
        /// </summary>
        public int UpdateWord(string word, string pronun, string part, string note = "")
        {
            for (int i = 0; i < WordList.Count; i++)
            {
                if (WordList[i].Word.Equals(word))
                {
                    WordList[i].Pronunciation = pronun;
                    WordList[i].Part = part;
                    WordList[i].Notation = note;
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// An index outside 0..Count-1 returns false instead of throwing.
        /// </summary>
        public bool DeleteWord(int index)
        {
            if (index >= 0 && index < WordList.Count)
            {
                WordList.RemoveAt(index);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Removes only the first entry whose Word equals the given word.
        /// </summary>
        public bool DeleteWord(string word)
        {
            return WordList.Remove(WordList.Where(x => x.Word == word).FirstOrDefault());
        }
        /// <summary>
        /// A missing file is not an error: the method returns true, and both lists keep their
        /// current contents.
        /// </summary>
        public bool ReadDictionaryFile(string file)
        {
            ErrorMessage = string.Empty;
            try
            {
                if (File.Exists(file) == true)
                {
                    // Both lists are cleared, so a second read does not append the fixed entries again.
                    WordList.Clear();
                    ConstWordList.Clear();

                    using (var parser = new TextFieldParser(file, enc))
                    {
                        parser.TextFieldType = FieldType.Delimited;
                        parser.SetDelimiters(",");
                        // Each row becomes one entry. ReadFields splits the row on commas and
                        // accepts the double-quoted fields that WrapQuot writes.
                        while (parser.EndOfData == false)
                        {
                            var tmp = new CDictionaryElementEng(parser.ReadFields());
                            if (tmp.Part == EnglishDictionaryCategory.p.ToString())
                            {
                                ConstWordList.Add(tmp);
                            }
                            else
                            {
                                WordList.Add(tmp);
                            }

                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
        }

        public bool WriteDictionaryFile(string file)
        {
            ErrorMessage = string.Empty;
            try
            {
                using (var write = new StreamWriter(file, false, enc))
                {
                    string txt = string.Empty;
                    // Aggregate throws on an empty sequence, so each list is joined only when it
                    // has entries.
                    if (WordList.Count > 0)
                    {
                        // Editable rows are written with three fields, and a fourth only when the word
                        // has a note; fixed rows keep all four.
                        txt = WordList.Select(s => String.Join(",", new string[] { WrapQuot(s.Word), WrapQuot(s.Pronunciation), WrapQuot(s.Part) })
                            + (string.IsNullOrEmpty(s.Notation) ? "" : "," + WrapQuot(s.Notation))).Aggregate((a, b) => a + Environment.NewLine + b);
                        txt += Environment.NewLine;
                    }
                    if (ConstWordList.Count > 0)
                    {
                        txt += ConstWordList.Select(s => String.Join(",", new string[] { WrapQuot(s.Word), WrapQuot(s.Pronunciation), WrapQuot(s.Part), WrapQuot(s.Notation) })).Aggregate((a, b) => a + Environment.NewLine + b);
                        txt += Environment.NewLine;
                    }
                    // With both lists empty, the file is still created or truncated to zero
                    // length, because the writer was opened with append set to false.
                    if (txt.Length > 0)
                    {
                        write.Write(txt);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Wraps a field in double quotes and doubles any quote inside it, so say "hi" becomes "say
        /// ""hi""". This lets commas and quotes inside a word survive a read back.
        /// </summary>
        string WrapQuot(string txt)
        {
            return "\"" + txt.Replace("\"","\"\"") + "\"";
        }


    }
}
