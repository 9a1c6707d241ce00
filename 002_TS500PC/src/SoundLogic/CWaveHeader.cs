using System;
using System.IO;
using System.Runtime.InteropServices;

namespace TS_500PC.SoundLogic
{
    /// <summary>
    /// 音声ファイルのヘッダ。装置用ファイルは 64 バイトの独自ヘッダ(PRIVATE_FILE_HEADER)の後に音声データが続く。
    /// WAV 出力用には RIFF ヘッダを作る。
    /// </summary>
    public class CWaveHeader
    {
        public enum FormatId { NON = 0, PCM = 1, MU_LAW = 7 }
        public enum Frequency { NON = 0, F8 = 8000, F16 = 16000, F22 = 22050, F32 = 32000, F44 = 44100 }
        public enum ChannelNum { NON = 0, MONORAL = 1, STEREO = 2 }
        public enum BitPerSample { NON = 0, B8 = 8, B16 = 16 }

        /// <summary>独自ヘッダの録音形式(上位 4 ビット 0=PCM, 1=μ-law、下位がサンプリング周波数)</summary>
        public enum FormatFlag : byte
        {
            NON = 0x00,
            PCM16 = 0x01, PCM22 = 0x02, PCM32 = 0x03, PCM44 = 0x04, PCM8 = 0x05,
            MU_LAW16 = 0x11, MU_LAW22 = 0x12, MU_LAW32 = 0x13, MU_LAW44 = 0x14, MU_LAW8 = 0x15,
            // 録音画面の指定(規定値 21 = 0x15 = MU_LAW8。音声は 16bit PCM 8kHz で取り込み、ファイルは μ-law 8kHz)
            Format_WaveFormatPCM = 0x00, Format_SamplingRate_8kHz = 0x05, Format_Bit_16Bit = 0x10,
            // 音声合成エンジンの出力形式のうち独自ヘッダの形式に無いもの(エンジンの形式変換では -1)
            SPWX = 0x80, PCM_8K_A = 0x81, ADPCM_8K_2 = 0x82, ADPCM_8K_4 = 0x83,
            PCM_16K_A = 0x84, ADPCM_16K_2 = 0x85, ADPCM_16K_4 = 0x86,
            Raw8k = 0x87, Wave8k = 0x88, Raw16k = 0x89, Wave16k = 0x8A,
        }

        /// <summary>独自ヘッダの ChType(読む側はステレオ(2)かそれ以外かだけを見る)</summary>
        public enum ChannelType : byte
        {
            ObnovikRawFile = 0x00,  // 音声合成の生データ(モノラル)
            MONO_M = 0x01,          // モノラル
        }

        /// <summary>独自ヘッダの保護フラグ</summary>
        public enum ProtectFlag : byte { NONE = 0x00, EnableMinPro = 0x01 }

        /// <summary>独自ヘッダの音声合成フラグ(1 = 音声合成で作った。t_Message.ObnovikFlag になる)</summary>
        public enum ObnovikFlag : byte { NONE = 0x00, Obnovik_On = 0x01 }

        /// <summary>独自ヘッダの作成方法</summary>
        public enum CreateFlag : byte
        {
            Private = 0x00,     // このソフトで作った独自形式
            WAV_U_LAW = 0x01,   // WAV から μ-law に変換した
        }

        public const int RIFF_ID = 0x46464952;      // "RIFF"
        public const int WAVE_ID = 0x45564157;      // "WAVE"
        public const uint FMT_ID = 0x20746D66;      // "fmt "
        public const uint DATA_ID = 0x61746164;     // "data"
        /// <summary>独自ヘッダのデータタイプ(音声)</summary>
        public const int DATA_TYPE_ID = 0x00000001;
        public const short WaveFormatPCM = 1;
        public const int PrivateFileHeaderLength = 64;

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PRIVATE_FILE_HEADER
        {
            public UInt64 ProductName;
            public UInt32 DataType;
            public UInt32 Version;
            public UInt32 DataSize;
            public UInt32 RecordTime;
            public UInt64 Date;
            public byte FmtFlag;
            public byte ChType;
            public UInt16 Channel;
            public byte ProtectFlag;
            public byte Recording;
            public byte ObnovikFlag;
            public byte CreateFlag;
            public UInt64 TimeStampDate;
            public UInt16 TimeStampSec;
            public UInt16 Reserved1;
            public UInt32 WashaFlag;
            public UInt64 Reserved3;
        }

        private readonly PRIVATE_FILE_HEADER _Header;

        public CWaveHeader(PRIVATE_FILE_HEADER header)
        {
            _Header = header;
        }

