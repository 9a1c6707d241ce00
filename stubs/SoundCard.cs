// Stand-in for the PC's sound card (the waveOut / waveIn device under CSoundPlay and CSoundRecord), which this
// machine does not have. It plays and records 16-bit mono PCM at the real rate of the sampling frequency:
// - SoundCardOut.Write takes samples and returns when they have been "played" (it waits their playing time);
// - SoundCardIn.Read returns samples as they "arrive" (it waits their recording time), read from the 16-bit mono
//   PCM WAV file named by the environment variable TS500_SOUND_INPUT, at the rate asked for, and silence after the
//   file's end; without the variable, or with a file of another format, there is no input device.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace TS_500PC.SoundLogic
{
    /// <summary>出力デバイスの代わり: 書いたサンプルを実時間で消費する</summary>
    public class SoundCardOut
    {
        private readonly int _Rate;
        private readonly Stopwatch _Clock = Stopwatch.StartNew();
        private readonly ManualResetEvent _Reset = new ManualResetEvent(false);
        private long _Written;

        public SoundCardOut(int samplesPerSec)
        {
            _Rate = samplesPerSec;
        }

        /// <summary>サンプルを出し、それが鳴り終わる時刻まで待つ。Reset されたら false。</summary>
        public bool Write(short[] samples)
        {
            _Written += samples.Length;
            return !_Reset.WaitOne(Math.Max(0, (int)(_Written * 1000 / _Rate - _Clock.ElapsedMilliseconds)));
        }

        /// <summary>再生を止める(待っている Write は false で戻る)</summary>
        public void Reset()
        {
            _Reset.Set();
        }
    }

    /// <summary>入力デバイスの代わり: 環境変数 TS500_SOUND_INPUT の WAV ファイルのサンプルを実時間で渡す</summary>
    public class SoundCardIn
    {
        public const string InputVariable = "TS500_SOUND_INPUT";

        private readonly int _Rate;
        private readonly byte[] _Data;
        private readonly Stopwatch _Clock = Stopwatch.StartNew();
        private readonly ManualResetEvent _Reset = new ManualResetEvent(false);
        private long _Read;

        public SoundCardIn(int samplesPerSec)
        {
            string file = Environment.GetEnvironmentVariable(InputVariable);
            CDefines.FORMAT_INFO info = new CDefines.FORMAT_INFO();
            if (string.IsNullOrEmpty(file) || !CSoundFileRead.ReadFileHeader(file, ref info)
                || info.FormatId != CWaveHeader.FormatId.PCM || info.BitPerSample != CWaveHeader.BitPerSample.B16
                || info.ChannelNum != CWaveHeader.ChannelNum.MONORAL || (int)info.Frequency != samplesPerSec
                || !CSoundFileRead.ReadWaveData(file, info, ref _Data, 0, (int)info.SoundDataLength))
            {
                throw new IOException(string.Format("録音デバイスがありません({0} に 16bit モノラル {1}Hz の WAV ファイルを指定してください)", InputVariable, samplesPerSec));
            }
            _Rate = samplesPerSec;
        }

        /// <summary>次の count サンプルが届くまで待って返す(ファイルの終わりからは無音。Reset 後は null)</summary>
        public short[] Read(int count)
        {
            if (_Reset.WaitOne(Math.Max(0, (int)((_Read + count) * 1000 / _Rate - _Clock.ElapsedMilliseconds))))
            {
                return null;
            }
            short[] samples = new short[count];
            long offset = Math.Min(_Read * 2, _Data.Length);
            Buffer.BlockCopy(_Data, (int)offset, samples, 0, (int)Math.Min(count * 2, _Data.Length - offset));
            _Read += count;
            return samples;
        }

        /// <summary>録音を止める(待っている Read は null で戻る)</summary>
        public void Reset()
        {
            _Reset.Set();
        }
    }
}
