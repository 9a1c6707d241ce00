using System;

namespace TS_500PC.SoundLogic
{
    /// <summary>サウンド・メッセージ共通処理(音声データの変換と時間表示)</summary>
    public static partial class CCommonLogic
    {
        /// <summary>16bit PCM(リトルエンディアン)の 1 サンプルを実数にする</summary>
        public static double PCMToDouble(byte[] buffer, int offset)
        {
            return BitConverter.ToInt16(buffer, offset);
        }

        /// <summary>実数を 16bit PCM の 1 サンプルにする(四捨五入し、範囲外は上下限にそろえる)</summary>
        public static short DoubleToPCM(double value)
        {
            return (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(value)));
        }

        /// <summary>16bit PCM の 1 サンプルを μ-law(G.711)にする</summary>
        public static byte PCMToULaw(short pcm)
        {
            const int BIAS = 0x84;
            const int CLIP = 32635;
            int sample = pcm;
            int sign = sample < 0 ? 0x80 : 0x00;
            if (sample < 0) sample = -sample;
            if (sample > CLIP) sample = CLIP;
            sample += BIAS;
            int exponent = 7;
            for (int mask = 0x4000; (sample & mask) == 0 && exponent > 0; mask >>= 1)
            {
                exponent--;
            }
            int mantissa = (sample >> (exponent + 3)) & 0x0F;
            return (byte)~(sign | (exponent << 4) | mantissa);
        }

        /// <summary>
        /// 音声の末尾に付ける無音(ダミー音声)。データ長 len を 1 秒単位にそろえる分の長さで、
        /// μ-law は 0xFF、8bit PCM は 0x80、16bit PCM は 0 で埋める。
        /// </summary>
        public static byte[] NonSoundAlignment(uint len, CWaveHeader.FormatId formatId, CWaveHeader.ChannelNum channelNum,
            CWaveHeader.Frequency frequency, CWaveHeader.BitPerSample bitPerSample)
        {
            uint secondLength = (uint)frequency * (uint)channelNum * (uint)bitPerSample / 8;
            byte[] data = new byte[secondLength == 0 ? 0 : (secondLength - len % secondLength) % secondLength];
            byte silence = formatId == CWaveHeader.FormatId.MU_LAW ? (byte)0xFF
                : bitPerSample == CWaveHeader.BitPerSample.B8 ? (byte)0x80 : (byte)0x00;
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = silence;
            }
            return data;
        }

        /// <summary>音声の時間(ms)を表示用の「分:秒」にする(分は 4 桁幅、最大 360 分)</summary>
        public static string GetSoundTimeStamp(long time)
        {
            return string.Format("{0,4:00}:{1:00}", time / 60000, time / 1000 % 60);
        }
    }
}
