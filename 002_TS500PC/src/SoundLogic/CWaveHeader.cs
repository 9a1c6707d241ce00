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
