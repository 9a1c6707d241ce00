/*
 * Holds the shared sound constants and the helpers that read a private recorded-message file
 * format and standard RIFF/WAVE files. ReadFileHeader peeks at the first four bytes and hands the
 * file to either the RIFF chunk parser or the fixed-layout private header parser. Both parsers
 * fill a FORMAT_INFO with the format id, channel count, rate, bits per sample, the byte offset
 * where samples begin and the sample byte count. ReadWaveData uses that offset, so it needs a
 * FORMAT_INFO from ReadFileHeader first. The public ReadPrivateHeader overload fills the full
 * PRIVATE_FILE_HEADER, which ConvertBinToWav uses to write a WAV header and then copy the samples.
 * ReadSentence skips the samples and decodes the text stored after them.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TS_500PC
{
    namespace SoundLogic
    {
        /// <summary>
        /// Static holder for every fixed value the sound code shares: message IDs and channel
        /// numbers, display names, sizes and limits, native library result codes, and the per-user
        /// file paths.
        /// </summary>
        public static class CDefines
        {
            // *************************************************************************************
            // 各チャンネルの先頭IDを定義
            public const int StopId = (0);      // 停止
            /// <summary>
            /// Message IDs and channel numbers are separate numberings: the grouped message kind
            /// starts at ID 101 but at channel 1, the information kind starts at ID 151 but at
            /// channel 1, while the disaster kind starts at 201 in both.
            /// </summary>
            public const int MessageStartId = (1);      // 通常案内
            public const int GreetMessageId = 300;      // 挨拶音源出力
            public const int MessageStartId_B = 101;      // グループ案内
            public const int BosaiMessageStartId = 201;      // 防災案内
            public const int EmerMessageId = 330;      // 緊急案内出力
            public const int NonMessageId = 340;    // 防災案内なし
            public const int SelectMessageId = 341;      // 選択案内出力
            public const int AlartMessageId = 342;      // 選択アラーム
            public const int OperateMessageId = 343;    // 操作案内
            public const int InfoMessageStartId = 151;      // 情報メッセージ
            public const int MessageId_F = 310;      // 固定案内出力
            public const int EndMessageId = 320;      // 終了案内出力
            public const int ExternalSoundId = 350;      // 外部音源
            public const int NewBosaiMessageId = 200;      // 新規メッセージ

            // *************************************************************************************
            // 各チャンネルのチャンネル番号を定義（1を0として定義する。もとは文字列なので内部数値が1に対応）
            public const int StopChannelId = (0);           // 停止
            /// <summary>
            /// Each *ChannelNum is a count that goes with the *StartChannelId before it, so the
            /// range ends at start + count - 1; for example a start of 1 with 99 channels covers 1
            /// to 99, and a start of 201 with 20 channels covers 201 to 220.
            /// </summary>
            public const int MessageStartChannelId = (1);           // メッセージ
            public const int MessageChannelNum = (99);          // メッセージ
            public const int GreetMessageChannelId = 300;           // 挨拶メッセージ
            public const int MessageStartChannelId_B = (1);           // 通常案内
            public const int MessageChannelNum_B = (10);          // 通常案内                 
            public const int BosaiMessageStartChannelId = (201);         // 防災案内
            public const int BosaiMessageChannelNum = (20);          // 防災案内
            public const int EmerMessageChannelId = 330;           // 緊急案内
            public const int NonMessageChannelId = 340;    // 防災案内なし
            public const int SelectMessageChannelId = 341;           // 選択案内
            public const int AlartMessageChannelId = 342;           // 選択アラーム
            public const int OperateMessageChannelId = 343;    // 操作案内
            public const int InfoMessageStartChannelId = (1);           // 情報メッセージ
            public const int InfoMessageChannelNum = (30);          // 情報メッセージ
            /// <summary>
            /// The fixed and end kinds use single channel numbers (80 and 90) that lie inside the 1
            /// to 99 message range, while the 300s kinds reuse the same number as ID and as
            /// channel.
            /// </summary>
            public const int MessageChannelId_F = (80);          // 固定案内
            public const int EndMessageChannelId = (90);          // 終了案内
            public const int ExternalSoundChannelId = 350;           // 外部音源
            public const int NewBosaiMessageChannelId = 200;           // 新規メッセージ

            // *************************************************************************************
            // 各チャンネルのチャンネル名を定義
            public const string StopChannelName = "停止";      // 停止
            /// <summary>
            /// Japanese label strings, one per message kind defined above; the label for the _F
            /// kind differs from its trailing comment, so go by the string value.
            /// </summary>
            public const string MessageChannelName = "メッセージ";      // メッセージ
            public const string GreetMessageName = "挨拶メッセージ";      // 挨拶メッセージ
            public const string MessageChannelName_B = "通常案内";      // 通常案内
            public const string BosaiMessageChannelName = "防災案内";      // 防災案内
            public const string EmerMessageChannelName = "緊急案内";      // 緊急案内
            public const string SelectMessageChannelName = "選択案内";      // 選択案内
            public const string AlartMessageChannelName = "選択アラーム";      // 選択アラーム
            public const string NonMessageChannelName = "防災案内なし";      // 防災案内なし
            public const string OperateMessageChannelName = "操作案内";    // 操作案内
            public const string InfoMessageChannelName = "情報メッセージ";      // 情報メッセージ
            public const string MessageChannelName_F = "案内メッセージ";      // 固定案内
            public const string EndMessageChannelName = "終了案内";      // 終了案内
            public const string ExternalSoundChannelName = "外部音源";      // 外部音源
            public const string NewBosaiMessageChannelName = "新規メッセージ";      // 新規メッセージ


            /// <summary>
            /// These three counts are kept equal to matching constants on the native side, so
            /// changing one here alone makes the two sides disagree on array sizes.
            /// </summary>
            public const int UserSentenceNum = 100;                           // ユーザ文章の数（SoundDefineのUSER_SENTENCE_NUMと同じにする！！）
            public const int TemplateSentenceNum = 10;                            // テンプレート文章の数（SoundDefineのTEMPLATE_SENTENCE_NUMと同じにする！！）
            public const int DictionaryWordNum = 300;                           // 辞書単語の数（SoundDefineのDIC_WORD_NUMと同じにする！！）

            public const int SoundStatusCheckInterval = (100);         // 音声生成状況チェック間隔

            /// <summary>
            /// ConvertBinToWav allocates one array of this many bytes per call and copies sample
            /// data in chunks of this size, so a larger value raises memory use for every
            /// conversion.
            /// </summary>
            public const int SoundBufferLength = 28800000;      // 音声バッファサイズ

            public const int DefaultColor = 0xFEFFCE;      // お知らせ文章の正常時の色
            public const int ExoutDefaultColor = 0xE1E298;      // 外部音源の色

            public const int MessageNameLength = 10;      // お知らせ名称の全角文字数
            public const int SentenceTitleLength = 10;      // 文章タイトルの全角文字数
            /// <summary>
            /// 172,800,000 is six times SoundBufferLength, and 21,600,000 ms is 21,600 s, that is
            /// six hours.
            /// </summary>
            public const int MessageMaxLength = 172800000;      // お知らせの最大文字数
            public const int MessageMaxTime = 21600000;       // お知らせの最大音声長（ms）

            public const int DefaultPause = (800);      // デフォルトのポーズ長（ms）

            /// <summary>
            /// Filled by ReadFileHeader; HeaderLength is the byte offset of the first sample and
            /// SoundDataLength the sample byte count, and both are 0 with every enum field NON when
            /// reading fails.
            /// </summary>
            public struct FORMAT_INFO
            {
                public CWaveHeader.FormatId FormatId;   // リニアPCM
                public CWaveHeader.ChannelNum ChannelNum;   // モノラル
                public CWaveHeader.Frequency Frequency; // 8kHz
                public CWaveHeader.BitPerSample BitPerSample;   // 16bit
                public int HeaderLength;
                public UInt32 SoundDataLength;
            };

            /// <summary>
            /// Ten thresholds in strictly ascending order from L0 to L9.
            /// </summary>
            public enum LevelThreshold : int
            {
                L0 = 2287,
                L1 = 3627,
                L2 = 5124,
                L3 = 7238,
                L4 = 10225,
                L5 = 12873,
                L6 = 16206,
                L7 = 20403,
                L8 = 22893,
                L9 = 28821
            }

            /// <summary>
            /// Integer flag values for places that store a boolean as 0 or 1.
            /// </summary>
            public enum TrueOrFalse : int
            {
                FLAG_FALSE = 0x00,
                FLAG_TRUE = 0x01
            }

            /// <summary>
            /// Values are explicit and not sequential, so a value cannot be found from a member's
            /// position; None is 0.
            /// </summary>
            public enum Talker : int
            {
                None = 0,
                Risa = 8,
                Haruka = 3,
                Akira = 9,
                Ashley = 5
            }

            // WINMM.DLLのエラーコード
            public enum WINMM_ERROR_CODE : int
            {
                /// <summary>
                /// Members count up from 0 by one each until an explicit value resets the count:
                /// the alias member is set to 13 and the wave errors restart at 32, so the trailing
                /// comment numbers match the real values.
                /// </summary>
                MMSYSERR_NOERROR,               //  0: No error（例外処理をしないようにするため）
                MMSYSERR_ERROR,                 //  1: General error
                MMSYSERR_BADDEVICEID,           //  2: Bad device ID
                MMSYSERR_NOTENABLED,            //  3: Driver failed enable
                MMSYSERR_ALLOCATED,             //  4: Device already allocated
                MMSYSERR_INVALHANDLE,           //  5: Device handle is invalid
                MMSYSERR_NODRIVER,              //  6: No device driver present
                MMSYSERR_NOMEM,                 //  7: Memory allocation error
                MMSYSERR_NOTSUPPORTED,          //  8: Function isn't supported
                MMSYSERR_BADERRNUM,             //  9: Error value out of range
                MMSYSERR_INVALFLAG,             // 10: Invalid flag passed
                MMSYSERR_INVALPARAM,            // 11: Invalid parameter passed
                MMSYSERR_HANDLEBUSY,            // 12: Handle being used
                                                // 13: Specified alias not found
                MMSYSERR_INVALIDALIAS = 13,
                MMSYSERR_BADDB,                 // 14: Bad registry database
                MMSYSERR_KEYNOTFOUND,           // 15: Registry key not found
                MMSYSERR_READERROR,             // 16: Registry read error
                MMSYSERR_WRITEERROR,            // 17: Registry write error
                MMSYSERR_DELETEERROR,           // 18: Registry delete error
                MMSYSERR_VALNOTFOUND,           // 19: Registry value not found
                MMSYSERR_NODRIVERCB,            // 20: Driver does not call DriverCallback
                MMSYSERR_MOREDATA,              // 21: More data to be returned

                // These errors might be used by your driver
                WAVERR_BADFORMAT = 32,  //  32: Unsupported waveform format
                WAVERR_STILLPLAYING,    //  33: Still something playing
                WAVERR_UNPREPARED,      //  34: Header not prepared
                WAVERR_SYNC,            //  35: Device is synchronous
            }

            // VT_TTSLIB.DLLのエラーコード
            public enum VT_LOADTTS_RESULT : int
            {
                /// <summary>
                /// For the load call 0 means success, unlike the file, dictionary load and
                /// dictionary unload results below, where success is 1 and every failure is
                /// negative.
                /// </summary>
                VT_LOADTTS_SUCCESS = 0,
                VT_LOADTTS_ERROR_CONFLICT_DBPATH = 1,
                VT_LOADTTS_ERROR_TTS_STRUCTURE = 2,
                VT_LOADTTS_ERROR_TAGGER = 3,
                VT_LOADTTS_ERROR_BREAK_INDEX = 4,
                VT_LOADTTS_ERROR_TPP_DICT = 5,
                VT_LOADTTS_ERROR_TABLE = 6,
                VT_LOADTTS_ERROR_UNIT_INDEX = 7,
                VT_LOADTTS_ERROR_PROSODY_DB = 8,
                VT_LOADTTS_ERROR_PCM_DB = 9,
                VT_LOADTTS_ERROR_PM_DB = 10,
                VT_LOADTTS_ERROR_UNKNOWN = 11,
            }

            public enum VT_FILEAPI_RESULT : int
            {
                /// <summary>
                /// Success is 1 and each failure is a distinct negative number, so a result can be
                /// tested with a simple sign check.
                /// </summary>
                VT_FILEAPI_SUCCESS = 1,
                VT_FILE_API_ERROR_INVALID_FORMAT = -1,
                VT_FILE_API_ERROR_CREATE_THREAD = -2,
                VT_FILE_API_ERROR_NULL_TEXT = -3,
                VT_FILE_API_ERROR_EMPTY_TEXT = -4,
                VT_FILE_API_ERROR_DB_NOT_LOADED = -5,
                VT_FILE_API_ERROR_OUT_FILE_OPEN = -6,
                VT_FILE_API_ERROR_UNKNOWN = -7
            }

            public enum VT_BUFFAPI_RESULT : int
            {
                /// <summary>
                /// 0 means generation is still running and 1 that it has finished; only negative
                /// values are errors, so a caller that polls must keep waiting on 0 rather than
                /// treat it as failure.
                /// </summary>
                VT_BUFFAPI_PROCESSING = 0,
                VT_BUFFAPI_DONE = 1,
                VT_BUFFAPI_ERROR_INVALID_FORMAT = -1,
                VT_BUFFAPI_ERROR_CREATE_THREAD = -2,
                VT_BUFFAPI_ERROR_NULL_TEXT = -3,
                VT_BUFFAPI_ERROR_EMPTY_TEXT = -4,
                VT_BUFFAPI_ERROR_NULL_BUFFER = -5,
                VT_BUFFAPI_ERROR_DB_NOT_LOADED = -6,
                VT_BUFFAPI_ERROR_THREAD_BUSY = -7,
                VT_BUFFAPI_ERROR_ABNORMAL_CONDITION = -8
            }

            public enum VT_LOADDIC_RESULT : int
            {
                /// <summary>
                /// Success is 1 and each failure is negative.
                /// </summary>
                VT_LOADDIC_SUCCESS = 1,
                VT_LOADDIC_ERROR_INVALID_INDEX = -1,
                VT_LOADDIC_ERROR_INDEX_BUSY = -2,
                VT_LOADDIC_ERROR_LOAD_FAIL = -3,
                VT_LOADDIC_ERROR_UNKNOWN = -4,
            }

            public enum VT_UNLOADDIC_RESULT : int
            {
                /// <summary>
                /// Same scheme as the load result: 1 for success, negatives for failure.
                /// </summary>
                VT_UNLOADDIC_SUCCESS = 1,
                VT_UNLOADDIC_ERROR_INVALID_INDEX = -1,
                VT_UNLOADDIC_ERROR_INDEX_BUSY = -2,
                VT_UNLOADDIC_ERROR_LOAD_FAIL = -3,
            }

            public enum VT_LANGUAGE : int
            {
                /// <summary>
                /// Language selector with Japanese as 0 and English as 1.
                /// </summary>
                JPN = 0,
                ENG = 1,
            }

            /************************************************************************/
            // ファイル出力関係
            public static string SoundDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + string.Format(@"\{0}\{1}\{2}\{3}\", "FENTEBEX", "TS-500PC", "Reg", SoundDirectoryName);
            /// <summary>
            /// These paths are static fields built once when the class is first used, under the
            /// current user's application data folder plus three fixed folder names; they refer to
            /// consts declared further down, which works because consts are compile-time values,
            /// whereas a static field that read another static field declared later would still see
            /// null. SoundDirectory ends in a backslash, and TempVoiceFile and TempRecordFile sit
            /// inside that same folder.
            /// </summary>
            public static string TempVoiceFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + string.Format(@"\{0}\{1}\{2}\{3}\{4}", "FENTEBEX", "TS-500PC", "Reg", SoundDirectoryName, TempVoiceFilename);
            public static string TempRecordFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + string.Format(@"\{0}\{1}\{2}\{3}\{4}", "FENTEBEX", "TS-500PC", "Reg", SoundDirectoryName, TempRecordFilename);
            public static string DictionaryFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + string.Format(@"\{0}\{1}\{2}\{3}", "FENTEBEX", "TS-500PC", "Reg", DictionaryFilename);
            public static string DictionaryFileEng = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + string.Format(@"\{0}\{1}\{2}\{3}", "FENTEBEX", "TS-500PC", "Reg", DictionaryFilenameEng);
            public static string DictionaryFileEngTmp = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + string.Format(@"\{0}\{1}\{2}\{3}", "FENTEBEX", "TS-500PC", "Reg", DictionaryFilenameEngTmp);
            public static string SentenceFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + string.Format(@"\{0}\{1}\{2}\{3}", "FENTEBEX", "TS-500PC", "Reg", SentenceFilename);
            public static string SentenceFileEng = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + string.Format(@"\{0}\{1}\{2}\{3}", "FENTEBEX", "TS-500PC", "Reg", SentenceFilenameEng);

            // DLLファイル関係
            public const string SoundDirectoryName = "MESSAGE";
            /// <summary>
            /// Relative path, so it resolves against the process's current directory at the moment
            /// it is used, not against the executable's folder.
            /// </summary>
            public const string VoiceDB = @".\VoiceDB";
            public const string VoiceDLL = @"vt_jpn.dll";
            public const string VoiceDLLEng = @"vt_eng.dll";
            public const string TempVoiceFilename = "temp.hvt";
            public const string TempRecordFilename = "temp.dat";
            /// <summary>
            /// Indexes 1, 2 and 3 go with the Japanese, English and temporary English dictionary
            /// files below, in that order.
            /// </summary>
            public const int DictionaryIndex = 1;
            public const int DictionaryIndexEng = 2;
            public const int DictionaryIndexEngTmp = 3;
            public const string DictionaryFilename = "VoiceCreateDic.csv";
            public const string DictionaryFilenameEng = "VoiceCreateDicEng.csv";
            public const string DictionaryFilenameEngTmp = "VoiceCreateDicEngTmp.csv";
            public const string SentenceFilename = "VoiceSentence.xml";
            public const string SentenceFilenameEng = "VoiceSentenceEng.xml";

            // データベース関係
            public const string SaveDatabaseFilename = "ts-500_voice.db";


            // ライセンスキー
            public const string License = "<VOICETEXT_LICENSE_JPN>";
            public const string LicenseEng = "<VOICETEXT_LICENSE_ENG>";

            // 和車テーブルのワシャアイテムの名称
            public const string WashaItem_Risa = "日本語";
            public const string WashaItem_Ashley = "英語";

            // 〇の文字
            public const string StrObnovikFlagTrue = "○";
            public const string StrObnovikFlagFalse = "";

            // テキストの長さ定義
            public const int PronunTextMaxLength = 29;

            // タブコントロールチャンネルのチャンネル名
            public const string ChannelTabTitle1 = "通常案内";
            public const string ChannelTabTitle2 = "防災案内";
        }

        // *********************************************************************************************************************
        public static class CSoundConvert
        {
            /// <summary>
            /// OK means the WAV was written, OBNOVIK means the header's broadcast reservation flag
            /// was 1 and nothing was converted, ERROR covers an unreadable header and any
            /// exception.
            /// </summary>
            public enum Result
            {
                OK,
                OBNOVIK,
                ERROR,
            }

            /// <summary>
            /// Reads the private header, builds the WAV header from it, then copies DataSize sample
            /// bytes that follow the private header into the new file in SoundBufferLength chunks.
            /// </summary>
            public static Result ConvertBinToWav(string input_file, string output_file)
            {
                byte[] buffer = new byte[CDefines.SoundBufferLength];  // 28.8 MBのバッファを確保（8 kHz, 60 min = 28.8MB）
                FileStream reader = null;
                FileStream writer = null;
                try
                {
                    // ファイル形式の取得
                    CWaveHeader.PRIVATE_FILE_HEADER input_format = new CWaveHeader.PRIVATE_FILE_HEADER(); // privateファイルヘッダのデータ構造宣言
                    // On a missing file or a wrong data type the method returns before any output
                    // file is created.
                    if (!CSoundFileRead.ReadPrivateHeader(input_file, ref input_format))
                    {
                        return Result.ERROR;
                    }

                    // wave出力用のヘッダをt_waveheaderに取得
                    CWaveHeader wave = new CWaveHeader(input_format);

                    // 放送予約ファイルの場合はWAVに変換しない
                    if (1 == input_format.ObnovikFlag)
                    {
                        // Returns before either stream is opened, so no output file is created for
                        // reserved-broadcast files.
                        return Result.OBNOVIK;
                    }

                    // ファイルストリームの宣言と入出力ファイルの作成
                    reader = new FileStream(input_file, FileMode.Open);
                    // FileMode.Create replaces an existing file of the same name.
                    writer = new FileStream(output_file, FileMode.Create);

                    // ヘッダの書き込み
                    byte[] wave_header = wave.GetWaveFileHeader();           // バイト列に変形
                    writer.Write(wave_header, 0, wave_header.Length);       // バイト列を出力ファイルに書き込み

                    // データ部分のコピー
                    reader.Seek(Marshal.SizeOf(typeof(CWaveHeader.PRIVATE_FILE_HEADER)), SeekOrigin.Begin);   // 読み込みファイルのポインタをヘッダの直後にセット
                    UInt32 message_size = 0;                        // 書き込んだサイズ
                    // Example with DataSize 30,000,000: the first pass reads and writes a full
                    // 28,800,000-byte buffer; on the second pass 28,800,000 is again a multiple of
                    // the buffer size, so it reads the remaining 1,200,000 bytes and writes only
                    // those; message_size then becomes 57,600,000 and the loop ends.
                    while (message_size < input_format.DataSize)
                    {
                        if ((message_size % CDefines.SoundBufferLength) == 0)
                        {
                            if ((input_format.DataSize - message_size) < CDefines.SoundBufferLength)
                            {
                                (reader).Read(buffer, 0, (int)(input_format.DataSize - message_size));
                            }
                            else
                            {
                                (reader).Read(buffer, 0, buffer.Length);
                            }
                        }

                        if (((long)message_size + buffer.Length) < input_format.DataSize)
                        {
                            writer.Write(buffer, 0, buffer.Length);
                        }
                        else
                        {
                            writer.Write(buffer, 0, (int)(input_format.DataSize - message_size));
                        }
                        message_size += (uint)buffer.Length;
                    }

                    // The finally block closes both streams again; a second Close on a FileStream
                    // has no further effect.
                    writer.Close();
                    reader.Close();
                }
                catch (Exception)
                {
                    // Any exception, including one from opening, reading or writing, is reported
                    // as ERROR; the finally block still closes whichever streams were opened.
                    return Result.ERROR;
                }
                finally
                {
                    if (null != writer) { writer.Close(); }
                    if (null != reader) { reader.Close(); }
                }

                return Result.OK;
            }
        }

        // *********************************************************************************************************************
        public static class CSoundFileRead
        {
            /// <summary>
            /// Resets every output field first, so a caller sees NON and 0 values whenever false is
            /// returned, then picks the parser from the first four bytes read as a little-endian
            /// Int32.
            /// </summary>
            public static bool ReadFileHeader(string file, ref CDefines.FORMAT_INFO format)
            {
                // 出力情報初期化
                format.FormatId = CWaveHeader.FormatId.NON;
                format.Frequency = CWaveHeader.Frequency.NON;
                format.ChannelNum = CWaveHeader.ChannelNum.NON;
                format.BitPerSample = CWaveHeader.BitPerSample.NON;
                format.HeaderLength = 0;
                format.SoundDataLength = 0;

                // ファイルの存在チェック
                if (File.Exists(file) == false)
                {
                    return false;
                }

                // ヘッダの先頭4Byteを確認
                byte[] buffer = new byte[4];
                // The peek stream is closed before either parser runs, because each parser opens
                // the file again on its own.
                FileStream read_stream = new FileStream(file, FileMode.Open, FileAccess.Read);
                read_stream.Read(buffer, 0, 4);
                read_stream.Close();
                read_stream.Dispose();
                if (BitConverter.ToInt32(buffer, 0) == CWaveHeader.RIFF_ID)
                {   // Wave形式のとき
                    if (ReadWaveHeader(file, ref format) == false)
                    {      // Waveのヘッダ
                        return false;
                    }
                }
                else
                {                                                               // Private形式のとき
                    if (ReadPrivateHeader(file, ref format) == false)
                    {   // Privateのヘッダ
                        return false;
                    }
                }
                return true;
            }

            // Wave形式のヘッダ情報抽出
            private static bool ReadWaveHeader(string file, ref CDefines.FORMAT_INFO format)
            {
                // ファイルの存在チェック
                if (File.Exists(file) == false)
                {
                    return false;
                }

                // Walks the RIFF chunk list: reads the RIFF id, the size field and the WAVE id,
                // then loops over chunk id and size pairs, taking format data from the fmt chunk
                // and offset and size from the data chunk while skipping the rest.
                byte[] buffer = new byte[4];
                byte[] buffer2;
                byte[] buffer3;
                UInt32 remaining_length;
                UInt32 parse_length = 0;
                FileStream read_stream = new FileStream(file, FileMode.Open, FileAccess.Read);

                // ヘッダの先頭がRIFFではないときはエラー
                read_stream.Read(buffer, 0, 4);
                if (BitConverter.ToInt32(buffer, 0) != CWaveHeader.RIFF_ID)
                {
                    read_stream.Close();
                    read_stream.Dispose();
                    return false;
                }

                // 以降のデータ長を取得
                read_stream.Read(buffer, 0, 4);
                // remaining_length is the RIFF size field; parse_length counts bytes used after
                // that field, starting with the four WAVE bytes, so the loop ends once every byte
                // the size field declares has been counted.
                remaining_length = BitConverter.ToUInt32(buffer, 0);

                // ヘッダがWAVEではないときはエラー
                parse_length += (UInt32)(read_stream).Read(buffer, 0, 4);
                if (BitConverter.ToInt32(buffer, 0) != CWaveHeader.WAVE_ID)
                {
                    read_stream.Close();
                    read_stream.Dispose();
                    return false;
                }

                // ヘッダの残りを解析
                while (parse_length < remaining_length)
                {
                    // チャンクヘッダ分のデータが残っていなければ解析終了
                    if (read_stream.Length - read_stream.Position < 8)
                    {
                        // Fewer than 8 bytes cannot hold another chunk id and size, so a truncated
                        // file ends parsing here and still returns true with whatever fields were
                        // already found.
                        break;
                    }
                    // Each chunk starts with a 4-byte id and a 4-byte little-endian size, and both
                    // are counted into parse_length.
                    parse_length += (UInt32)(read_stream).Read(buffer, 0, 4);
                    UInt32 parse_type = BitConverter.ToUInt32(buffer, 0);
                    parse_length += (UInt32)(read_stream).Read(buffer, 0, 4);
                    UInt32 parse_size = BitConverter.ToUInt32(buffer, 0);
                    switch (parse_type)
                    {
                        case CWaveHeader.FMT_ID:
                            // fmtチャンクのサイズが不正なときはエラー
                            if (parse_size < 16 || parse_size > read_stream.Length - read_stream.Position)
                            {
                                // An fmt chunk shorter than the 16 bytes read below, or longer
                                // than what is left of the file, rejects the whole file.
                                read_stream.Close();
                                read_stream.Dispose();
                                return false;
                            }
                            parse_length += (UInt32)(read_stream).Read(buffer, 0, 2);
                            switch (BitConverter.ToInt16(buffer, 0))
                            {
                                // Only the PCM tag and tag 7 are accepted; any other format tag
                                // fails the read.
                                case CWaveHeader.WaveFormatPCM:
                                    format.FormatId = CWaveHeader.FormatId.PCM;          // フォーマット推定
                                    break;

                                case 7:     // μ-law
                                    format.FormatId = CWaveHeader.FormatId.MU_LAW;       // フォーマット推定
                                    break;

                                default:
                                    read_stream.Close();
                                    read_stream.Dispose();
                                    return false;
                            }

                            parse_length += (UInt32)(read_stream).Read(buffer, 0, 2);
                            switch (BitConverter.ToInt16(buffer, 0))
                            {
                                // Only one or two channels are accepted.
                                case 1:
                                    format.ChannelNum = CWaveHeader.ChannelNum.MONORAL;          // チャンネル数推定
                                    break;

                                case 2:
                                    format.ChannelNum = CWaveHeader.ChannelNum.STEREO;
                                    break;

                                default:
                                    read_stream.Close();
                                    read_stream.Dispose();
                                    return false;
                            }

                            parse_length += (UInt32)(read_stream).Read(buffer, 0, 4);
                            switch (BitConverter.ToInt32(buffer, 0))
                            {
                                // Only these five sample rates are accepted; any other rate, such
                                // as 48000, fails the read.
                                case 8000:
                                    format.Frequency = CWaveHeader.Frequency.F8;         // サンプリングレート推定
                                    break;
                                case 16000:
                                    format.Frequency = CWaveHeader.Frequency.F16;        // サンプリングレート推定
                                    break;
                                case 22050:
                                    format.Frequency = CWaveHeader.Frequency.F22;        // サンプリングレート推定
                                    break;
                                case 32000:
                                    format.Frequency = CWaveHeader.Frequency.F32;        // サンプリングレート推定
                                    break;
                                case 44100:
                                    format.Frequency = CWaveHeader.Frequency.F44;        // サンプリングレート推定
                                    break;
                                default:
                                    read_stream.Close();
                                    read_stream.Dispose();
                                    return false;
                            }

                            // The byte rate and block align are read here and checked against the
                            // other fmt fields further down.
                            parse_length += (UInt32)read_stream.Read(buffer, 0, 4);         // データ転送レート
                            int byte_per_sec_check = BitConverter.ToInt32(buffer, 0);
                            parse_length += (UInt32)(read_stream).Read(buffer, 0, 2);       // データ転送単位
                            Int16 byte_per_msec_check = BitConverter.ToInt16(buffer, 0);
                            parse_length += (UInt32)(read_stream).Read(buffer, 0, 2);       // 量子化精度
                            switch (BitConverter.ToInt16(buffer, 0))
                            {
                                case 8:
                                    format.BitPerSample = CWaveHeader.BitPerSample.B8;        // 量子化精度推定
                                    break;

                                case 16:
                                    format.BitPerSample = CWaveHeader.BitPerSample.B16;       // 量子化精度推定
                                    break;

                                default:
                                    read_stream.Close();
                                    read_stream.Dispose();
                                    return false;
                            }

                            // 計算が正しいかチェック
                            if (byte_per_sec_check != (int)format.Frequency * (UInt16)format.ChannelNum * (UInt16)format.BitPerSample / 8 ||
                                byte_per_msec_check != (UInt16)format.ChannelNum * (UInt16)format.BitPerSample / 8)
                            {
                                // The check treats the enum values as the numeric rate, channel
                                // count and bit depth; for 16000 Hz mono 16-bit it expects a byte
                                // rate of 16000 × 1 × 16 / 8 = 32000 and a block align of 1 × 16 /
                                // 8 = 2.
                                read_stream.Close();
                                read_stream.Dispose();
                                return false;
                            }

                            // fmt中の拡張
                            if (parse_size != 16)
                            {
                                // Extra fmt bytes beyond 16 are read and discarded so the stream
                                // ends exactly at the end of the chunk.
                                buffer2 = new byte[parse_size - 16];
                                parse_length += (UInt32)(read_stream).Read(buffer2, 0, (int)parse_size - 16);
                            }
                            break;

                        case 1952670054:    // "fact"
                            // factチャンクのサイズがファイルの残りを超えるときはエラー
                            if (parse_size > read_stream.Length - read_stream.Position)
                            {
                                read_stream.Close();
                                read_stream.Dispose();
                                return false;
                            }
                            // The fact chunk's contents are read and discarded; only its length
                            // matters for keeping the position aligned.
                            buffer3 = new byte[parse_size];
                            parse_length += (UInt32)(read_stream).Read(buffer3, 0, (int)parse_size);
                            break;

                        case CWaveHeader.DATA_ID:
                            // HeaderLength is the stream position right after the data chunk's
                            // size field, where the first sample sits; the seek then skips the
                            // samples so any chunks after them are still parsed, and a later data
                            // chunk would overwrite these values.
                            format.SoundDataLength = parse_size;
                            format.HeaderLength = (int)(read_stream.Position);
                            read_stream.Seek(parse_size, SeekOrigin.Current);
                            parse_length += parse_size;
                            break;

                        default:
                            // Unknown chunks are skipped by their declared size.
                            read_stream.Seek(parse_size, SeekOrigin.Current);
                            parse_length += parse_size;
                            break;
                    }
                }

                // ストリームを閉じる
                read_stream.Close();
                read_stream.Dispose();

                return true;
            }

            // WTS形式のヘッダ情報抽出
            private static bool ReadPrivateHeader(string file, ref CDefines.FORMAT_INFO format)
            {
                // ファイルの存在チェック
                if (File.Exists(file) == false)
                {
                    return false;
                }

                // Walks the fixed private header layout: 8 bytes product, 4 type, 4 version, 4
                // data size, 4 time, 8 date, eight 1-byte fields, 8 timestamp date, 2 timestamp
                // time and 14 reserved, which is 64 bytes when every read is complete.
                byte[] buffer = new byte[8];
                byte[] buffer2 = new byte[14];

                // ファイルストリーム
                FileStream read_stream = new FileStream(file, FileMode.Open, FileAccess.Read);

                // 出力情報格納
                read_stream.Read(buffer, 0, 8);     // 製品名
                read_stream.Read(buffer, 0, 4);     // データタイプ
                // A data type other than DATA_TYPE_ID is not a private file, and the read fails
                // with the fields still as ReadFileHeader reset them.
                if (BitConverter.ToInt32(buffer, 0) != CWaveHeader.DATA_TYPE_ID)
                {
                    // データタイプが合わない場合は読みこみ失敗とする
                    read_stream.Close();
                    read_stream.Dispose();
                    return false;
                }

                read_stream.Read(buffer, 0, 4);     // バージョン
                read_stream.Read(buffer, 0, 4);     // データサイズ
                // For this format SoundDataLength is the header's data size field, not something
                // measured from the file length.
                format.SoundDataLength = BitConverter.ToUInt32(buffer, 0);
                read_stream.Read(buffer, 0, 4);     // 時間
                read_stream.Read(buffer, 0, 8);     // 保存日時
                read_stream.Read(buffer, 0, 1);     //0　録音形式
                CWaveHeader.FormatFlag WavFormat = CWaveHeader.FormatFlag.NON;
                // The format byte uses its low bits for the rate and bit 0x10 for μ-law, so 0x01
                // to 0x05 are the five PCM kinds and 0x11 to 0x15 the matching μ-law kinds; any
                // other byte fails the read.
                switch (buffer[0])
                {
                    case 0x05:
                        WavFormat = CWaveHeader.FormatFlag.PCM8;
                        break;
                    case 0x01:
                        WavFormat = CWaveHeader.FormatFlag.PCM16;
                        break;
                    case 0x02:
                        WavFormat = CWaveHeader.FormatFlag.PCM22;
                        break;
                    case 0x03:
                        WavFormat = CWaveHeader.FormatFlag.PCM32;
                        break;
                    case 0x04:
                        WavFormat = CWaveHeader.FormatFlag.PCM44;
                        break;
                    case 0x15:
                        WavFormat = CWaveHeader.FormatFlag.MU_LAW8;
                        break;
                    case 0x11:
                        WavFormat = CWaveHeader.FormatFlag.MU_LAW16;
                        break;
                    case 0x12:
                        WavFormat = CWaveHeader.FormatFlag.MU_LAW22;
                        break;
                    case 0x13:
                        WavFormat = CWaveHeader.FormatFlag.MU_LAW32;
                        break;
                    case 0x14:
                        WavFormat = CWaveHeader.FormatFlag.MU_LAW44;
                        break;
                    default:
                        read_stream.Close();
                        read_stream.Dispose();
                        return false;
                }
                // Format id, rate and bits per sample all come from the one format flag through
                // CWaveHeader helpers, while the channel count is always set to mono whatever the
                // mono/stereo byte holds.
                format.FormatId = CWaveHeader.FormatFlagToFormatId(WavFormat);
                format.ChannelNum = CWaveHeader.ChannelNum.MONORAL;
                format.Frequency = CWaveHeader.FormatFlagToFs(WavFormat);
                format.BitPerSample = CWaveHeader.FormatFlagToBPS(WavFormat);

                read_stream.Read(buffer, 0, 1);     // 0　モノ／ステレオ（情報は使用しない）
                read_stream.Read(buffer, 0, 1);     // お知らせCH（下位）
                read_stream.Read(buffer, 0, 1);     // お知らせCH（上位）
                read_stream.Read(buffer, 0, 1);     // 保護フラグ
                read_stream.Read(buffer, 0, 1);     // 録音フラグ
                read_stream.Read(buffer, 0, 1);     // 放送予約フラグ
                read_stream.Read(buffer, 0, 1);     // 作成方法
                read_stream.Read(buffer, 0, 8);     // タイムスタンプ・日付
                read_stream.Read(buffer, 0, 2);     // タイムスタンプ・時刻
                // HeaderLength is taken from the stream position after this last read, so with
                // complete reads the samples start at byte 64.
                read_stream.Read(buffer2, 0, 14);   // 予約領域（14byte）

                // 各要素をコピー
                format.HeaderLength = (int)read_stream.Position;   // ヘッダサイズ
                
                // ストリームを閉じる
                read_stream.Close();
                read_stream.Dispose();

                return true;
            }

            // WTS形式のヘッダ情報抽出
            public static bool ReadPrivateHeader(string file, ref CWaveHeader.PRIVATE_FILE_HEADER header)
            {
                // ファイルの存在チェック
                if (File.Exists(file) == false)
                {
                    return false;
                }

                // Same layout as the FORMAT_INFO reader, but each field is stored in the
                // PRIVATE_FILE_HEADER that ConvertBinToWav relies on.
                byte[] buffer = new byte[8];
                byte[] buffer2 = new byte[14];

                // ファイルストリーム
                FileStream read_stream = new FileStream(file, FileMode.Open, FileAccess.Read);

                // 出力情報格納
                read_stream.Read(buffer, 0, 8);     // 製品名
                header.ProductName = BitConverter.ToUInt64(buffer, 0);
                read_stream.Read(buffer, 0, 4);     // データタイプ
                header.DataType = BitConverter.ToUInt32(buffer, 0);
                if (header.DataType != CWaveHeader.DATA_TYPE_ID)
                {
                    // データタイプが合わない場合は読みこみ失敗とする
                    read_stream.Close();
                    read_stream.Dispose();
                    return false;
                }

                read_stream.Read(buffer, 0, 4);     // バージョン
                header.Version = BitConverter.ToUInt32(buffer, 0);
                read_stream.Read(buffer, 0, 4);     // データサイズ
                header.DataSize = BitConverter.ToUInt32(buffer, 0);
                read_stream.Read(buffer, 0, 4);     // 時間
                header.RecordTime = BitConverter.ToUInt32(buffer, 0);
                read_stream.Read(buffer, 0, 8);     // 保存日時
                header.Date = BitConverter.ToUInt64(buffer, 0);
                read_stream.Read(buffer, 0, 1);     //0　録音形式
                CWaveHeader.FormatFlag WavFormat = CWaveHeader.FormatFlag.NON;
                switch (buffer[0])
                {
                    case 0x05:
                        WavFormat = CWaveHeader.FormatFlag.PCM8;
                        break;
                    case 0x01:
                        WavFormat = CWaveHeader.FormatFlag.PCM16;
                        break;
                    case 0x02:
                        WavFormat = CWaveHeader.FormatFlag.PCM22;
                        break;
                    case 0x03:
                        WavFormat = CWaveHeader.FormatFlag.PCM32;
                        break;
                    case 0x04:
                        WavFormat = CWaveHeader.FormatFlag.PCM44;
                        break;
                    case 0x15:
                        WavFormat = CWaveHeader.FormatFlag.MU_LAW8;
                        break;
                    case 0x11:
                        WavFormat = CWaveHeader.FormatFlag.MU_LAW16;
                        break;
                    case 0x12:
                        WavFormat = CWaveHeader.FormatFlag.MU_LAW22;
                        break;
                    case 0x13:
                        WavFormat = CWaveHeader.FormatFlag.MU_LAW32;
                        break;
                    case 0x14:
                        WavFormat = CWaveHeader.FormatFlag.MU_LAW44;
                        break;
                    default:
                        read_stream.Close();
                        read_stream.Dispose();
                        return false;
                }
                // FmtFlag holds the value of the mapped enum member, not the raw byte from the
                // file; for example a raw 0x05 is stored as the byte value of FormatFlag.PCM8.
                header.FmtFlag = (byte)WavFormat;

                read_stream.Read(buffer, 0, 1);     //0　モノラル/ステレオ
                header.ChType = buffer[0];
                read_stream.Read(buffer, 0, 2);     // お知らせCH
                // The channel is read as one little-endian UInt16, so the lower byte comes first
                // in the file.
                header.Channel = BitConverter.ToUInt16(buffer, 0);
                read_stream.Read(buffer, 0, 1);     // 保護フラグ
                header.ProtectFlag = buffer[0];
                read_stream.Read(buffer, 0, 1);     // 録音フラグ
                header.Recording = buffer[0];
                read_stream.Read(buffer, 0, 1);     // 放送予約フラグ
                header.ObnovikFlag = buffer[0];
                read_stream.Read(buffer, 0, 1);     // 作成方法
                header.CreateFlag = buffer[0];
                read_stream.Read(buffer, 0, 8);     // タイムスタンプ・日付
                header.TimeStampDate = BitConverter.ToUInt64(buffer, 0);
                read_stream.Read(buffer, 0, 2);   // タイムスタンプ・時刻
                header.TimeStampSec = BitConverter.ToUInt16(buffer, 0);
                read_stream.Read(buffer2, 0, 14);   // 予約領域（14byte）
                // The 14 reserved bytes are split as bytes 0 to 1 for Reserved1, 2 to 5 for
                // WashaFlag and 6 to 13 for Reserved3.
                header.Reserved1 = BitConverter.ToUInt16(buffer2, 0);
                header.WashaFlag = BitConverter.ToUInt32(buffer2, 2);
                header.Reserved3 = BitConverter.ToUInt64(buffer2, 6);
                // A reserved-broadcast file whose WashaFlag is 0 gets 1; every other combination
                // keeps the value read from the file.
                if (header.ObnovikFlag == 0x01 && header.WashaFlag == 0x00)
                {
                    header.WashaFlag = 1;   // 日本語
                }
                // ストリームを閉じる
                read_stream.Close();
                read_stream.Dispose();

                return true;
            }

            // データ部の読み込み
            public static bool ReadWaveData(string file, CDefines.FORMAT_INFO format, ref byte[] buffer, UInt32 position, int length)
            {
                // ファイルの存在チェック
                if (File.Exists(file) == false)
                {
                    return false;
                }

                // Opens the file afresh on each call, so reading a long file in pieces opens it
                // once per piece.
                FileStream read_stream = new FileStream(file, FileMode.Open, FileAccess.Read);

                // 読み出しデータ初期化
                buffer = null;
                // The caller's array is always replaced by a new one of exactly length bytes, even
                // when the read later comes up short.
                buffer = new byte[length];

                // ストリーム位置の設定
                read_stream.Seek(position + format.HeaderLength, SeekOrigin.Begin);
                int read_num = read_stream.Read(buffer, 0, length);

                // ストリームを閉じる
                read_stream.Close();
                read_stream.Dispose();
                // A short read near the end of the file returns false, while buffer still holds
                // the bytes that were read.
                if (read_num != length)
                {
                    return false;
                }

                return true;
            }

            // 音声ファイルから文章を抽出
            public static string ReadSentence(string file)
            {
                // ファイルの存在チェック
                if (File.Exists(file) == false)
                {
                    return null;
                }

                // Walks the same fixed private header, then treats the data size field as the
                // distance from the header's end to the start of the text, so the stored sentence
                // is the file's tail after the sample data.
                byte[] buffer = new byte[8];
                byte[] buffer2 = new byte[14];

                // ファイルストリーム
                FileStream read_stream = new FileStream(file, FileMode.Open, FileAccess.Read);

                // 出力情報格納
                read_stream.Read(buffer, 0, 8);     // 製品名
                read_stream.Read(buffer, 0, 4);     // データタイプ
                if (BitConverter.ToInt32(buffer, 0) != CWaveHeader.DATA_TYPE_ID)
                {
                    // データタイプが合わない場合はnull
                    read_stream.Close();
                    read_stream.Dispose();
                    return null;
                }

                read_stream.Read(buffer, 0, 4);     // バージョン
                read_stream.Read(buffer, 0, 4);     // データサイズ
                int text_start_pos = BitConverter.ToInt32(buffer, 0);

                read_stream.Read(buffer, 0, 4);     // 時間
                read_stream.Read(buffer, 0, 8);     // 保存日時
                read_stream.Read(buffer, 0, 1);     //0　録音形式（情報は使用しない）
                read_stream.Read(buffer, 0, 1);     // 0　モノ／ステレオ（情報は使用しない）
                read_stream.Read(buffer, 0, 1);     // お知らせCH（下位）
                read_stream.Read(buffer, 0, 1);     // お知らせCH（上位）
                read_stream.Read(buffer, 0, 1);     // 保護フラグ
                read_stream.Read(buffer, 0, 1);     // 録音フラグ
                read_stream.Read(buffer, 0, 1);     // 放送予約フラグ
                read_stream.Read(buffer, 0, 1);     // 作成方法
                read_stream.Read(buffer, 0, 8);     // タイムスタンプ・日付
                read_stream.Read(buffer, 0, 2);     // タイムスタンプ・時刻
                // After this read the stream sits at the end of the header, and the seek below
                // skips text_start_pos bytes of sample data from here.
                read_stream.Read(buffer2, 0, 14);     // 予約領域（14byte）

                // 文章開始位置まで移動
                read_stream.Seek(text_start_pos, SeekOrigin.Current);

                // 文章タイトルを抽出
                int remaining_size = (int)(read_stream.Length - CWaveHeader.PrivateFileHeaderLength - text_start_pos);
                // The text length is the file length minus the header length constant minus the
                // data size; for example a 20,064-byte file with a 64-byte header and 16,000 data
                // bytes leaves 4,000 bytes of text.
                byte[] buf = new byte[remaining_size];
                // If fewer bytes than expected can be read, null is returned rather than a partial
                // string.
                if (read_stream.Read(buf, 0, remaining_size) != remaining_size)
                {
                    read_stream.Close();
                    read_stream.Dispose();
                    return null;
                }

                // ストリームを閉じる
                read_stream.Close();
                // All remaining bytes are decoded with the Shift_JIS code page and returned as one
                // string.
                read_stream.Dispose();

                // 文字列を返す
                return Encoding.GetEncoding("SJIS").GetString(buf);
            }
        }
    }
}
