/*
 * Turns Japanese text into speech audio through the native vt_jpn.dll engine and keeps a list of
 * VTML tags placed on that text. LoadVoiceText loads the engine for one speaker,
 * LoadUserDictionary adds a dictionary, and SetVoiceTextParam applies pitch, speed and volume
 * taken from SetTbl, which ReadSetting fills from the settings database. Speech goes either to a
 * raw stream file (CreateVoiceToRawFile), which CopyRawFileToPrivateFile can wrap with a private
 * header and the sentence, or straight to a file (CreateVoiceToWaveFile). Tag positions in
 * VtmlTagList count characters of the untagged text. UpdateTag, CopyTag and PasteTag keep those
 * positions in step with edits, and InsertTag renders them into marked-up text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using VoiceText;
using TS_500PC.SoundLogic;
using TS_500PC.Database;
using TS_500PC.Entities;
using TS_500PC.Base;
using System.Runtime.InteropServices;

namespace SoundApp.SoundLogic
{
    /// <summary>
    /// Holds the engine wrappers, the tag list and the settings list together, so one instance
    /// carries the loaded speaker's parameters and the tags of the sentence being edited. Failing
    /// operations report through a false return plus ErrorMessage rather than by throwing.
    /// </summary>
    public class CVoiceCreateLogic:SoundApp.Interface.IVoiceCreateLogic,IDisposable
    {
        #region "メンバ"

        /// <summary>
        /// VTMLタグリスト
        /// </summary>
        public CTagList VtmlTagList;

        /// <summary>
        /// コピーVTMLタグリスト
        /// </summary>
        public CTagList CopyTagList;

        /// <summary>
        /// 共通設定テーブル
        /// </summary>
        public List<T_SETTING> SetTbl;

        /// <summary>
        /// 所得用
        /// </summary>
        public List<T_SETTING> GetSetTbl { get { return SetTbl; } } 

        /// <summary>
        /// 1つ前の文章(Tag更新用)
        /// </summary>
        public string OldSentence;

        /// <summary>
        /// DB操作
        /// </summary>
        private CDbTable_Setting DBSetting;

        /// <summary>
        /// 文書長
        /// </summary>
        public int CreateLength;

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public string ErrorMessage;

        /// <summary>
        /// 破棄済みフラグ
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// shift-JIS
        /// </summary>
        private Encoding _enc = Encoding.GetEncoding("Shift-JIS");

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CVoiceCreateLogic()
        {
            // Both tag lists start empty. CopyTagList only gets content from CopyTag, so PasteTag
            // before any CopyTag adds no tags.
            this.VtmlTagList = new CTagList();
            this.CopyTagList = new CTagList();
            this.DBSetting = new CDbTable_Setting();

            // Seeds the six keys that SetVoiceTextParam and UpdatePauseTime look up by KeyName.
            // KeyValue is not set here, so ReadSetting has to run before those methods parse the
            // values, or int.Parse fails.
            SetTbl = new List<T_SETTING>();
            //初期化
            SetTbl.Add(new T_SETTING { Section = "Obnovik", KeyName = "Speed" });
            SetTbl.Add(new T_SETTING { Section = "Obnovik", KeyName = "Volume" });
            SetTbl.Add(new T_SETTING { Section = "Obnovik", KeyName = "Pitch" });
            SetTbl.Add(new T_SETTING { Section = "Obnovik", KeyName = "PouseLong" });
            SetTbl.Add(new T_SETTING { Section = "Obnovik", KeyName = "PouseMiddle" });
            SetTbl.Add(new T_SETTING { Section = "Obnovik", KeyName = "PouseShort" });

            // OldSentence starts empty, so the first UpdateTag call sees the whole new sentence as
            // inserted text.
            this.OldSentence = "";
            this.CreateLength = 0;

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CVoiceCreateLogic(CSqLite Db)
        {
            // Errors are logged and passed on to the caller, so no half-built object is returned.
            try
            {
                // Same set-up as the parameterless constructor, except that the settings table
                // object is built on the given database connection.
                this.VtmlTagList = new CTagList();
                this.CopyTagList = new CTagList();
                this.DBSetting = new CDbTable_Setting(Db);

                SetTbl = new List<T_SETTING>();
                //初期化
                SetTbl.Add(new T_SETTING { Section = "Obnovik", KeyName = "Speed" });
                SetTbl.Add(new T_SETTING { Section = "Obnovik", KeyName = "Volume" });
                SetTbl.Add(new T_SETTING { Section = "Obnovik", KeyName = "Pitch" });
                SetTbl.Add(new T_SETTING { Section = "Obnovik", KeyName = "PouseLong" });
                SetTbl.Add(new T_SETTING { Section = "Obnovik", KeyName = "PouseMiddle" });
                SetTbl.Add(new T_SETTING { Section = "Obnovik", KeyName = "PouseShort" });

                OldSentence = "";
                CreateLength = 0;

            }
            catch (Exception ex)
            {
                // Logs the namespace, class and method name with the message before rethrowing, so
                // the log shows which constructor failed.
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0, this.GetType().Namespace + "->" + this.GetType().Name + "->" +
                   System.Reflection.MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
                throw;
            }

        }

        /// <summary>
        /// リソース解放
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call do nothing, so the lists and the settings table
            // object are released at most once.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The null-conditional calls keep disposal from throwing when a field was
                    // never assigned, which can happen if the database constructor threw part way.
                    VtmlTagList?.Clear();
                    VtmlTagList = null;
                    CopyTagList?.Clear();
                    CopyTagList = null;
                    SetTbl?.Clear();
                    SetTbl = null;
                    DBSetting?.Dispose();
                    DBSetting = null;
                }
                // The flag is set even when disposing is false, but the class has no finalizer, so
                // only the Dispose(true) path is reached from Dispose().
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        #region "音声ライブラリ制御関連"
        /// <summary>
        /// Native loader taking the database as a path or memory block and the license as a path or
        /// memory block. VT_Load_JPN_TK uses the path form for the database and the memory form for
        /// the license.
        /// </summary>
        [DllImport("vt_jpn.dll", EntryPoint = "VT_LOADTTS_EXT_JPN", CallingConvention = CallingConvention.Cdecl, SetLastError = true )]
        private static extern short VT_LOADTTS_EXT_JPN_internal(int hWnd, int nSpeakerID, byte[] db_path, byte[] pDBPtr, int nDBSize, byte[] licensefile, byte[] pLicensePtr, int nLicenseSize);
        /// <summary>
        /// ライセンスチェック付きのＬｏａｄ
        /// </summary>
        /// <param name="pszParam"></param>
        /// <param name="hWnd"></param>
        /// <param name="nSpeakerID"></param>
        /// <param name="db_path"></param>
        /// <param name="licensefile"></param>
        /// <returns></returns>
        public static short VT_Load_JPN_TK(string pszParam, int hWnd, int nSpeakerID, byte[] db_path, byte[] licensefile)
        {
            //License header check
            if (Encoding.ASCII.GetString(licensefile).IndexOf(pszParam) == -1)
            {
                // -111 is returned without calling the native loader when the license bytes, read
                // as ASCII, do not contain pszParam. LoadVoiceText then reports it like any native
                // error code.
                return -111;
            }
            int license_filelength = licensefile.Length;
            // The database goes by path, with pDBPtr null and size -1. The license goes as
            // in-memory bytes with their length, and the license path is null.
            return VT_LOADTTS_EXT_JPN_internal(hWnd, nSpeakerID, db_path, null, -1, null, licensefile, license_filelength);
        }

        /// <summary>
        /// Voicetextの初期化
        /// </summary>
        /// <param name="talker"></param>
        /// <returns></returns>
        public bool LoadVoiceText(CDefines.Talker talker, string DBpath,string lisence)
        {

            //ライブラリの初期化
            int err = VT_Load_JPN_TK("Fentebex", 0, (int)talker, _enc.GetBytes(DBpath), Encoding.ASCII.GetBytes(lisence));

            // Any nonzero code, including the -111 from the header check, counts as failure. For
            // example the message reads "VT_LOADTTS ErrorCode : -111".
            if (err != 0)
            {
                ErrorMessage = "VT_LOADTTS ErrorCode : " + err.ToString() + "\r\n";
                return false;
            }

            return true;

        }
        /// <summary>
        /// 設定の読み込み
        /// </summary>
        /// <returns></returns>
        public void SetVoiceTextParam(CDefines.Talker talker)
        {
            // Each lookup takes the first SetTbl entry with that KeyName. First() throws when the
            // key is missing, and int.Parse throws when the stored value is not an integer.
            int speed = int.Parse(SetTbl.Where(x => x.KeyName == "Speed").Select(x => x.KeyValue).First());
            int volume = int.Parse(SetTbl.Where(x => x.KeyName == "Volume").Select(x => x.KeyValue).First());

            // The pause argument is the fixed CDefines.DefaultPause. The PouseShort, PouseMiddle
            // and PouseLong settings are used instead by UpdatePauseTime for pause tags.
            VoiceText.vt_jpn.VT_SetPitchSpeedVolumePause_JPN(int.Parse(SetTbl.Where(x => x.KeyName == "Pitch").Select(x => x.KeyValue).First()),
                                                         speed,
                                                         volume,
                                                         CDefines.DefaultPause, (int)talker);
        }

        /// <summary>
        /// ユーザ辞書のロード
        /// </summary>
        /// <param name="dictionaryFilePath"></param>
        /// <param name="dictionaryIndex"></param>
        /// <returns></returns>
        public bool LoadUserDictionary(string dictionaryFilePath, int dictionaryIndex)
        {
            //**ユーザ辞書の登録
            if (
                System.IO.File.Exists(dictionaryFilePath)
                && !(new System.IO.FileInfo(dictionaryFilePath).Length == 0)
                )
            {
                // The path is encoded as Shift-JIS bytes like the other texts passed to the
                // engine. A missing or zero-length file skips loading and still returns true.
                int err = VoiceText.vt_jpn.VT_LOAD_UserDict_JPN(dictionaryIndex, _enc.GetBytes(dictionaryFilePath));


                // Both 1 and -2 from the native call are accepted as success. Any other code sets
                // ErrorMessage and returns false.
                if (err != 1 && err != -2)
                {
                    ErrorMessage = "VT_LOAD_USERDICT ErrorCode : " + err.ToString() + "\r\n";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Voicetextの終了処理
        /// </summary>
        /// <param name="talker"></param>
        public void UnloadVoiceText(CDefines.Talker talker)
        {
            // Unloads the engine for the same speaker ID that LoadVoiceText passed as nSpeakerID.
            VoiceText.vt_jpn.VT_UNLOADTTS_JPN((int)talker);
        }

        /// <summary>
        /// ユーザ辞書のアンロード
        /// </summary>
        /// <param name="dictionaryIndex"></param>
        public bool UnloadUserDictionary(int dictionaryIndex)
        {
            //**ユーザ辞書の解放
            int err = VoiceText.vt_jpn.VT_UNLOAD_UserDict_JPN(dictionaryIndex);

            // Here 1 and -1 are the accepted results, unlike loading, which accepts 1 and -2.
            if (err != 1 && err != -1)
            {
                ErrorMessage = "VT_UNLOAD_USERDICT ErrorCode : " + err.ToString() + "\r\n";
                return false;
            }

            return true;
        }
        #endregion

        #region "テキスト→音声ファイル変換"
        /// <summary>
        /// 音声ファイル変換(RAW)
        /// </summary>
        /// <param name="text"　>変換テキスト</param>
        /// <param name="format">エンコード</param>
        /// <returns></returns>
        public bool CreateVoiceToRawFile(string text, string file, CWaveHeader.FormatFlag format)
        {
            //テキストコピー
            byte[] bytes = null;
            // rlen first receives the buffer size from the set-up call, then the byte count of
            // each chunk produced.
            int rlen;
            // Starting at 0 lets the loop below run at least once.
            int call_result = 0;
            // Only PCM8 and MU_LAW8 map to real codes. Any other format passes -1 to the engine.
            int fmt = FormatFlagToVT_BUFFER_API_FMT(format);
            // 0 on the first conversion call and 1 on every later call of the same text.
            int index_type = 0;

            //**ファイル生成
            //プライベートデータ生成に
            FileStream output_file = new FileStream(file, FileMode.Create);

            //**ファイル書き込み
            //▼バッファ初期化
            VoiceText.vt_jpn.VT_TextToBuffer_JPN(fmt //オーディオフォーマット
                , null //TEXTバッファ
                , null //VOICE BUFFER
                , out rlen       //VOICE BUFFER USED
                , -1
                , 0
                , -1
                , -1
                , -1
                , -1
                , -1
                , -1
                , -1
            );

            //▼バッファ作成
            bytes = new byte[rlen];

            //▼変換
            this.CreateLength = 0;
            // Calls the engine repeatedly with the same text while it returns 0, writing each
            // chunk as it comes. A result of 1 ends the loop as success, and any other value ends
            // it as an error.
            while (call_result == 0)
            {

                //**変換された文字列
                //変換結果・妥当性チェック
                call_result = VoiceText.vt_jpn.VT_TextToBuffer_JPN(fmt,//オーディオフォーマット
                                    _enc.GetBytes(text),//変換文: 全角文字　半角文字を含む
                                    bytes,//VOICE BUFFER
                                    out rlen,//VOICE BUFFER USED
                                    index_type,
                                    0,
                                    -1,
                                    -1,
                                    -1,
                                    -1,
                                    -1,
                                    CDefines.DictionaryIndex,
                                    -1
                                    );

                //**データ書き込み
                //データ書き込み
                output_file.Write(bytes, 0, rlen);
                // Running total of audio bytes. For example, chunks of 4,000, 4,000 and 1,200
                // bytes give 9,200 before the trailing alignment block is added.
                this.CreateLength += rlen;

                //**スレッド制御切り替え

                if (index_type == 0)
                {
                    // After the first call, index_type stays 1 for the rest of the loop.
                    index_type = 1;
                }
            }

            //**文書長書き込み
            byte[] sound_align = CCommonLogic.NonSoundAlignment((uint)this.CreateLength, CWaveHeader.FormatFlagToFormatId(format), CWaveHeader.ChannelNum.MONORAL, CWaveHeader.FormatFlagToFs(format), CWaveHeader.FormatFlagToBPS(format));
            // The alignment block from NonSoundAlignment is computed from the audio length and the
            // format's id, rate and bits, and is appended after the audio. CreateLength therefore
            // ends up covering the whole file.
            output_file.Write(sound_align, 0, sound_align.Length);
            this.CreateLength += sound_align.Length;

            //ファイルクローズ
            output_file.Close();

            // The result is checked only after the audio and alignment have been written and the
            // file closed. A failed conversion still leaves a file on disk, and the method returns
            // false.
            if (call_result != 1)
            {
                ErrorMessage = "VT_BUFFER ErrorCode : "
                            + call_result.ToString() + "\r\n";
                return false;
            }

            return true;

        }

        /// <summary>
        /// 音声ファイル生成(WAV)
        /// </summary>
        /// <param name="text">テキスト</param>
        /// <param name="file">出力ファイル名</param>
        /// <param name="format">変換フォーマット</param>
        public bool CreateVoiceToWaveFile(string text, string file, CWaveHeader.FormatFlag format)
        {


            // The engine writes the finished file itself. The text and the output path are both
            // passed as Shift-JIS bytes, and the format code comes from the file-API table, not
            // the buffer-API one.
            int conret = VoiceText.vt_jpn.VT_TextToFile_JPN(FormatFlagToVT_FILE_API_FMT(format), _enc.GetBytes(text),
                                _enc.GetBytes(file),
                                -1, -1, -1, -1, -1, CDefines.DictionaryIndex, -1);

            // Only 1 is treated as success. Any other code goes into ErrorMessage.
            if (conret != 1)
            {

                ErrorMessage = "VT_FILE ErrorCode : "
                            + conret.ToString() + "\r\n";

                return false;
            }

            return true;
        }

        /// <summary>
        /// ローデータ変換
        /// </summary>
        /// <param name="raw_file"></param>
        /// <param name="pri_file"></param>
        /// <param name="channel"></param>
        /// <param name="format"></param>
        /// <param name="washa"></param>
        /// <returns></returns>
        public bool CopyRawFileToPrivateFile(string raw_file, string pri_file,int channel, CWaveHeader.FormatFlag format
            , CWaveHeader.ObnovikFlag obnovikFlag,uint washa, string sentence
            )
        {

            // Fixed mono, 8 kHz, 8-bit values size the copy buffer below.
            int ch_num = (int)CWaveHeader.ChannelNum.MONORAL;
            CWaveHeader.Frequency frequency = CWaveHeader.Frequency.F8;
            CWaveHeader.BitPerSample bits_per_sample = CWaveHeader.BitPerSample.B8;


            //ファイルオープン
            // using: an error on the way still closes both files
            using FileStream output_file = new FileStream(pri_file, FileMode.Create);
            using FileStream input_file = new FileStream(raw_file, FileMode.Open);

            //**音声プライベートファイルヘッダ書き込み
            //ヘッダ作成
            CWaveHeader w_header = new CWaveHeader(CWaveHeader.GetProductName(washa), (uint)input_file.Length,
                                    CWaveHeader.FormatFlag.MU_LAW8, CWaveHeader.ChannelType.ObnovikRawFile, channel, CWaveHeader.ChannelNum.MONORAL,
                                    CWaveHeader.ProtectFlag.EnableMinPro, obnovikFlag, CWaveHeader.CreateFlag.Private, washa);
            // The header carries the raw file's full length as its data size. That length covers
            // the alignment block CreateVoiceToRawFile appended, because the whole raw file is
            // copied.
            byte[] header = w_header.GetPrivateFileHeader();

            //ファイル書き込み
            output_file.Write(header, 0, header.Length);

            //**生データ書き込み
            //生データ書き込みバッファに
            //length = ch_num * samplingFreq * bits_per_sample / 8(bit per byte)
            byte[] bytes = new byte[ch_num * (int)frequency * (int)bits_per_sample / 8];
            // Layout of the private file is header, then raw audio, then the sentence bytes.
            // Readers must use the header's length to find where the sentence starts.
            int read_len = 0;// バッファ長（仮）             
            // Copies in buffer-sized chunks and stops after the first read that returns fewer
            // bytes than the buffer. For example, with an 8,000-byte buffer a 10,000-byte file is
            // copied as 8,000 then 2,000 bytes. An exact multiple ends with one extra read of 0
            // bytes that writes nothing.
            do
            {
                read_len = input_file.Read(bytes, 0, bytes.Length);
                output_file.Write(bytes, 0, read_len);
            } while (read_len >= bytes.Length);
            
            //**文字列書き込み
            byte[] sentence_byte = Encoding.GetEncoding("SJIS").GetBytes(sentence);
            //ファイル書き込み
            output_file.Write(sentence_byte, 0, sentence_byte.Length);//**

            //メモリリリース
            input_file.Close();
            // These explicit Close calls and the using declarations both close the streams, and
            // closing an already closed FileStream again has no effect.
            output_file.Close();

            // Always true. Failures such as a missing raw file surface as exceptions from
            // FileStream, not as a false return.
            return true;
        }
        #endregion
        #region "ユーティリティ"
        /// <summary>
        /// FormatFlag→VT_BUFFER_API_FMT
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        private int FormatFlagToVT_BUFFER_API_FMT(CWaveHeader.FormatFlag format)
        {
            switch(format)
            {
                case CWaveHeader.FormatFlag.SPWX:
                    // -1 marks a format the buffer API does not support here. Only PCM8 and MU_LAW8
                    // map to real codes.
                    return -1;
                case CWaveHeader.FormatFlag.PCM8:
                    return 0;
                case CWaveHeader.FormatFlag.PCM_8K_A:
                    return -1;
                case CWaveHeader.FormatFlag.ADPCM_8K_2:
                    return -1;
                case CWaveHeader.FormatFlag.ADPCM_8K_4:
                    return -1;
                case CWaveHeader.FormatFlag.MU_LAW8:
                    return 2;
                case CWaveHeader.FormatFlag.PCM16:
                    return -1;
                case CWaveHeader.FormatFlag.PCM_16K_A:
                    return -1;
                case CWaveHeader.FormatFlag.ADPCM_16K_2:
                    return -1;
                case CWaveHeader.FormatFlag.ADPCM_16K_4:
                    return -1;  
            }
            // Reached for any FormatFlag value not listed, which also maps to -1.
            return -1;
        
        }

        /// <summary>
        /// FormatFlag→VT_FILE_API_FMT
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        private int FormatFlagToVT_FILE_API_FMT(CWaveHeader.FormatFlag format)
        {
            switch (format)
            {
                case CWaveHeader.FormatFlag.SPWX:
                    // The file API uses different codes from the buffer API for the same formats.
                    // Here PCM8 is 4 and MU_LAW8 is 8, and everything else is -1.
                    return -1;
                case CWaveHeader.FormatFlag.PCM8:
                    return 4;
                case CWaveHeader.FormatFlag.PCM_8K_A:
                    return -1;
                case CWaveHeader.FormatFlag.ADPCM_8K_2:
                    return -1;
                case CWaveHeader.FormatFlag.ADPCM_8K_4:
                    return -1;
                case CWaveHeader.FormatFlag.MU_LAW8:
                    return 8;
                case CWaveHeader.FormatFlag.PCM16:
                    return -1;
                case CWaveHeader.FormatFlag.PCM_16K_A:
                    return -1;
                case CWaveHeader.FormatFlag.ADPCM_16K_2:
                    return -1;
                case CWaveHeader.FormatFlag.ADPCM_16K_4:
                    return -1;
            }
            // Any unlisted value also maps to -1 for the file API.
            return -1;

        }

        /// <summary>
        /// タグ付きのテキストを作成
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public string InsertTag(string text)
        {
            // Tag positions refer to the plain text, so every insertion shifts later positions by
            // the length of the markup already inserted.
            string return_text = text;
            string make_tag = null;
            int tag_add_length = 0;

            // Tags are sorted by position, and ties by descending Type. Equal positions are then
            // emitted in that order, because each one is inserted after the markup added just
            // before it.
            foreach (CTagListElement tag in VtmlTagList.OrderBy(x => x.InsertIndex).ThenByDescending(t => t.Type)) 
            {
                make_tag = MakeTag(tag.Tag, tag.Type, tag.Value);
                // Example: a pitch start tag at 0 renders as 23 characters, so a matching end tag
                // stored at 4 is inserted at 27.
                int index_pos = tag.InsertIndex + tag_add_length;
                // A position before the start or past the end of the text shows a dialog and skips
                // that tag without adding to the offset. Inserting exactly at the text length is
                // allowed and appends.
                if (index_pos < 0 || return_text.Length < index_pos)
                {
                    CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.IllegalPositionTag,make_tag, "挿入位置が不正なタグ");
                }
                else
                {
                    return_text = return_text.Insert(index_pos, make_tag);
                    tag_add_length += make_tag.Length;
                }
            }

            return return_text;
        }

        /// <summary>
        /// タグ付きテキスト作成（再生用）
        /// </summary>
        /// <param name="text"></param>
        /// <param name="start_index"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public string InsertTag(string text,int start_index,int length)
        {
            // Selects tags whose position lies inside the requested span, counting both ends. A
            // tag sitting at start_index + length is kept and lands at the end of the substring.
            List<CTagListElement> enable_taglist = VtmlTagList.FindAll(x => start_index<= x.InsertIndex && x.InsertIndex <= start_index + length);
            // Substring throws when start_index and length run past the text, before any tag is
            // placed.
            string return_text = text.Substring(start_index,length);
            string make_tag = null;
            int tag_add_length = 0;

            foreach (CTagListElement tag in enable_taglist.OrderBy(x => x.InsertIndex).ThenByDescending(t => t.Type))
            {
                make_tag = MakeTag(tag.Tag, tag.Type, tag.Value);
                // Positions are made relative to the substring. For example, with start_index 10 a
                // tag at 12 is inserted at 2, plus the length of markup inserted so far.
                int index_pos = tag.InsertIndex - start_index + tag_add_length;

                if (index_pos < 0 || return_text.Length < index_pos)
                {
                    CMessageDialog.ShowMessageDialog(CMessageDialog.DialogMessage.IllegalPositionTag,make_tag, "挿入位置が不正なタグ");
                }
                else
                {
                    return_text = return_text.Insert(index_pos, make_tag);
                    tag_add_length += make_tag.Length;
                }

            }

            return return_text;

        }


        /// <summary>
        /// タグ付け
        /// </summary>
        /// <param name="tagNo"></param>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private string MakeTag(CTagListElement.VTML_TagSet tagNo,CTagListElement.VTML_TagType type,int value)
        {
            // Stays null when the tag type does not fit the tag, for example a Single request for
            // Accent or a Start request for Break.
            string make_tag = null;
            switch (tagNo)
            {
                case CTagListElement.VTML_TagSet.Accent:
                    #region

                    if (type == CTagListElement.VTML_TagType.Start)
                    {
                        // Each attribute takes the integer value as decimal text. For example,
                        // Accent with value 3 gives <vtml_accent level="3">.
                        make_tag = "<vtml_accent level=\"" + value.ToString() + "\">";
                    }
                    else if (type == CTagListElement.VTML_TagType.End)
                    {
                        make_tag = "</vtml_accent>";
                    }

                    break;
                #endregion
                case CTagListElement.VTML_TagSet.Break:
                    #region

                    if (type == CTagListElement.VTML_TagType.Single)
                    {
                        make_tag = "<vtml_break level=\"" + value.ToString() + "\"/>";
                    }

                    break;
            #endregion
                case CTagListElement.VTML_TagSet.Pause:
                    #region

                    if (type == CTagListElement.VTML_TagType.Single)
                    {
                        make_tag = "<vtml_pause time=\"" + value.ToString() + "\"/>";
                    }

                    break;
            #endregion
                case CTagListElement.VTML_TagSet.Phoneme:
                    #region

                    if (type == CTagListElement.VTML_TagType.Start)
                    {
                        make_tag = "<vtml_phoneme ph=\"" + value.ToString() + "\">";
                    }
                    else if (type == CTagListElement.VTML_TagType.End)
                    {
                        make_tag = "</vtml_phoneme>";
                    }

                    break;
            #endregion
                case CTagListElement.VTML_TagSet.Pitch:
                    #region

                    if (type == CTagListElement.VTML_TagType.Start)
                    {
                        make_tag = "<vtml_pitch value=\"" + value.ToString() + "\">";
                    }
                    else if (type == CTagListElement.VTML_TagType.End)
                    {
                        make_tag = "</vtml_pitch>";
                    }

                    break;
            #endregion
                case CTagListElement.VTML_TagSet.SayAs:
                    #region

                    if (type == CTagListElement.VTML_TagType.Start)
                    {
                        make_tag = "<vtml_sayas interpret-as=\"" + value.ToString() + "\">";
                    }
                    else if (type == CTagListElement.VTML_TagType.End)
                    {
                        make_tag = "</vtml_sayas>";
                    }

                    break;
            #endregion
                case CTagListElement.VTML_TagSet.SentenceEnd:
                    #region

                    if (type == CTagListElement.VTML_TagType.Single)
                    {
                        make_tag = "<vtml_sentend level=\"" + value.ToString() + "\"/>";
                    }

                    break;
            #endregion
                case CTagListElement.VTML_TagSet.Speed:
                    #region 

                    if (type == CTagListElement.VTML_TagType.Start)
                    {
                        make_tag = "<vtml_speed value=\"" + value.ToString() + "\">";
                    }
                    else if (type == CTagListElement.VTML_TagType.End)
                    {
                        make_tag = "</vtml_speed>";
                    }

                    break;
            #endregion
                case CTagListElement.VTML_TagSet.Sub:
                    #region 

                    if (type == CTagListElement.VTML_TagType.Start)
                    {
                        make_tag = "<vtml_sub alias=\"" + value.ToString() + "\">";
                    }
                    else if (type == CTagListElement.VTML_TagType.End)
                    {
                        make_tag = "</vtml_sub>";
                    }

                    break;
            #endregion
                case CTagListElement.VTML_TagSet.Volume:
                    #region 

                    if (type == CTagListElement.VTML_TagType.Start)
                    {
                        make_tag = "<vtml_volume value=\"" + value.ToString() + "\">";
                    }
                    else if (type == CTagListElement.VTML_TagType.End)
                    {
                        make_tag = "</vtml_volume>";
                    }

                    break;
            #endregion
                case CTagListElement.VTML_TagSet.ALLLowStressLongBreak:
                    #region 

                    if (type == CTagListElement.VTML_TagType.Single)
                    {
                        // The last three tags produce plain marker characters rather than VTML
                        // elements, and only for the Single type.
                        make_tag = "^^";
                    }

                    break;
# endregion
                case CTagListElement.VTML_TagSet.ALLLowStressShortBreak:
                    #region 

                    if (type == CTagListElement.VTML_TagType.Single)
                    {
                        make_tag = "^";
                    }
                    break;

            #endregion
                case CTagListElement.VTML_TagSet.LowStressBreak:
                    #region 

                    if (type == CTagListElement.VTML_TagType.Single)
                    {
                        make_tag = "/";
                    }
                    break;

            #endregion
            }

            return make_tag;
        }

        /// <summary>
        /// 音声タグを追加
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="value"></param>
        /// <param name="start_index"></param>
        /// <param name="end_index"></param>
        public void AddTag(CTagListElement.VTML_TagSet tag, int value, int start_index, int end_index
            ,CTagListElement.PauseTypeList pause_type)
        {
            // Stores positions as given. They must count characters of the untagged text, which is
            // what InsertTag and UpdateTag assume.
            VtmlTagList.AddTagSet(tag, value, start_index, end_index, pause_type);
        }

        /// <summary>
        /// タグ削除
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="start_index"></param>
        /// <param name="end_index"></param>
        public void DeleteTag(CTagListElement.VTML_TagSet tag, int start_index, int end_index)
        {
            VtmlTagList.Delete(tag, start_index, end_index);
        }

        /// <summary>
        /// 文章入力に合わせてタグの更新
        /// </summary>
        /// <param name="sentence"></param>
        /// <param name="index"></param>
        public void UpdateTag(string sentence,int index)
        {
            // Positive when characters were added and negative when removed. For example, going
            // from 10 to 13 characters calls Update with 3 at the edit index. This is only correct
            // if OldSentence holds the text as it was before this edit.
            int UpdateLength = sentence.Length - OldSentence.Length;

            VtmlTagList.Update(index, UpdateLength);
            // Saving the sentence makes the next call measure only the next edit.
            OldSentence = sentence;
        }

        /// <summary>
        /// タグをクリア
        /// </summary>
        public void ClearTag()
        {
            VtmlTagList.Clear();
        }

        /// <summary>
        /// 休符タグの値を設定ファイルから設定
        /// </summary>
        public void UpdatePauseTime()
        {
            // Passes the pause settings in the order short, middle, long. The same parse rules as
            // SetVoiceTextParam apply, so ReadSetting must have supplied numeric values.
            VtmlTagList.UpdatePauseTime(int.Parse(SetTbl.First(x => x.KeyName == "PouseShort").KeyValue), 
                                        int.Parse(SetTbl.First(x => x.KeyName == "PouseMiddle").KeyValue), 
                                        int.Parse(SetTbl.First(x => x.KeyName == "PouseLong").KeyValue)
                                        );
        }

        /// <summary>
        /// 任意文字列のタグ情報を取得
        /// </summary>
        /// <returns></returns>
        public string GetTagInfo(int char_index)
        {
            // The char_index is a position in the untagged text, like the stored tag positions.
            return VtmlTagList.GetTagInfo(char_index);
        }

        /// <summary>
        /// タグ情報を一時保管
        /// </summary>
        /// <param name="start_index"></param>
        /// <param name="copy_char_num"></param>
        public void CopyTag(int start_index,int copy_char_num)
        {
            // Clearing first means each copy replaces the previous one, so only the latest copied
            // span can be pasted.
            CopyTagList.Clear();

            //コピーとして切り取っていいVTMLタグリストを抽出
            List<CTagListElement> cutVTMLList = VtmlTagList.Where(x => start_index <= x.InsertIndex && x.InsertIndex <= start_index + copy_char_num).ToList();

            foreach (CTagListElement tag in cutVTMLList.Where(x => start_index <= x.InsertIndex && x.InsertIndex <= start_index + copy_char_num))
            {
                // Works on a copy so the live tag list keeps its own positions. The copy's
                // positions become relative to the start of the copied text.
                CTagListElement t = new CTagListElement(tag);
                t.InsertIndex -= start_index;
                t.EndIndex -= start_index;
                //最後のタグなら超えた分を切る
                if (t.EndIndex > copy_char_num)
                {
                    // Clamps spans that run past the copied text. With the example above, a span
                    // ending at 12 becomes 7 relative and is clamped to 4.
                    t.EndIndex = copy_char_num;
                }

                switch (tag.Type)
                {
                    case CTagListElement.VTML_TagType.Start:
                        //範囲の末尾以外のやつ
                        if (tag.InsertIndex != start_index + copy_char_num)
                        {
                            CopyTagList.Add(t);
                            //開始タグで終了タグが範囲内に無いやつは終了タグを補てんする
                            if (!cutVTMLList.Any(x => x.InsertIndex == tag.EndIndex && x.Tag == tag.Tag && x.Type == CTagListElement.VTML_TagType.End))
                            {
                                CopyTagList.Add(new CTagListElement(tag.Tag, copy_char_num));
                            }
                        }
                        break;
                    case CTagListElement.VTML_TagType.End:
                        //カーソル上以外のやつ
                        if (tag.InsertIndex != start_index)
                        {
                            CopyTagList.Add(t);
                            //終了タグで開始タグが無いやつはちゃんと補てんする
                            if (!cutVTMLList.Any(x => x.EndIndex == tag.EndIndex && x.Tag == tag.Tag && x.Type == CTagListElement.VTML_TagType.Start))
                            {
                                // The missing start is taken from the full list by matching Tag
                                // and EndIndex, so the rebuilt start at 0 keeps the original
                                // value, such as the pitch level.
                                CTagListElement start = VtmlTagList.FirstOrDefault(x => x.EndIndex == tag.EndIndex && x.Tag == tag.Tag && x.Type == CTagListElement.VTML_TagType.Start);
                                CopyTagList.Add(new CTagListElement(tag.Tag,start.Value,0, t.EndIndex));
                            }
                        }

                        break;
                    case CTagListElement.VTML_TagType.Single:
                        //カーソル上以外のやつ
                        if (tag.InsertIndex != start_index)
                        {
                            CopyTagList.Add(t);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// タグ情報を反映
        /// </summary>
        /// <param name="insert_index"></param>
        /// <param name="insert_char_num"></param>
        public void PasteTag(int insert_index,int insert_char_num)
        {
            //タグ情報の切断と挿入位置の調整(挿入位置)
            VtmlTagList.SplitTag(insert_index,insert_char_num);

            CTagListElement tag;

            //コピー元のタグと挿入位置を反映
            foreach (CTagListElement t in CopyTagList)
            {
                // Each paste adds new elements, so the same CopyTagList can be pasted again at
                // another place.
                tag = new CTagListElement(t);
                // Relative positions from CopyTag become absolute. For example, a copied tag at 1
                // pasted at index 20 lands at 21.
                tag.InsertIndex += insert_index;
                tag.EndIndex += insert_index;
                VtmlTagList.Add(tag);
            }
           
        }

        /// <summary>
        /// 共通設定の読み込み
        /// </summary>
        /// <returns></returns>
        public bool ReadSetting()
        {
            // SetTbl is passed by reference, so the settings table can fill or replace the list.
            // GetSetTbl and later lookups see whatever list it leaves there.
            if (!DBSetting.ReadSystemSetting(ref SetTbl))
            {
                //エラーメッセージ
                ErrorMessage = DBSetting.ErrorMessage;
                // On failure the table's own message is copied into ErrorMessage, and SetTbl keeps
                // whatever the call left in it.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 共通設定の書き込み
        /// </summary>
        /// <returns></returns>
        public bool WriteSetting()
        {
            // Writes the current SetTbl, including any values changed through GetSetTbl, since
            // that property returns the same list rather than a copy.
            if (!DBSetting.WriteSystemSetting(SetTbl))
            {
                //エラーメッセージ
                ErrorMessage = DBSetting.ErrorMessage;
                // ErrorMessage is overwritten only on failure. None of the methods here clear it
                // on success, so it can still hold an earlier error.
                return false;
            }
            return true;
        }
        #endregion
    }
}
