/*
 * Wraps the English speech engine in vt_eng.dll: it loads the engine with a database path and an
 * in-memory license, loads and unloads user dictionaries, applies pitch, speed and volume, and
 * turns text into either a raw file it writes chunk by chunk or a wave file the engine writes
 * itself. SetTbl carries the six voice settings; ReadSetting fills it from the settings table, and
 * SetVoiceTextParam and UpdatePauseTime parse its values, so settings are read first. Failures
 * return false and leave text in ErrorMessage, and strings for the engine are encoded as
 * Shift-JIS, the license as ASCII.
 */
using SoundApp.Interface;
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using TS_500PC.SoundLogic;
using TS_500PC;
using TS_500PC.Base;
using TS_500PC.Entities;
using TS_500PC.Database;


namespace SoundApp.SoundLogic
{
    /// <summary>
    /// 音声ロジック(ホーヤ　英語)
    /// </summary>
    public class CVoiceCreateLogicEng : IVoiceCreateLogic, IDisposable
    {
        #region API関連
        
        /// <summary>
        /// vt_eng.dll内：ロードTTS生成を行う(ライセンスファイル文字列引数付き)
        /// </summary>
        /// <param name="hWnd">ウインドウハンドル</param>
        /// <param name="nSpeakerID">話者ID</param>
        /// <param name="db_path">データベースファイルのパス</param>
        /// <param name="pDBPtr">データベースファイルのポインタ</param>
        /// <param name="nDBSize">データベースファイルのサイズ</param>
        /// <param name="licensefile">ライセンスファイル文字列</param>
        /// <param name="pLicensePtr">ライセンスファイルポインタ</param>
        /// <param name="nLicenseSize">ライセンスファイルのサイズ</param>
        /// <returns>0:エラー無し それ以外:エラー有り</returns>
        [DllImport("vt_eng.dll", EntryPoint = "VT_LOADTTS_EXT_ENG", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        static extern short VT_LOADTTS_EXT_ENG_internal(Int32 hWnd, Int32 nSpeakerID, byte[] db_path, byte[] pDBPtr, Int32 nDBSize, byte[] licensefile, byte[] pLicensePtr, Int32 nLicenseSize);
        
        /// <summary>
        /// vt_eng.dll内：ライセンスファイルチェック
        /// 強制的に"Fentebex"ライセンスファイルチェックとしている
        /// </summary>
        /// <param name="pszParam">ライセンスファイル名チェック文字列</param>
        /// <param name="hWnd">ウインドウハンドル</param>
        /// <param name="nSpeakerID">話者ID</param>
        /// <param name="db_path">データベースファイルのパス</param>
        /// <param name="licensefile">ライセンスファイル文字列</param>
        /// <returns>0:エラー無し それ以外:エラー有り</returns>
        public static short VT_Load_ENG_TK(string pszParam, Int32 hWnd, Int32 nSpeakerID, byte[] db_path, byte[] licensefile)
        {
            //ライセンスファイルチェック
            if(Encoding.ASCII.GetString(licensefile).IndexOf(pszParam)==-1)
            {
                // Returns a local code without calling the native loader when the ASCII-decoded
                // license text does not contain pszParam; LoadVoiceText treats this, like any
                // non-zero code, as a failure.
                return -111;
            }

            Int32 length = licensefile.Length;

            // The license travels as a byte buffer with its length in the pointer slot, while the
            // license file name and database buffer are null and the database size is -1, so
            // db_path is the only database source passed.
            return VT_LOADTTS_EXT_ENG_internal(hWnd, nSpeakerID, db_path, null, -1, null, licensefile, length);
        }
        #endregion

        #region メンバ変数、プロパティ
        /// <summary>
        /// 音声タグ管理用リスト
        /// </summary>
        public CTagList VtmlTagList;
        /// <summary>
        /// コピーライトタグ管理用リスト
        /// </summary>
        public CTagList CopyTagList;
        /// <summary>
        /// 音声設定値管理用リスト
        /// </summary>
        public List<T_SETTING> SetTbl;
        /// <summary>
        /// 以前作成した文章
        /// </summary>
        public string OldSentence;
        /// <summary>
        /// T_SETTING操作用クラス
        /// </summary>
        private CDbTable_Setting DBSetting;
        /// <summary>
        /// 生成長
        /// </summary>
        public int CreateLength;
        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public string ErrorMessage;
        /// <summary>
        /// SetTbl取得プロパティ
        /// </summary>
        /// <returns></returns>
        public List<T_SETTING> GetSetTbl
        {
            get
            {
                // Returns the live list rather than a copy, so changes a caller makes to its
                // entries are what WriteSetting later saves.
                return this.SetTbl;
            }
        }
        #endregion

        /// <summary>
        /// エンコーディング(shift_jis)
        /// 文字列とbyte[]の変換をこのエンコードで変換しないとAPIの関数でエラーが出る
        /// </summary>
        Encoding _enc = Encoding.GetEncoding("Shift-JIS");  

        #region コンストラクタ
        /// <summary>
        /// ロジッククラスの初期化
        /// </summary>
        /// <param name="vtmlTagList">VTMLタグ管理用リスト</param>
        /// <param name="copyTagList">コピーライトタグ管理用リスト</param>
        public CVoiceCreateLogicEng(CTagList vtmlTagList, CTagList copyTagList)
        {
            try
            {
                this.VtmlTagList = vtmlTagList;
                this.CopyTagList = copyTagList;
                DBSetting = new CDbTable_Setting();
                // Seeds the six keys that the parsing methods look up with First, using the same
                // Pouse spelling; each entry has only Section and KeyName set here, so its value
                // comes from ReadSetting, and a removed key would make First throw
                // InvalidOperationException.
                SetTbl = new List<T_SETTING>()
                {
                    new T_SETTING() {Section="ObnovikEng",KeyName="Speed" },
                    new T_SETTING() {Section="ObnovikEng",KeyName="Volume" },
                    new T_SETTING() {Section="ObnovikEng",KeyName="Pitch" },
                    new T_SETTING() {Section="ObnovikEng",KeyName="PouseLong" },
                    new T_SETTING() {Section="ObnovikEng",KeyName="PouseMiddle" },
                    new T_SETTING() {Section="ObnovikEng",KeyName="PouseShort" }
                };
                // OldSentence is only assigned in the constructors, and CreateLength stays zero
                // until a raw file is made.
                OldSentence = "";
                CreateLength = 0;
                
            }
            catch (Exception ex)
            {
                // 言語 : 日本語 種別 : サウンドアプリエラー コード : 256 比較 : 0
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0, this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
                // 呼び出し元に返し、作りかけのオブジェクトを使わせない
                throw;
            }
        }

        /// <summary>
        /// ロジッククラスの初期化
        /// </summary>
        /// <param name="vtmlTagList">VTMLタグ管理用リスト</param>
        /// <param name="copyTagList">コピーライトタグ管理用リスト</param>
        public CVoiceCreateLogicEng(CSqLite Db, CTagList vtmlTagList, CTagList copyTagList)
        {
            try
            {
                this.VtmlTagList = vtmlTagList;
                this.CopyTagList = copyTagList;
                // Same setup as the other constructor, except that the settings table wrapper is
                // built on the given CSqLite connection instead of with no argument.
                DBSetting = new CDbTable_Setting(Db);
                SetTbl = new List<T_SETTING>()
                {
                    new T_SETTING() {Section="ObnovikEng",KeyName="Speed" },
                    new T_SETTING() {Section="ObnovikEng",KeyName="Volume" },
                    new T_SETTING() {Section="ObnovikEng",KeyName="Pitch" },
                    new T_SETTING() {Section="ObnovikEng",KeyName="PouseLong" },
                    new T_SETTING() {Section="ObnovikEng",KeyName="PouseMiddle" },
                    new T_SETTING() {Section="ObnovikEng",KeyName="PouseShort" }
                };
                OldSentence = "";
                CreateLength = 0;
            }
            catch (Exception ex)
            {
                // 言語 : 日本語 種別 : サウンドアプリエラー コード : 256 比較 : 0
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0, this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }
        #endregion

        #region パブリック関数
        /// <summary>
        /// vt_eng.dllに対して、辞書、バージョンライセンスファイルの読みこみを行う。
        /// </summary>
        /// <param name="talker">話者ID</param>
        /// <param name="DBpath">データベースファイルパス</param>
        /// <param name="lisence">ライセンスファイル文字列</param>
        /// <returns>true：成功 false：失敗</returns>
        public bool LoadVoiceText(CDefines.Talker talker, string DBpath, string lisence)
        {
            try
            {
                // Window handle 0 is passed, the talker enum value becomes the speaker ID, the
                // database path is Shift-JIS encoded and the license string ASCII encoded. For
                // example, a license string without the check text gives -111, so ErrorMessage
                // becomes "VT_LOADTTS ErrorCode : -111" plus CRLF and false is returned.
                Int32 error = VT_Load_ENG_TK("Fentebex", 0, (Int32)talker, _enc.GetBytes(DBpath), Encoding.ASCII.GetBytes(lisence));
                if (error != 0)
                {
                    this.ErrorMessage = "VT_LOADTTS ErrorCode : " + error.ToString() + "\r\n";
                    return false;
                }
                
                return true;
            }
            catch (Exception ex)
            {
                // 言語 : 日本語 種別 : サウンドアプリエラー コード : 256 比較 : 0
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0, this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
                // Exceptions from the native call, such as DllNotFoundException when vt_eng.dll
                // cannot be found, are logged and turned into false without setting ErrorMessage,
                // so it may still hold an earlier message.
                return false;
            }
        }

        /// <summary>
        /// vt_eng.dllを用いて、話者、話速、音量、抑揚の値をセットする
        /// </summary>
        /// <param name="talker">話者ID</param>
        public void SetVoiceTextParam(CDefines.Talker talker)
        {
            // There is no try block here: a missing key makes First throw, and a non-numeric value
            // makes int.Parse throw FormatException; both reach the caller.
            Int32 speed = int.Parse(this.SetTbl.Where(x => x.KeyName == "Speed").Select(x => { return x.KeyValue; }).First());
            Int32 vol = int.Parse(this.SetTbl.Where(x => x.KeyName == "Volume").Select(x => { return x.KeyValue; }).First());
            
            // Arguments go in the order pitch, speed, volume, pause, talker; the pause is the
            // fixed CDefines.DefaultPause, while the three Pouse settings are applied through the
            // tag list by UpdatePauseTime.
            ReadSpeaker.vt_eng.VT_SetPitchSpeedVolumePause_ENG(int.Parse(this.SetTbl.Where(x => x.KeyName == "Pitch").Select(x => { return x.KeyValue; }).First()), speed, vol, CDefines.DefaultPause, (int)talker);
        }

        /// <summary>
        /// ユーザ辞書登録
        /// </summary>
        /// <param name="dictionaryFilePath">ユーザ辞書ファイル名</param>
        /// <param name="dictionaryIndex">ユーザ辞書インデックス</param>
        /// <returns>処理結果</returns>
        public bool LoadUserDictionary(string dictionaryFilePath, int dictionaryIndex)
        {
            int ret;
            try
            {
                // A missing or zero-length dictionary file skips the native load and still returns
                // true, so an empty user dictionary is not an error.
                if (System.IO.File.Exists(dictionaryFilePath) && new System.IO.FileInfo(dictionaryFilePath).Length != 0)
                {
                    ret = ReadSpeaker.vt_eng.VT_LOAD_UserDict_ENG(dictionaryIndex, _enc.GetBytes(dictionaryFilePath));
                    // Only 1 and -2 count as success; any other return code is copied into
                    // ErrorMessage, and the method returns false without logging.
                    if (ret != 1 && ret != -2)
                    {
                        this.ErrorMessage = "VT_LOAD_USERDICT ErrorCode : " + ret.ToString() + "\r\n";

                        return false;
                    }
                    // The success line is written only when the engine was actually called.
                    ProgramBase.WriteTextLog(LogType.INFO, 1, 0, string.Format("VT_LOAD_USERDICT_ENG SUCCESS(File:{0} Index:{1})", dictionaryFilePath, dictionaryIndex));
                }
                return true;
            }
            catch (Exception ex)
            {
                // 言語 : 日本語 種別 : サウンドアプリエラー コード : 256 比較 : 0
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0, this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// vt_eng.dllに対して、音声処理DLLを解放する。
        /// </summary>
        /// <param name="talker">話者ID</param>
        public void UnloadVoiceText(CDefines.Talker talker)
        {
            try
            {
                // The method returns void, so failures are only logged, and callers get no signal
                // that the unload failed.
                ReadSpeaker.vt_eng.VT_UNLOADTTS_ENG((Int32)talker);
            }
            catch (Exception ex)
            {
                // 言語 : 日本語 種別 : サウンドアプリエラー コード : 256 比較 : 0
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0, this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
            }
        }

        /// <summary>
        /// ユーザ辞書アンロード
        /// </summary>
        /// <param name="dictionaryIndex">ユーザ辞書インデックス</param>
        /// <returns>処理結果</returns>
        public bool UnloadUserDictionary(int dictionaryIndex)
        {
            int ret;
            try
            {
                ret = ReadSpeaker.vt_eng.VT_UNLOAD_UserDict_ENG(dictionaryIndex);
                // Unlike loading, the accepted codes here are 1 and -1; anything else becomes the
                // ErrorMessage and false.
                if (ret != 1 && ret != -1)
                {
                    this.ErrorMessage = "VT_UNLOAD_USERDICT ErrorCode : " + ret.ToString() + "\r\n";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // 言語 : 日本語 種別 : サウンドアプリエラー コード : 256 比較 : 0
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0, this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Rawファイル生成メソッド
        /// </summary>
        /// <param name="text">文章</param>
        /// <param name="file">出力先ファイル</param>
        /// <param name="format">Rawフォーマット</param>
        /// <param name="talker">話者ID</param>
        /// <param name="dictionaryIndex">ユーザ辞書インデックス</param>
        /// <returns>処理結果</returns>
        public bool CreateVoiceToRawFile(string text, string file, CWaveHeader.FormatFlag format, CDefines.Talker talker, int dictionaryIndex)
        {
            try
            {
                byte[] buff = null;
                int ret = 0;
                // Only PCM8 and MU_LAW8 map to engine codes; other flags give -1, which is passed
                // to the engine unchanged.
                int api_format = this.FormatFlagToVT_BUFFER_API_FMT(format);
                int phase = 0;
                // FileMode.Create overwrites an existing file, and the using block closes it
                // before ret is checked, so a failed run still leaves a file behind.
                using (FileStream fs = new FileStream(file, FileMode.Create))
                {
                    int size;
                    // This call passes null text and buffer with phase -1, and only the size it
                    // returns is used, to allocate the chunk buffer for the loop.
                    ReadSpeaker.vt_eng.VT_TextToBuffer_ENG(api_format, null, null, out size, -1, 0, (int)talker, -1, -1, -1, -1, -1, -1);
                    buff = new byte[size];

                    // Reset so that CreateLength counts only the bytes of this file.
                    this.CreateLength = 0;
                    // The engine is called again while it returns 0, and every call's chunk is
                    // written, including the one that returns a non-zero code. For example,
                    // returns of 0, 0 and 1 with sizes 4000, 4000 and 1200 give three writes and a
                    // CreateLength of 9200 before padding, and the loop stops on the next pass.
                    while (true)
                    {
                        if (ret == 0)
                        {
                            // The text is re-encoded on every call, and the user dictionary index
                            // is passed only here, not in the sizing call.
                            ret = ReadSpeaker.vt_eng.VT_TextToBuffer_ENG(api_format, _enc.GetBytes(text), buff, out size, phase, 0, (int)talker, -1, -1, -1, -1, dictionaryIndex, -1);

                            fs.Write(buff, 0, size);
                            this.CreateLength += size;

                            //小声、大声などのパラメータは最初にセットするだけでよいはず。
                            //ボイステキストのポインタ合わせのために実施
                            if (phase == 0) phase = 1;
                        }
                        else
                        {
                            break;
                        }
                    }
                    // The padding length is derived from the bytes written so far together with
                    // the format's ID, sample rate and bits per sample for a mono stream; adding
                    // it to CreateLength keeps CreateLength equal to the total file size.
                    byte[] non_sound = CCommonLogic.NonSoundAlignment((uint)this.CreateLength, CWaveHeader.FormatFlagToFormatId(format), CWaveHeader.ChannelNum.MONORAL, CWaveHeader.FormatFlagToFs(format), CWaveHeader.FormatFlagToBPS(format)); //生成音声の末尾にダミー音声を付加する

                    fs.Write(non_sound, 0, non_sound.Length); //生成音声の末尾にダミー音声を付加する
                    this.CreateLength += non_sound.Length;
                }

                // Only 1 means success; since 0 keeps the loop running, any other value here is an
                // engine error code.
                if (ret != 1)
                {

                    this.ErrorMessage = "VT_BUFFER ErrorCode : " + ret.ToString() + "\r\n";
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, exceptions here are not logged; only their message is
                // kept.
                this.ErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Waveファイル生成メソッド
        /// </summary>
        /// <param name="text">文章</param>
        /// <param name="file">出力先ファイル</param>
        /// <param name="format">Waveフォーマット</param>
        /// <param name="talker">話者ID</param>
        /// <returns>処理結果</returns>
        public bool CreateVoiceToWaveFile(string text, string file, CWaveHeader.FormatFlag format, CDefines.Talker talker)
        {
            try
            {
                // The engine writes the file itself from a Shift-JIS path, always with the English
                // dictionary index from CDefines, so no padding is added and CreateLength is not
                // changed.
                int ret = ReadSpeaker.vt_eng.VT_TextToFile_ENG(this.FormatFlagToVT_FILE_API_FMT(format), _enc.GetBytes(text), _enc.GetBytes(file), (int)talker, -1, -1, -1, -1, CDefines.DictionaryIndexEng, -1);
                if (ret != 1)
                {
                    this.ErrorMessage = "VT_FILE ErrorCode : " + ret.ToString() + "\r\n";
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                // 言語 : 日本語 種別 : サウンドアプリエラー コード : 256 比較 : 0
                ProgramBase.WriteTextLog(LogType.ERROR, 256, 0, this.GetType().Namespace + "->" + this.GetType().Name + "->" + MethodBase.GetCurrentMethod().Name + "():" + ex.Message);
                return false;
            }
        }
        #endregion

        #region プライベート関数
        /// <summary>
        /// vt_eng.dll内の音声生成api用のAPI_FMT定数に変換する
        /// </summary>
        /// <param name="FormatFlag">拡張子、サンプリングレート、ビットレートを含んだフラグ</param>
        /// <returns>API_FMT定数</returns>
        private int FormatFlagToVT_BUFFER_API_FMT(CWaveHeader.FormatFlag format)
        {
            int api_fmt;
            // PCM8 maps to 0 and MU_LAW8 to 2; every other flag, including the Raw and Wave ones,
            // falls to -1.
            switch (format)
            {
                case CWaveHeader.FormatFlag.Raw8k:
                    api_fmt = -1;
                    break;
                case CWaveHeader.FormatFlag.PCM8:
                    api_fmt = 0;
                    break;
                case CWaveHeader.FormatFlag.Wave8k:
                    api_fmt = -1;
                    break;
                case CWaveHeader.FormatFlag.Raw16k:
                    api_fmt = -1;
                    break;
                case CWaveHeader.FormatFlag.MU_LAW8:
                    api_fmt = 2;
                    break;
                case CWaveHeader.FormatFlag.Wave16k:
                    api_fmt = -1;
                    break;
                default:
                    api_fmt = -1;
                    break;
            }
            return api_fmt;
        }

        /// <summary>
        /// vt_eng.dll内の音声生成api用のAPI_FMT定数に変換する
        /// </summary>
        /// <param name="FormatFlag">拡張子、サンプリングレート、ビットレートを含んだフラグ</param>
        /// <returns>API_FMT定数</returns>
        private int FormatFlagToVT_FILE_API_FMT(CWaveHeader.FormatFlag format)
        {
            int api_fmt;
            // The file API uses different codes for the same two formats: PCM8 gives 4 and MU_LAW8
            // gives 8, and the rest give -1.
            switch (format)
            {
                case CWaveHeader.FormatFlag.Raw8k:
                    api_fmt = -1;
                    break;
                case CWaveHeader.FormatFlag.PCM8:
                    api_fmt = 4;
                    break;
                case CWaveHeader.FormatFlag.Wave8k:
                    api_fmt = -1;
                    break;
                case CWaveHeader.FormatFlag.Raw16k:
                    api_fmt = -1;
                    break;
                case CWaveHeader.FormatFlag.MU_LAW8:
                    api_fmt = 8;
                    break;
                case CWaveHeader.FormatFlag.Wave16k:
                    api_fmt = -1;
                    break;
                default:
                    api_fmt = -1;
                    break;
            }
            return api_fmt;
        }
        #endregion

        #region パブリック関数(タグ制御用関数など)
        /// <summary>
        /// 取得したSetTblを元に、休止時間の値をVtmlタグリスト上でセットする
        /// </summary>
        public void UpdatePauseTime()
        {
            // Values are passed in the order short, middle, long, each parsed from SetTbl; a
            // missing key throws InvalidOperationException and a non-numeric value throws
            // FormatException.
            VtmlTagList.UpdatePauseTime(int.Parse(SetTbl.First(x => x.KeyName == "PouseShort").KeyValue), int.Parse(SetTbl.First(x => x.KeyName == "PouseMiddle").KeyValue), int.Parse(SetTbl.First(x => x.KeyName == "PouseLong").KeyValue));
        }
        #endregion

        /// <summary>
        /// 設定を読み込む
        /// </summary>
        /// <returns>処理結果</returns>
        public bool ReadSetting()
        {
            // SetTbl is passed by ref, so the settings table may fill or replace the list; on
            // failure, its error text is copied into ErrorMessage.
            if (!DBSetting.ReadSystemSetting(ref SetTbl))
            {
                ErrorMessage = DBSetting.ErrorMessage;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 設定を保存する
        /// </summary>
        /// <returns></returns>
        public bool WriteSetting()
        {
            // Saves the current SetTbl entries, including any edits made through GetSetTbl.
            if (!DBSetting.WriteSystemSetting(SetTbl))
            {
                ErrorMessage = DBSetting.ErrorMessage;
                return false;
            }

            return true;
        }


        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls do nothing. No engine or user dictionary is unloaded
            // here; UnloadUserDictionary and UnloadVoiceText are separate calls.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Fields are set to null after clearing, so methods that use them, such as
                    // UpdatePauseTime or ReadSetting, throw NullReferenceException after Dispose.
                    this.VtmlTagList?.Clear();
                    this.VtmlTagList = null;

                    this.CopyTagList?.Clear();
                    this.CopyTagList = null;

                    this.SetTbl?.Clear();
                    this.SetTbl = null;

                    this.DBSetting?.Dispose();
                    this.DBSetting = null;
                }

                disposedValue = true;
            }
        }

        #region IDisposable Support
        /// <summary>
        /// IDisposable実装
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
        #endregion
    }
}
