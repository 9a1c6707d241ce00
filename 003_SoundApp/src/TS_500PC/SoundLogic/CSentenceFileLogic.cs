/*
 * Keeps a single in-memory XML document of voice sentences and reads and edits it for the rest of
 * the program. OpenSentenceFile loads an existing file, or CreateNewFile builds one holding ten
 * default template greetings and an empty user section. The Read methods then copy records into
 * caller-owned lists and tag lists; the Write, OverWrite, Delete and UpdateUserSentenceIndex
 * methods change the user section only in memory until SaveFile writes it out. The FileSentence
 * methods replace that same document with a one-sentence document parsed from, or serialized to, a
 * string, so an unsaved sentence file is lost when they run. Most methods catch exceptions, store
 * the message in ErrorMessage and return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;

namespace TS_500PC.SoundLogic
{
    /// <summary>
    /// Every method shares the Xdoc field, so an instance works on one document at a time, and a
    /// call that loads, parses or builds a new document replaces what earlier calls set up.
    /// </summary>
    class CSentenceFileLogic
    {
        /// <summary>
        /// One sentence record as the Read methods hand it back: the title attribute and the
        /// Message text of a Sentence element.
        /// </summary>
        public struct VoiceSentence
        {
            public string Title;
            public string Text;

            /// <summary>
            /// Sets both fields, so a record taken from the XML never has an unassigned member.
            /// </summary>
            public VoiceSentence(string title, string text)
            {
                this.Title = title;
                this.Text = text;
            }
        }

        // <VoiceCreateSentence>
        const String elmRoot = "VoiceCreateSentence";
        //   <Template>
        const String elmTemplate = "Template";
        /// <summary>
        /// The capacity attribute on Template and UserSentence. WriteUserSentence reads it from
        /// UserSentence to refuse new records once the count reaches it; no method shown here reads
        /// the one on Template.
        /// </summary>
        const String atrMax = "max";
        //     <Sentence>
        const String elmUserSentence = "UserSentence";
        /// <summary>
        /// Root of the one-sentence string document built by WriteFileSentence and read back by the
        /// ReadFileSentence methods; unlike the sentence file, its Sentence carries no number
        /// attribute.
        /// </summary>
        const String elmFileSentence = "FileSentence";
        /// <summary>
        /// Record element used under Template, UserSentence and FileSentence alike. Queries always
        /// first narrow to a section, because Descendants(elmSentence) on the root alone would mix
        /// the sections.
        /// </summary>
        const String elmSentence = "Sentence";
        //       <Message>
        const String elmMessage = "Message";
        //       <VTMLTag>
        const String elmVtmlTag = "VTMLTag";
        /// <summary>
        /// VTMLTag attributes. tag, type and insertIndex are always written. value and endIndex are
        /// written only when they are not -1, and pauseType only when it is not NOT_PAUSE. The
        /// readers treat a missing attribute as that same default, so omitting a default value
        /// loses nothing.
        /// </summary>
        const String atrType = "type";
        const String atrNumber = "number";
        const String atrTitle = "title";
        const String atrTag = "tag";
        const String atrValue = "value";
        const String atrInsertIndex = "insertIndex";
        const String atrEndIndex = "endIndex";
        const String atrPauseType = "pauseType";


        // Template sentences
        const String EngTemplate1 =
"Hello, this is FENTEBEX.\n" +
"Thank you for calling us, but our business hours have ended for today.\n" +
"Our business hours are from 9:00 a.m. to 5:00 p.m. on weekdays.\n" +
"We apologize for the inconvenience, but please call us again during business hours.\n" +
"Thank you for calling.";

        /// <summary>
        /// Each template is one Message whose sentences are joined by \n. ReadTemplateText returns
        /// the text with these \n breaks as they are, unlike ReadFileSentenceText, which turns them
        /// into \r\n.
        /// </summary>
        const String EngTemplate2 =
"Hello, this is FENTEBEX.\n" +
"Thank you for calling us, but our business hours have ended for today.\n" +
"We apologize for the inconvenience, but please call us again during business hours.\n" +
"Thank you for calling.";

        const String EngTemplate3 =
"Hello, this is FENTEBEX.\n" +
"Thank you for calling us, but we are closed on Saturdays, Sundays, and public holidays.\n" +
"Our business hours are from 9:00 a.m. to 5:00 p.m. on weekdays.\n" +
"We apologize for the inconvenience, but please call us again during business hours.\n" +
"Thank you for calling.";

        const String EngTemplate4 =
"Hello, this is FENTEBEX.\n" +
"Thank you for calling us, but we are closed on Saturdays, Sundays, and public holidays.\n" +
"We apologize for the inconvenience, but please call us again during business hours.\n" +
"Thank you for calling.";

        const String EngTemplate5 =
"Hello, this is FENTEBEX.\n" +
"Thank you for calling us, but we will be closed from Aug. 12 to Aug. 16 due to summer holidays.\n" +
"We will resume normal business hours from Aug. 17, so we apologize for the inconvenience, but please call us again.\n" +
"Thank you for calling.";

        const String EngTemplate6 =
"Hello, this is FENTEBEX.\n" +
"Thank you for calling us, but we will be closed from Aug. 12 to Aug. 16 due to summer holidays.\n" +
"We apologize for the inconvenience, but please call us again during our business hours.\n" +
"Thank you for calling.";

        const String EngTemplate7 =
"Hello, this is FENTEBEX.\n" +
"Thank you for calling us, but we will be closed from Dec. 30 to Jan. 3 due to New Year holidays.\n" +
"We will resume normal business hours from Jan. 4, so we apologize for the inconvenience, but please call us again.\n" +
"Thank you for calling.";

        const String EngTemplate8 =
"Hello, this is FENTEBEX.\n" +
"Thank you for calling us, but we will be closed from Dec. 30 to Jan. 3 due to New Year holidays.\n" +
"We apologize for the inconvenience, but please call us again during our business hours.\n" +
"Thank you for calling.";

        const String EngTemplate9 =
"Hello, this is FENTEBEX.\n" +
"Thank you for calling us, but we will be closed from Apr. 8 to Apr. 10 due to employee training.\n" +
"We will resume normal business hours from Apr. 11, so we apologize for the inconvenience, but please call us again.\n" +
"Thank you for calling.";

        const String EngTemplate10 =
"Hello, this is FENTEBEX.\n" +
"Thank you for calling us, but we will be temporarily closed from May 1 to May 2.\n" +
"We will resume normal business hours from May 3, so we apologize for the inconvenience, but please call us again.\n" +
"Thank you for calling.";


        /// <summary>
        /// These hold the same text as Title1 to Title10, so the English file gets the same titles
        /// as the Japanese one.
        /// </summary>
        const String EngTitle1 = "業務終了　Ａ";
        const String EngTitle2 = "業務終了　Ｂ";
        const String EngTitle3 = "土日祝日　Ａ";
        const String EngTitle4 = "土日祝日　Ｂ";
        const String EngTitle5 = "夏期休暇　Ａ";
        const String EngTitle6 = "夏期休暇　Ｂ";
        const String EngTitle7 = "年末年始　Ａ";
        const String EngTitle8 = "年末年始　Ｂ";
        const String EngTitle9 = "社員研修";
        const String EngTitle10 = "臨時休業";

        /// <summary>
        /// The Japanese texts keep ○ marks where the company name, dates and times go, while the
        /// English texts spell them out. Both sets are written only when CreateNewFile builds a new
        /// file.
        /// </summary>
        const string Template1 =
"はい、○○会社でございます。\n" +
"折角お電話いただきましたが、本日の業務は終了いたしました。\n" +
"当社の業務時間は、平日の午前○時○分から午後○時○分までとなっております。\n" +
"誠に恐れ入りますが、業務時間内に、改めてお電話をいただきますようお願いいたします。\n" +
"お電話ありがとうございました。";

        const string Template2 =
"はい、○○会社でございます。\n" +
"折角お電話いただきましたが、本日の業務は終了いたしました。\n" +
"恐れ入りますが、業務時間内に、改めてお電話をいただきますようお願いいたします。\n" +
"お電話ありがとうございました。";

        const string Template3 =
"はい、○○会社でございます。\n" +
"折角お電話いただきましたが、土曜、日曜、祝祭日はお休みをいただいております。\n" +
"なお、当社の業務時間は、平日の午前○時○分から午後○時○分までとなっております。\n" +
"誠に恐れ入りますが、業務時間内に、改めてお電話をいただきますようお願いいたします。\n" +
"お電話ありがとうございました。";

        const string Template4 =
"はい、○○会社でございます。\n" +
"折角お電話いただきましたが、土曜、日曜、祝祭日はお休みをいただいております。\n" +
"誠に恐れ入りますが、当社の業務時間内に、改めてお電話をいただきますようお願いいたします。\n" +
"お電話ありがとうございました。";

        const string Template5 =
"はい、○○会社でございます。\n" +
"折角お電話いただきましたが、○月○日から○月○日まで夏期休暇の為、お休みをいただいております。\n" +
"○月○日より平常業務となりますので、誠に恐れ入りますが、改めてお電話をいただきますようお願いいたします。\n" +
"お電話ありがとうございました。";

        const string Template6 =
"はい、○○会社でございます。\n" +
"折角お電話いただきましたが、○月○日から○月○日まで夏期休暇の為、お休みをいただいております。\n" +
"誠に恐れ入りますが、当社の業務時間内に、改めてお電話をいただきますようお願いいたします。\n" +
"お電話ありがとうございました。";

        const string Template7 =
"はい、○○会社でございます。\n" +
"折角お電話いただきましたが、○月○日から○月○日まで年末年始のお休みをいただいております。\n" +
"○月○日より平常業務となりますので、誠に恐れ入りますが、改めてお電話をいただきますようお願いいたします。\n" +
"お電話ありがとうございました。";

        const string Template8 =
"はい、○○会社でございます。\n" +
"折角お電話いただきましたが、○月○日から○月○日まで年末年始のお休みをいただいております。\n" +
"誠に恐れ入りますが、当社の業務時間内に、改めてお電話をいただきますようお願いいたします。\n" +
"お電話ありがとうございました。";

        const string Template9 =
"はい、○○会社でございます。\n" +
"折角お電話いただきましたが、○月○日から○月○日まで社員研修のためお休みをいただいております。\n" +
"○月○日より平常業務となりますので、誠に恐れ入りますが、改めてお電話をいただきますようお願いいたします。\n" +
"お電話ありがとうございました。";

        const string Template10 =
"はい、○○会社でございます。\n" +
"折角お電話いただきましたが、○月○日から○月○日まで臨時休業とさせていただいております。\n" +
"○月○日より平常業務となりますので、誠に恐れ入りますが、改めてお電話をいただきますようお願いいたします。\n" +
"お電話ありがとうございました。";


        const string Title1 = "業務終了　Ａ";
        const string Title2 = "業務終了　Ｂ";
        const string Title3 = "土日祝日　Ａ";
        const string Title4 = "土日祝日　Ｂ";
        const string Title5 = "夏期休暇　Ａ";
        const string Title6 = "夏期休暇　Ｂ";
        const string Title7 = "年末年始　Ａ";
        const string Title8 = "年末年始　Ｂ";
        const string Title9 = "社員研修";
        const string Title10 = "臨時休業";

        /// <summary>
        /// The one working document. It is replaced by OpenSentenceFile, CreateNewFile,
        /// ReadFileSentenceText, ReadFileSentenceTag and WriteFileSentence; the user-sentence edits
        /// change it in place.
        /// </summary>
        XDocument Xdoc;

        /// <summary>
        /// Set when a call fails. Apart from the constructor, nothing resets it, so after a later
        /// failure that sets no message of its own, it may still hold the text of an earlier
        /// failure.
        /// </summary>
        public string ErrorMessage;


        public CSentenceFileLogic()
        {
            this.ErrorMessage = "";
            // Starts with an empty document rather than null. Queries on it then find nothing: the
            // Read methods return true with the lists unchanged, and WriteUserSentence throws at
            // First() on the missing max attribute, catches the error and returns false.
            this.Xdoc = new XDocument();
        }

        // ファイルストリームを開く
        public bool OpenSentenceFile(String file, CDefines.VT_LANGUAGE language) {
            // An existing file is always loaded as it is. The language argument matters only when
            // the file is missing and a new one must be built.
            if (System.IO.File.Exists(file))
            {
                try
                {
                    // The assignment happens only after Load succeeds, so a corrupt or unreadable
                    // file leaves the previous document in Xdoc.
                    this.Xdoc = XDocument.Load(file);
                }
                catch (Exception e)
                {
                    this.ErrorMessage = e.Message;
                    return false;
                }
            }
            else
            {
                // A missing file is created on disk at once, so after a true result the path
                // exists and Xdoc holds the defaults.
                return this.CreateNewFile(file, language);
            }
            return true;
        }

        /// <summary>
        /// Builds the ten default greetings, in English or in Japanese for any other language
        /// value, plus an empty user section capped at 100 sentences, and saves them to file.
        /// Errors are not rethrown; false is returned and the cause left in ErrorMessage.
        /// </summary>
        public bool CreateNewFile(string file, CDefines.VT_LANGUAGE language)
        {
            try
            {
                // Only ENG selects the English texts; every other language value falls through to
                // the Japanese set. Both branches build the same structure: ten numbered Sentence
                // records under Template and an empty UserSentence element carrying only its max
                // attribute.
                if (language == CDefines.VT_LANGUAGE.ENG)
                {
                    // XDocument型変数の作成
                    Xdoc = new XDocument(
                        new XDeclaration("1.0", "Shift-JIS", "yes"),

                        new XElement(elmRoot,
                            new XElement(elmTemplate, new XAttribute(atrMax, CDefines.TemplateSentenceNum),
                        // record 1
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "1"),
                                    new XAttribute(atrTitle, EngTitle1),
                                    new XElement(elmMessage, EngTemplate1)
                                ),

                        // record 2
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "2"),
                                    new XAttribute(atrTitle, EngTitle2),
                                    new XElement(elmMessage, EngTemplate2)
                                ),

                        // record 3
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "3"),
                                    new XAttribute(atrTitle, EngTitle3),
                                    new XElement(elmMessage, EngTemplate3)
                                ),

                        // record 4
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "4"),
                                    new XAttribute(atrTitle, EngTitle4),
                                    new XElement(elmMessage, EngTemplate4)
                                ),

                        // record 5
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "5"),
                                    new XAttribute(atrTitle, EngTitle5),
                                    new XElement(elmMessage, EngTemplate5)
                                ),

                        // record 6
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "6"),
                                    new XAttribute(atrTitle, EngTitle6),
                                    new XElement(elmMessage, EngTemplate6)
                                ),

                        // record 7
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "7"),
                                    new XAttribute(atrTitle, EngTitle7),
                                    new XElement(elmMessage, EngTemplate7)
                                ),

                        // record 8
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "8"),
                                    new XAttribute(atrTitle, EngTitle8),
                                    new XElement(elmMessage, EngTemplate8)
                                ),

                        // record 9
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "9"),
                                    new XAttribute(atrTitle, EngTitle9),
                                    new XElement(elmMessage, EngTemplate9)
                                ),

                        // record 10
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "10"),
                                    new XAttribute(atrTitle, EngTitle10),
                                    new XElement(elmMessage, EngTemplate10)
                                )
                            ),

                            new XElement(elmUserSentence,
                                new XAttribute(atrMax, CDefines.UserSentenceNum)
                            )
                        )
                    );
                }
                else
                {
                    // XDocument型変数の作成
                    Xdoc = new XDocument(
                        new XDeclaration("1.0", "Shift-JIS", "yes"),

                        new XElement(elmRoot,
                            new XElement(elmTemplate, new XAttribute(atrMax, CDefines.TemplateSentenceNum),
                        // record 1
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "1"),
                                    new XAttribute(atrTitle, Title1),
                                    new XElement(elmMessage, Template1)
                                ),

                        // record 2
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "2"),
                                    new XAttribute(atrTitle, Title2),
                                    new XElement(elmMessage, Template2)
                                ),

                        // record 3
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "3"),
                                    new XAttribute(atrTitle, Title3),
                                    new XElement(elmMessage, Template3)
                                ),

                        // record 4
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "4"),
                                    new XAttribute(atrTitle, Title4),
                                    new XElement(elmMessage, Template4)
                                ),

                        // record 5
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "5"),
                                    new XAttribute(atrTitle, Title5),
                                    new XElement(elmMessage, Template5)
                                ),

                        // record 6
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "6"),
                                    new XAttribute(atrTitle, Title6),
                                    new XElement(elmMessage, Template6)
                                ),

                        // record 7
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "7"),
                                    new XAttribute(atrTitle, Title7),
                                    new XElement(elmMessage, Template7)
                                ),

                        // record 8
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "8"),
                                    new XAttribute(atrTitle, Title8),
                                    new XElement(elmMessage, Template8)
                                ),

                        // record 9
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "9"),
                                    new XAttribute(atrTitle, Title9),
                                    new XElement(elmMessage, Template9)
                                ),

                        // record 10
                                new XElement(elmSentence,
                                    new XAttribute(atrNumber, "10"),
                                    new XAttribute(atrTitle, Title10),
                                    new XElement(elmMessage, Template10)
                                )
                            ),

                            new XElement(elmUserSentence,
                                new XAttribute(atrMax, CDefines.UserSentenceNum)
                            )
                        )
                    );
                }

                // 保存
                this.Xdoc.Save(file);

            }
            catch (Exception e)
            {
                // The message can come from building the document or from Save. If Save fails,
                // Xdoc already holds the new document even though nothing was written.
                this.ErrorMessage = e.Message;
                return false;
            }
            return true;
        }

        public bool SaveFile(String file)
        {
            try 
            {
                // Writes whatever Xdoc holds at the moment, including the in-memory changes from
                // WriteUserSentence, OverWriteUserSentence, DeleteUserSentence and
                // UpdateUserSentenceIndex, which reach disk only through this call.
                this.Xdoc.Save(file);
            }
            catch (Exception e)
            {
                this.ErrorMessage = e.Message;
                return false;
            }
            return true;

        }


        public bool ReadTemplateText(ref List<VoiceSentence> sentence)
        {
            try
            {
                // The caller must size the list beforehand; this loop only replaces slots and
                // never adds any. Records may appear in any order, because each one goes to the
                // slot for its own number.
                foreach (XElement xEle1 in this.Xdoc.Descendants(elmTemplate).Descendants(elmSentence))
                {
                    // Number->Indexに変換
                    int number = Int32.Parse(xEle1.Attribute(atrNumber).Value);
                    // The number is 1-based. For example, number 3 replaces slot 2 through
                    // RemoveAt and Insert. With 10 slots, number 11 fails this test and returns
                    // false. Number 0 passes the test, but RemoveAt(-1) throws, and the catch
                    // below reports it.
                    if (number - 1 < sentence.Count)
                    {
                        sentence.RemoveAt(number - 1);
                        sentence.Insert(number - 1, new VoiceSentence(xEle1.Attribute(atrTitle).Value, xEle1.Element(elmMessage).Value));
                    }
                    else
                    {
                        // Records read before the bad one have already been written into the list,
                        // so on false the list may be partly updated.
                        this.ErrorMessage = "登録されているテンプレート数が合いません。\r\n";
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                this.ErrorMessage = e.Message;
                return false;
            }
            return true;
        }

        public bool ReadTemplateTag(int index, ref CTagList tag)
        {
            return true;
        }

        public bool ReadUserSentenceText(ref List<VoiceSentence> sentence)
        {
            try
            {
                // The same slot filling as ReadTemplateText, applied to the user section. When
                // there are fewer records than slots, the other slots keep what the caller put in
                // them.
                foreach (XElement xEle1 in this.Xdoc.Descendants(elmUserSentence).Descendants(elmSentence))
                {
                    // Number->Indexに変換
                    int number = Int32.Parse(xEle1.Attribute(atrNumber).Value);
                    if (number - 1 < sentence.Count)
                    {
                        sentence.RemoveAt(number - 1);
                        sentence.Insert(number - 1, new VoiceSentence(xEle1.Attribute(atrTitle).Value, xEle1.Element(elmMessage).Value));
                    }
                    else
                    {
                        this.ErrorMessage = "登録されている文章数が合いません。\r\n";
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                this.ErrorMessage = e.Message;
                return false;
            }
            return true;
        }

        public bool ReadUserSentenceTag(int index, ref CTagList tag)
        {
            try
            {
                // Takes a 0-based index and matches number index + 1. Index 0 selects the record
                // numbered 1.
                IEnumerable<XElement> query = from x in this.Xdoc.Descendants(elmUserSentence).Descendants(elmSentence)
                                              where int.Parse(x.Attribute(atrNumber).Value) == (index + 1)
                                              select x;
                // Any count other than one takes the else branch, including zero when no record
                // has that number, so a missing record and a duplicated number give the same
                // message.
                if (query.Count() == 1)
                {
                    // Adds to the caller's tag list without clearing it, so the caller should pass
                    // an empty list unless appending is intended.
                    foreach (XElement xEle1 in query.First().Elements(elmVtmlTag))
                    {
                        // The tag and type text must parse as member names of their enums, or
                        // Enum.Parse throws and the method returns false. Tags already added
                        // before the failing one stay in the list.
                        tag.AddTag((CTagListElement.VTML_TagSet)Enum.Parse(typeof(CTagListElement.VTML_TagSet), xEle1.Attribute(atrTag).Value),
                            (CTagListElement.VTML_TagType)Enum.Parse(typeof(CTagListElement.VTML_TagType), xEle1.Attribute(atrType).Value),
                            xEle1.Attributes(atrValue).Any() ? int.Parse(xEle1.Attribute(atrValue).Value) : -1,
                            int.Parse(xEle1.Attribute(atrInsertIndex).Value),
                            xEle1.Attributes(atrEndIndex).Any() ? int.Parse(xEle1.Attribute(atrEndIndex).Value) : -1,
                            xEle1.Attributes(atrPauseType).Any() ? (CTagListElement.PauseTypeList)Enum.Parse(typeof(CTagListElement.PauseTypeList), xEle1.Attribute(atrPauseType).Value) : CTagListElement.PauseTypeList.NOT_PAUSE
                            );
                    }
                }
                else
                {
                    this.ErrorMessage = "同じ番号の文章が複数存在しています。\r\n";
                    return false;
                }
            }
            catch (Exception e)
            {
                this.ErrorMessage = e.Message;
                return false;
            }
            return true;
        }


        public bool ReadUserSentenceTag(int type, int index, ref CTagList tag)
        {
            return true;
        }

        public bool WriteUserSentence(String title, String text, CTagList tag)
        {
            try
            {
                // The new number is the current count plus one. This assumes the numbers run 1..n
                // without gaps. For example, with records 1 and 3 left after a delete, the count
                // is 2 and the new record would also be numbered 3, so UpdateUserSentenceIndex has
                // to run after a delete.
                int sentence_num = this.Xdoc.Descendants(elmUserSentence).Elements(elmSentence).Count();
                int max_num = int.Parse(this.Xdoc.Descendants(elmUserSentence).Attributes(atrMax).First().Value);
                // With max 100 and 100 records, the method returns false here without setting
                // ErrorMessage, and nothing is added.
                if (max_num <= sentence_num)
                {
                    return false;
                }

               // Only the first UserSentence element takes new records.
               this.Xdoc.Descendants(elmUserSentence).First().Add(
                            new XElement(elmSentence,
                                new XAttribute(atrNumber, sentence_num + 1),
                                new XAttribute(atrTitle, title),
                                new XElement(elmMessage, text)
                            )
                        );

               foreach (CTagListElement t in tag)
               {
                   XElement temp = new XElement(elmVtmlTag, new XAttribute(atrTag, t.Tag),
                                                            new XAttribute(atrType, t.Type),
                                                            new XAttribute(atrInsertIndex, t.InsertIndex));
                   
                               if (t.Value != -1)
                               {
                                  temp.Add(new XAttribute(atrValue,t.Value));
                               }
                               if (t.EndIndex != -1)
                               {
                                   temp.Add(new XAttribute(atrEndIndex, t.EndIndex));
                               }
                               if (t.PauseType != CTagListElement.PauseTypeList.NOT_PAUSE)
                               {
                                   temp.Add(new XAttribute(atrPauseType, t.PauseType));
                               }

                               // Each tag is attached to the first record whose number equals the
                               // new number. When the numbers are contiguous, that is the record
                               // added above.
                               this.Xdoc.Descendants(elmUserSentence).Elements(elmSentence).Where(x => int.Parse(x.Attribute(atrNumber).Value) == sentence_num + 1).First().Add(temp);
               }
            }
            catch (Exception e)
            {
                this.ErrorMessage = e.Message;
                return false;
            }
            return true;
        }

        public bool WriteUserSentence(int type, String text, CTagList tag)
        {
            return true;
        }

        public bool OverWriteUserSentence(int index, String title, String text, CTagList tag)
        {
            try
            {
                // index is 0-based, like ReadUserSentenceTag, so index 2 overwrites the record
                // numbered 3. When no record matches, First() throws, and the method returns false
                // with nothing changed.
                XElement temp = this.Xdoc.Descendants(elmUserSentence).Elements(elmSentence).Where(x => int.Parse(x.Attribute(atrNumber).Value) == (index + 1)).First();
                temp.Attribute(atrTitle).Value = title;
                temp.Element(elmMessage).Value = text;
                // Removes all existing tags before the new ones are added, so the record ends up
                // with exactly the tags in the list. An empty list leaves it with none.
                temp.Elements(elmVtmlTag).Remove();
                foreach (CTagListElement t in tag)
                {
                    XElement temp2 = new XElement(elmVtmlTag, new XAttribute(atrTag, t.Tag),
                                                            new XAttribute(atrType, t.Type),
                                                            new XAttribute(atrInsertIndex, t.InsertIndex));

                    if (t.Value != -1)
                    {
                        temp2.Add(new XAttribute(atrValue, t.Value));
                    }
                    if (t.EndIndex != -1)
                    {
                        temp2.Add(new XAttribute(atrEndIndex, t.EndIndex));
                    }
                    if (t.PauseType != CTagListElement.PauseTypeList.NOT_PAUSE)
                    {
                        temp2.Add(new XAttribute(atrPauseType, t.PauseType));
                    }
                    // Changes made before an exception in this loop stay in the document, so a
                    // false result can follow a partly applied overwrite.
                    temp.Add(temp2);

                }
            }
            catch (Exception e)
            {
                this.ErrorMessage = e.Message;
                return false;
            }

            return true;
        }

        public bool OverWriteUserSentence(int type, int index, String text, CTagList tag)
        {
            return true;
        }


        /// <summary>
        /// Unlike the read and overwrite calls, this takes the 1-based number itself, not a 0-based
        /// index.
        /// </summary>
        public bool DeleteUserSentence(int index)
        {
            try
            {
                // When no record has this number, the method returns false without touching
                // ErrorMessage. A number attribute that does not parse throws and is reported
                // through the catch.
                if (this.Xdoc.Descendants(elmUserSentence).Elements(elmSentence).Any(x => int.Parse(x.Attribute(atrNumber).Value) == index))
                {
                    // Removes only the first record with that number and leaves a gap in the
                    // numbering. UpdateUserSentenceIndex closes the gap before the next
                    // WriteUserSentence.
                    this.Xdoc.Descendants(elmUserSentence).Elements(elmSentence).Where(x => int.Parse(x.Attribute(atrNumber).Value) == index).First().Remove();
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                this.ErrorMessage = e.Message;
                return false;
            }
            return true;
        }

        public bool UpdateUserSentenceIndex()
         {
             try
             {
                 int index = 1;
                 // OrderBy reads and sorts all records before the loop body runs, so renumbering
                 // inside the loop does not disturb the order. Numbers 1, 3, 4 become 1, 2, 3, and
                 // because the sort is stable, duplicates such as 1, 3, 3 become 1, 2, 3 in
                 // document order.
                 foreach (XElement value in this.Xdoc.Descendants(elmUserSentence).Elements(elmSentence).OrderBy(x => int.Parse(x.Attribute(atrNumber).Value)))
                 {
                     // Only the number attributes change; the elements stay where they are in the
                     // document.
                     value.Attribute(atrNumber).Value = index.ToString();
                     index++;
                 }
             }
             catch (Exception e)
             {
                 this.ErrorMessage = e.Message;
                 return false;
             }
             return true;
         }

        public bool DeleteUserSentence(int type, int index)
        {
            return true;
        }


        public bool ReadFileSentenceText(String doc, ref String text)
        {
            try
            {
                // Replaces the working document with the one parsed from the string. Any sentence
                // file loaded earlier and not yet saved is dropped, even when the parse fails
                // later in the call.
                this.Xdoc = XDocument.Parse(doc);
                // XML parsing turns line breaks into \n, so they are widened here. For example,
                // "a\nb" becomes "a\r\nb". When there is no message, First() throws and the method
                // returns false.
                text = this.Xdoc.Descendants(elmFileSentence).Descendants(elmSentence).Elements(elmMessage).First().Value.Replace("\n", "\r\n");
            }
            catch (Exception e)
            {
                this.ErrorMessage = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses the string again, just as ReadFileSentenceText does, so each of the two calls can
        /// be used alone on the same string.
        /// </summary>
        public bool ReadFileSentenceTag(String doc, ref CTagList tag)
        {
            try
            {
                this.Xdoc = XDocument.Parse(doc);
                IEnumerable<XElement> query = from x in this.Xdoc.Descendants(elmFileSentence).Descendants(elmSentence)
                                              select x;
                // Exactly one Sentence under FileSentence is accepted. A document with none or
                // with several takes the else branch.
                if (query.Count() == 1)
                {
                    foreach (XElement xEle1 in query.First().Elements(elmVtmlTag))
                    {
                        tag.AddTag((CTagListElement.VTML_TagSet)Enum.Parse(typeof(CTagListElement.VTML_TagSet), xEle1.Attribute(atrTag).Value),
                            (CTagListElement.VTML_TagType)Enum.Parse(typeof(CTagListElement.VTML_TagType), xEle1.Attribute(atrType).Value),
                            xEle1.Attributes(atrValue).Any() ? int.Parse(xEle1.Attribute(atrValue).Value) : -1,
                            int.Parse(xEle1.Attribute(atrInsertIndex).Value),
                            xEle1.Attributes(atrEndIndex).Any() ? int.Parse(xEle1.Attribute(atrEndIndex).Value) : -1,
                            xEle1.Attributes(atrPauseType).Any() ? (CTagListElement.PauseTypeList)Enum.Parse(typeof(CTagListElement.PauseTypeList), xEle1.Attribute(atrPauseType).Value) : CTagListElement.PauseTypeList.NOT_PAUSE 
                            );
                    }
                }
                else
                {
                    this.ErrorMessage = "同じ番号の文章が複数存在しています。\r\n";
                    return false;
                }
            }
            catch (Exception e)
            {
                this.ErrorMessage = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a fresh document with one unnumbered Sentence and its tags, and returns it as
        /// text for ReadFileSentenceText and ReadFileSentenceTag to parse. There is no try/catch
        /// here, so exceptions reach the caller. The shared Xdoc is left holding this document
        /// afterwards.
        /// </summary>
        public String WriteFileSentence(String text, CTagList tag)
        {
            // XDocument型変数の作成
            this.Xdoc = new XDocument(
                new XDeclaration("1.0", "Shift-JIS", "yes"),

                new XElement(elmRoot,
                    new XElement(elmFileSentence)
                )
            );
            this.Xdoc.Descendants(elmFileSentence).First().Add(
                    new XElement(elmSentence,
                        new XElement(elmMessage, text)
                    )
                );


            // Uses the same rule as the other writers: default values (-1 and NOT_PAUSE) are left
            // out and read back as those defaults.
            foreach (CTagListElement t in tag)
            {
                XElement temp = new XElement(elmVtmlTag, new XAttribute(atrTag, t.Tag),
                                                         new XAttribute(atrType, t.Type),
                                                         new XAttribute(atrInsertIndex, t.InsertIndex));

                if (t.Value != -1)
                {
                    temp.Add(new XAttribute(atrValue, t.Value));
                }
                if (t.EndIndex != -1)
                {
                    temp.Add(new XAttribute(atrEndIndex, t.EndIndex));
                }
                if (t.PauseType != CTagListElement.PauseTypeList.NOT_PAUSE)
                {
                    temp.Add(new XAttribute(atrPauseType, t.PauseType));
                }

                this.Xdoc.Descendants(elmFileSentence).Elements(elmSentence).First().Add(temp);
            }

            // XDocument.ToString() omits the XML declaration, so it is added here, followed by a
            // CRLF, to give a complete document string.
            return Xdoc.Declaration.ToString() + "\r\n" + Xdoc.ToString();

        }


    }
}