        /// <summary>独自ヘッダを作る(録音時間 ms はデータ長と形式から、保存日時は今)</summary>
        /// <param name="channel">お知らせチャンネル番号</param>
        /// <param name="washa">話者(CCommonLogic.Washa のビット)</param>
        public CWaveHeader(UInt64 productName, uint dataSize, FormatFlag format, ChannelType channelType, int channel,
            ChannelNum channelNum, ProtectFlag protect, ObnovikFlag obnovik, CreateFlag create, uint washa)
        {
            long bytesPerSec = (long)FormatFlagToFs(format) * (int)channelNum * (int)FormatFlagToBPS(format) / 8;
            _Header.ProductName = productName;
            _Header.DataType = DATA_TYPE_ID;
            _Header.DataSize = dataSize;
            _Header.RecordTime = bytesPerSec == 0 ? 0 : (UInt32)(dataSize * 1000L / bytesPerSec);
            _Header.Date = (UInt64)DateTime.Now.ToFileTime();
            _Header.FmtFlag = (byte)format;
            _Header.ChType = (byte)channelType;
            _Header.Channel = (UInt16)channel;
            _Header.ProtectFlag = (byte)protect;
            _Header.ObnovikFlag = (byte)obnovik;
            _Header.CreateFlag = (byte)create;
            _Header.WashaFlag = washa;
        }

        /// <summary>独自ヘッダの製品名(装置名の ASCII 8 バイト。話者によらない)</summary>
        public static UInt64 GetProductName(uint washa)
        {
            byte[] name = new byte[8];
            System.Text.Encoding.ASCII.GetBytes(TS_500PC.Base.ProgramBase.APP_MACHINE_NAME, 0, TS_500PC.Base.ProgramBase.APP_MACHINE_NAME.Length, name, 0);
            return BitConverter.ToUInt64(name, 0);
        }

        /// <summary>形式とサンプリング周波数から独自ヘッダの録音形式(FormatFlagToFormatId / FormatFlagToFs の逆)</summary>
        public static FormatFlag GetFormatFlag(FormatId id, Frequency fs)
        {
            byte rate;
            switch (fs)
            {
                case Frequency.F16: rate = 0x01; break;
                case Frequency.F22: rate = 0x02; break;
                case Frequency.F32: rate = 0x03; break;
                case Frequency.F44: rate = 0x04; break;
                case Frequency.F8: rate = 0x05; break;
                default: return FormatFlag.NON;
            }
            switch (id)
            {
                case FormatId.PCM: return (FormatFlag)rate;
                case FormatId.MU_LAW: return (FormatFlag)(0x10 | rate);
                default: return FormatFlag.NON;
            }
        }

        public static FormatId FormatFlagToFormatId(FormatFlag flag)
        {
            if (flag == FormatFlag.NON) return FormatId.NON;
            return ((byte)flag & 0x10) != 0 ? FormatId.MU_LAW : FormatId.PCM;
        }

        public static Frequency FormatFlagToFs(FormatFlag flag)
        {
            switch ((byte)flag & 0x0F)
            {
                case 0x01: return Frequency.F16;
                case 0x02: return Frequency.F22;
                case 0x03: return Frequency.F32;
                case 0x04: return Frequency.F44;
                case 0x05: return Frequency.F8;
                default: return Frequency.NON;
            }
        }

        public static BitPerSample FormatFlagToBPS(FormatFlag flag)
        {
            switch (FormatFlagToFormatId(flag))
            {
                case FormatId.PCM: return BitPerSample.B16;
                case FormatId.MU_LAW: return BitPerSample.B8;
                default: return BitPerSample.NON;
            }
        }

        /// <summary>独自ヘッダ 64 バイト(CSoundFileRead.ReadPrivateHeader が読む並び)を作る</summary>
        public byte[] GetPrivateFileHeader()
        {
            byte[] bytes = new byte[PrivateFileHeaderLength];
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(_Header, handle.AddrOfPinnedObject(), false);
            }
            finally
            {
                handle.Free();
            }
            return bytes;
        }

        /// <summary>独自ヘッダの形式・データ長から WAV(RIFF) ヘッダ 44 バイトを作る</summary>
        public byte[] GetWaveFileHeader()
        {
            FormatFlag flag = (FormatFlag)_Header.FmtFlag;
            short channels = (short)(_Header.ChType == (byte)ChannelNum.STEREO ? ChannelNum.STEREO : ChannelNum.MONORAL);
            int fs = (int)FormatFlagToFs(flag);
            short bps = (short)FormatFlagToBPS(flag);
            short blockAlign = (short)(channels * bps / 8);

            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter bw = new BinaryWriter(ms))
            {
                bw.Write(RIFF_ID);
                bw.Write((UInt32)(36 + _Header.DataSize));
                bw.Write(WAVE_ID);
                bw.Write(FMT_ID);
                bw.Write(16);
                bw.Write((short)FormatFlagToFormatId(flag));
                bw.Write(channels);
                bw.Write(fs);
                bw.Write(fs * blockAlign);
                bw.Write(blockAlign);
                bw.Write(bps);
                bw.Write(DATA_ID);
                bw.Write(_Header.DataSize);
                return ms.ToArray();
            }
        }
    }
}
