using System;
using System.IO;
using System.Threading;

namespace TS_500PC.SoundLogic
{
    /// <summary>
    /// 録音とモニター。入力デバイスから 16bit モノラル PCM を 0.1 秒ずつ受け取り、レベルを出す。
    /// 録音中は指定の録音形式(μ-law なら G.711)にして一時ファイル(CDefines.TempRecordFile)に書き、
    /// Stop でチャンネルの音声ファイル(独自ヘッダ付き)にする。最大長(CDefines.MessageMaxLength)で録音を止める。
    /// </summary>
    public class CSoundRecord
    {
        private readonly CWaveHeader.FormatFlag _Format;
        private readonly CWaveHeader.ChannelNum _ChannelNum;
        private SoundCardIn _Device;
        private Thread _Thread;
        private FileStream _Temp;
        private volatile bool _Recording;
        private volatile bool _Monitoring;
        private volatile int _RecordLength;
        private volatile int _Level;

        public CSoundRecord(CWaveHeader.FormatFlag format, CWaveHeader.ChannelNum channelNum)
        {
            _Format = format;
            _ChannelNum = channelNum;
        }

        public bool Recording { get { return _Recording; } }
        public bool Monitoring { get { return _Monitoring; } }
        public string ErrorMessage { get; private set; } = "";
        /// <summary>録音したデータ長(byte)</summary>
        public int RecordLength { get { return _RecordLength; } }
        /// <summary>録音した時間(ms)</summary>
        public int RecordTime { get { return (int)(_RecordLength * 1000L / BytesPerSec); } }
        /// <summary>入力のレベル(0～10)</summary>
        public int Level { get { return _Level; } }
        /// <summary>最大長に達して録音を止めた</summary>
        public bool StopLengthOver { get; private set; }
        public bool MonitoringError { get; private set; }
        public bool RecordingError { get; private set; }

        private int Rate { get { return (int)CWaveHeader.FormatFlagToFs(_Format); } }
        private int BytesPerSec { get { return Rate * (int)_ChannelNum * (int)CWaveHeader.FormatFlagToBPS(_Format) / 8; } }

        /// <summary>モニター(入力レベルだけ出す)を始める</summary>
        public bool Monitor()
        {
            if (!Open())
            {
                return false;
            }
            _Monitoring = true;
            return true;
        }

        /// <summary>録音を始める(モニター中ならそのまま録音に切り替える)</summary>
        public bool Record()
        {
            try
            {
                _Temp = new FileStream(CDefines.TempRecordFile, FileMode.Create);
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
            _RecordLength = 0;
            StopLengthOver = false;
            RecordingError = false;
            if (!_Monitoring && !Open())
            {
                return false;
            }
            _Monitoring = false;
            _Recording = true;
            return true;
        }

        private bool Open()
        {
            try
            {
                _Device = new SoundCardIn(Rate);
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
            MonitoringError = false;
            _Thread = new Thread(RecordThread) { IsBackground = true };
            _Thread.Start();
            return true;
        }

        private void RecordThread()
        {
            try
            {
                short[] samples;
                while ((samples = _Device.Read(Rate / 10)) != null)
                {
                    _Level = CSoundPlay.GetLevel(samples);
                    if (_Recording)
                    {
                        byte[] data = Encode(samples);
                        int length = Math.Min(data.Length, CDefines.MessageMaxLength - _RecordLength);
                        _Temp.Write(data, 0, length);
                        _RecordLength += length;
                        StopLengthOver = _RecordLength >= CDefines.MessageMaxLength;
                        _Recording = !StopLengthOver;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                RecordingError = _Recording;
                MonitoringError = _Monitoring;
                _Recording = false;
                _Monitoring = false;
            }
            _Level = 0;
        }

        /// <summary>16bit PCM のサンプルを録音形式のデータにする(チャンネル数分並べる)</summary>
        private byte[] Encode(short[] samples)
        {
            bool ulaw = CWaveHeader.FormatFlagToFormatId(_Format) == CWaveHeader.FormatId.MU_LAW;
            int channels = (int)_ChannelNum;
            int bytes = ulaw ? 1 : 2;
            byte[] data = new byte[samples.Length * channels * bytes];
            for (int i = 0; i < samples.Length * channels; i++)
            {
                short sample = samples[i / channels];
                if (ulaw)
                {
                    data[i] = CCommonLogic.PCMToULaw(sample);
                }
                else
                {
                    data[i * 2] = (byte)sample;
                    data[i * 2 + 1] = (byte)(sample >> 8);
                }
            }
            return data;
        }

        /// <summary>
        /// 録音・モニターを止める。file があれば録音したデータを独自ヘッダ付きでそのファイルに書く(null なら捨てる)。
        /// </summary>
        /// <param name="channel">お知らせチャンネル番号</param>
        public bool Stop(string file, int channel)
        {
            _Recording = false;
            _Monitoring = false;
            _Device?.Reset();
            _Thread?.Join();
            _Thread = null;
            _Temp?.Close();
            _Temp = null;
            StopLengthOver = false;
            RecordingError = false;
            MonitoringError = false;
            try
            {
                if (file != null)
                {
                    byte[] header = new CWaveHeader(CWaveHeader.GetProductName(0), (uint)_RecordLength, _Format, CWaveHeader.ChannelType.MONO_M,
                        channel, _ChannelNum, CWaveHeader.ProtectFlag.NONE, CWaveHeader.ObnovikFlag.NONE, CWaveHeader.CreateFlag.Private, 0).GetPrivateFileHeader();
                    using (FileStream output = new FileStream(file, FileMode.Create))
                    using (FileStream input = new FileStream(CDefines.TempRecordFile, FileMode.Open, FileAccess.Read))
                    {
                        output.Write(header, 0, header.Length);
                        input.CopyTo(output);
                    }
                }
                File.Delete(CDefines.TempRecordFile);
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
            return true;
        }
    }
}
