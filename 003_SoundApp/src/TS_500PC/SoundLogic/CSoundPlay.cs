using System;
using System.IO;
using System.Threading;

namespace TS_500PC.SoundLogic
{
    /// <summary>
    /// 音声ファイルの再生。ヘッダ付きファイル(WAV・独自形式)か、FormatInfo の形式の生データ(一時ファイル)を
    /// 16bit モノラル PCM にして出力デバイスへ 0.1 秒ずつ出す。時間は ms。
    /// </summary>
    public class CSoundPlay
    {
        /// <summary>再生する音声の形式(SetData() では呼び出し側が設定する)</summary>
        public CDefines.FORMAT_INFO FormatInfo;

        private string _File;
        private Thread _Thread;
        private SoundCardOut _Device;
        private volatile bool _Playing;
        private volatile int _PlayTime;
        private volatile int _Level;

        public bool Playing { get { return _Playing; } }
        public string ErrorMessage { get; private set; } = "";
        /// <summary>再生を始める位置(ms)</summary>
        public int StartTime { get; set; }
        /// <summary>音声の長さ(ms)</summary>
        public int TotalTime { get { return BytesPerSec == 0 ? 0 : (int)(FormatInfo.SoundDataLength * 1000L / BytesPerSec); } }
        /// <summary>再生位置(ms)</summary>
        public int PlayTime { get { return _PlayTime; } }
        /// <summary>再生中の音声のレベル(0～10)</summary>
        public int Level { get { return _Level; } }

        private int BlockAlign { get { return (int)FormatInfo.ChannelNum * (int)FormatInfo.BitPerSample / 8; } }
        private int BytesPerSec { get { return (int)FormatInfo.Frequency * BlockAlign; } }

        /// <summary>一時ファイル(CDefines.TempVoiceFile)の生データを FormatInfo の形式で再生する準備</summary>
        public bool SetData()
        {
            FormatInfo.HeaderLength = 0;
            FormatInfo.SoundDataLength = File.Exists(CDefines.TempVoiceFile) ? (uint)new FileInfo(CDefines.TempVoiceFile).Length : 0;
            return SetFile(CDefines.TempVoiceFile);
        }

        /// <summary>ヘッダ付きの音声ファイルを再生する準備</summary>
        public bool SetData(string file)
        {
            if (!CSoundFileRead.ReadFileHeader(file, ref FormatInfo))
            {
                ErrorMessage = "音声ファイルの形式が正しくありません。\r\n" + file;
                return false;
            }
            return SetFile(file);
        }

        private bool SetFile(string file)
        {
            if (BytesPerSec == 0 || !File.Exists(file))
            {
                ErrorMessage = "音声ファイルがありません。\r\n" + file;
                return false;
            }
            _File = file;
            StartTime = 0;
            _PlayTime = 0;
            return true;
        }

        /// <summary>StartTime から再生を始める</summary>
        public bool Play()
        {
            if (_File == null)
            {
                ErrorMessage = "再生する音声がありません。";
                return false;
            }
            _Device = new SoundCardOut((int)FormatInfo.Frequency);
            _PlayTime = Math.Min(StartTime, TotalTime);
            _Playing = true;
            _Thread = new Thread(PlayThread) { IsBackground = true };
            _Thread.Start();
            return true;
        }

        private void PlayThread()
        {
            try
            {
                int blockBytes = BytesPerSec / 10 / BlockAlign * BlockAlign;
                long position = (long)_PlayTime * BytesPerSec / 1000 / BlockAlign * BlockAlign;
                using (FileStream stream = new FileStream(_File, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    byte[] block = new byte[blockBytes];
                    while (_Playing && position < FormatInfo.SoundDataLength)
                    {
                        stream.Seek(FormatInfo.HeaderLength + position, SeekOrigin.Begin);
                        int length = stream.Read(block, 0, (int)Math.Min(blockBytes, FormatInfo.SoundDataLength - position));
                        if (length < BlockAlign)
                        {
                            break;
                        }
                        short[] samples = Decode(block, length);
                        _Level = GetLevel(samples);
                        if (!_Device.Write(samples))
                        {
                            break;
                        }
                        position += length;
                        _PlayTime = Math.Min((int)(position * 1000 / BytesPerSec), TotalTime);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
            }
            _Level = 0;
            _Playing = false;
        }

        /// <summary>1 チャンネル目のサンプルを 16bit PCM にする(8bit PCM は中心 128、μ-law は G.711)</summary>
        private short[] Decode(byte[] data, int length)
        {
            short[] samples = new short[length / BlockAlign];
            for (int i = 0; i < samples.Length; i++)
            {
                int offset = i * BlockAlign;
                if (FormatInfo.FormatId == CWaveHeader.FormatId.MU_LAW)
                {
                    samples[i] = ULawToPCM(data[offset]);
                }
                else if (FormatInfo.BitPerSample == CWaveHeader.BitPerSample.B8)
                {
                    samples[i] = (short)((data[offset] - 128) << 8);
                }
                else
                {
                    samples[i] = BitConverter.ToInt16(data, offset);
                }
            }
            return samples;
        }

        private static short ULawToPCM(byte ulaw)
        {
            int value = ~ulaw & 0xFF;
            int magnitude = ((((value & 0x0F) << 3) + 0x84) << ((value & 0x70) >> 4)) - 0x84;
            return (short)((value & 0x80) != 0 ? -magnitude : magnitude);
        }

        /// <summary>サンプルの最大振幅が CDefines.LevelThreshold のいくつを超えるか(0～10)</summary>
        internal static int GetLevel(short[] samples)
        {
            int peak = 0;
            foreach (short sample in samples)
            {
                peak = Math.Max(peak, Math.Abs((int)sample));
            }
            int level = 0;
            foreach (int threshold in Enum.GetValues(typeof(CDefines.LevelThreshold)))
            {
                if (peak > threshold)
                {
                    level++;
                }
            }
            return level;
        }

        /// <summary>再生を止める</summary>
        public void Stop()
        {
            _Playing = false;
            _Device?.Reset();
            _Thread?.Join();
            _Thread = null;
        }

        /// <summary>再生を止めて音声を閉じる</summary>
        public void Close()
        {
            Stop();
            _File = null;
            _PlayTime = 0;
        }
    }
}
