using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SoundApp;
using TS_500PC.Control;
using TS_500PC.SoundLogic;
using Xunit;

namespace Tests
{
    /// <summary>SoundApp's sound screens: 音声取込 with its conversion, 録音再生 and the play control over the sound-card stand-in.</summary>
    public partial class SoundScreensTests
    {
        private static readonly CDefines.FORMAT_INFO ULaw8k = new CDefines.FORMAT_INFO
        {
            FormatId = CWaveHeader.FormatId.MU_LAW, ChannelNum = CWaveHeader.ChannelNum.MONORAL,
            Frequency = CWaveHeader.Frequency.F8, BitPerSample = CWaveHeader.BitPerSample.B8,
        };

        private static T Get<T>(object target, string field) => (T)TestData.Field(target.GetType(), field).GetValue(target);

        /// <summary>A 440 Hz sine of amplitude 12000.</summary>
        private static short[] Sine(int rate, double seconds) =>
            Enumerable.Range(0, (int)(rate * seconds)).Select(i => (short)(12000 * Math.Sin(2 * Math.PI * 440 * i / rate))).ToArray();

        private static byte[] Pcm16(short[] samples) => samples.SelectMany(BitConverter.GetBytes).ToArray();

        private static int Decode(byte ulaw)
        {
            int value = ~ulaw & 0xFF;
            int magnitude = ((((value & 0x0F) << 3) + 0x84) << ((value & 0x70) >> 4)) - 0x84;
            return (value & 0x80) != 0 ? -magnitude : magnitude;
        }

        private static string Wav(string name, short format, short channels, int rate, short bits, byte[] data)
        {
            string file = Path.Combine(TestData.ConfigHome, name);
            Directory.CreateDirectory(TestData.ConfigHome);
            using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
            {
                short align = (short)(channels * bits / 8);
                writer.Write(Encoding.ASCII.GetBytes("RIFF"));
                writer.Write(36 + data.Length);
                writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                foreach (int value in new[] { 16, (ushort)format | channels << 16, rate, rate * align, (ushort)align | bits << 16 }) writer.Write(value);
                writer.Write(Encoding.ASCII.GetBytes("data"));
                writer.Write(data.Length);
                writer.Write(data);
            }
            return file;
        }

        private static void Pump(Func<bool> until)
        {
            for (Stopwatch clock = Stopwatch.StartNew(); !until() && clock.Elapsed.TotalSeconds < 10; Thread.Sleep(20))
            {
                Application.DoEvents();
            }
        }

        private static object ReadRow(int messageId, string column)
        {
            List<TS_500PC.Entities.T_MESSAGE> rows = new List<TS_500PC.Entities.T_MESSAGE>();
            new TS_500PC.Database.CDbTable_Message().ReadMessageTbl(ref rows, messageId);
            return typeof(TS_500PC.Entities.T_MESSAGE).GetProperty(column).GetValue(rows[0]);
        }

        private static CWaveHeader.PRIVATE_FILE_HEADER ReadHeader(string file)
        {
            CWaveHeader.PRIVATE_FILE_HEADER header = new CWaveHeader.PRIVATE_FILE_HEADER();
            Assert.True(CSoundFileRead.ReadPrivateHeader(file, ref header));
            return header;
        }

        [Fact]
        public void Import_TurnsAWavIntoTheChannelsULawFile_AndThePlayControlPlaysTheWavAtItsRate()
        {
            TestData.FreshDatabase();
            Directory.CreateDirectory(CDefines.SoundDirectory);
            string wav = Wav("import.wav", 1, 1, 44100, 16, Pcm16(Sine(44100, 0.5)));
            int level = 0;
            double played;
            using (frmSoundImport form = new frmSoundImport())
            {
                form.Show();
                CSoundPlayCmp control = Get<CSoundPlayCmp>(form, "SoundPlayCmp");
                Get<TextBox>(form, "textFile").Text = control.WaveFile = wav;
                Assert.Equal(CSoundPlayCmp.IMPORT_CHECK_RESULT.IMPORT_CHECK_RESULT_OK, control.SetImportFileInfo());
                Assert.Empty(TestData.AnswerMessageBoxes(() => TestData.Call(form, "btnChannelSave_Click", form, EventArgs.Empty)));
                Assert.Equal("00:01", Get<DataGridView>(form, "dgvChannel").Rows[0].Cells[3].Value);

                // 再生 then waits for the stand-in to play 0.5 s; the form's controls come back on SoundStop.
                Stopwatch clock = Stopwatch.StartNew();
                Get<Button>(control, "btnPlay").PerformClick();
                Assert.False(Get<Button>(form, "btnOpen").Enabled);
                Pump(() => { level = Math.Max(level, Get<CSoundPlay>(control, "Player").Level); return !control.Playing; });
                played = clock.Elapsed.TotalSeconds;
                Assert.True(Get<Button>(form, "btnOpen").Enabled);
            }
            Assert.InRange(played, 0.45, 2);
            Assert.Equal(5, level);     // amplitude 12000 passes 5 of CDefines.LevelThreshold

            // 0.5 s at 8 kHz µ-law, padded with µ-law silence to a whole second.
            string file = CDefines.SoundDirectory + "ch001.bin";
            CWaveHeader.PRIVATE_FILE_HEADER header = ReadHeader(file);
            Assert.Equal(((byte)0x15, 8000u, (ushort)1, (byte)CWaveHeader.CreateFlag.WAV_U_LAW), (header.FmtFlag, header.DataSize, header.Channel, header.CreateFlag));
            Assert.Equal(64 + 8000, new FileInfo(file).Length);
            Assert.Equal((8000, 1, 21), ((int)ReadRow(1, "RecordLength"), (int)ReadRow(1, "ExistFlag"), (int)ReadRow(1, "Format")));
        }

        [Theory]
        [InlineData(1, 1, 44100, 16)]   // PCM 16 bit mono
        [InlineData(1, 2, 22050, 8)]    // PCM 8 bit stereo
        [InlineData(1, 2, 16000, 16)]   // PCM 16 bit stereo
        [InlineData(7, 1, 8000, 8)]     // µ-law, copied as it is
        public void Conversion_OfEachInputKind_GivesWholeSecondsOf8kULaw(short format, short channels, int rate, short bits)
        {
            short[] sine = Sine(rate, 1.5);
            byte[] ulaw = sine.Select(CCommonLogic.PCMToULaw).ToArray();
            byte[] data = format == 7 ? ulaw
                : sine.SelectMany(s => Enumerable.Repeat(bits == 8 ? new[] { (byte)((s >> 8) + 128) } : BitConverter.GetBytes(s), channels).SelectMany(b => b)).ToArray();
            string output = Path.Combine(TestData.ConfigHome, "converted.bin");
            int outputLength = 0;
            using (frmConvertDialog dialog = new frmConvertDialog(Wav("input.wav", format, channels, rate, bits, data), ULaw8k, output, 5))
            {
                TestData.AnswerMessageBoxes(() => Assert.Equal(DialogResult.OK, dialog.ShowDialog()));
                outputLength = dialog.OutputLength;
            }
            byte[] result = File.ReadAllBytes(output).Skip(64).ToArray();
            Assert.Equal(16000, outputLength);
            Assert.Equal(16000, result.Length);
            Assert.Equal(16000u, ReadHeader(output).DataSize);
            Assert.All(result.Skip(12000), b => Assert.Equal(0xFF, b));
            if (format == 7)
            {
                Assert.Equal(ulaw, result.Take(12000));
            }
            else
            {
                // Filtered and resampled: the sine keeps its amplitude (the filter passes 440 Hz at about -0.5 dB).
                Assert.InRange(result.Take(12000).Max(b => Math.Abs(Decode(b))), 10500, 12500);
            }
        }

        [Fact]
        public void ImportCheck_RefusesOtherFormatsAndEmptyData_AndAFailedConversionIsAborted()
        {
            string text = Wav("text.wav", 1, 1, 8000, 16, new byte[0]);
            File.WriteAllText(text, "not a sound");
            CSoundPlayCmp control = new CSoundPlayCmp { FormatId = ULaw8k.FormatId, ChannelNum = ULaw8k.ChannelNum, Frequency = ULaw8k.Frequency, BitPerSample = ULaw8k.BitPerSample };
            foreach (var (file, expected) in new[]
            {
                (Wav("ulaw16k.wav", 7, 1, 16000, 8, new byte[16000]), CSoundPlayCmp.IMPORT_CHECK_RESULT.IMPORT_CHECK_RESULT_FMT_ERR),
                (Wav("pcm12k.wav", 1, 1, 12000, 16, new byte[24000]), CSoundPlayCmp.IMPORT_CHECK_RESULT.IMPORT_CHECK_RESULT_FMT_ERR),
                (text, CSoundPlayCmp.IMPORT_CHECK_RESULT.IMPORT_CHECK_RESULT_FMT_ERR),
                (Wav("empty.wav", 1, 1, 8000, 16, new byte[0]), CSoundPlayCmp.IMPORT_CHECK_RESULT.IMPORT_CHECK_RESULT_LEN_ERR),
            })
            {
                control.WaveFile = file;
                Assert.Equal(expected, control.SetImportFileInfo());
            }
            // Unreadable input, and µ-law at another rate, which is not converted.
            foreach (string input in new[] { text, Wav("ulaw16k.wav", 7, 1, 16000, 8, new byte[16000]) })
            {
                using (frmConvertDialog dialog = new frmConvertDialog(input, ULaw8k, Path.Combine(TestData.ConfigHome, "failed.bin"), 5))
                {
                    TestData.AnswerMessageBoxes(() => Assert.Equal(DialogResult.Abort, dialog.ShowDialog()));
                }
            }
        }

        [Fact]
        public void BinToWav_OfAFileNotInTheDevicesFormat_IsAnErrorAndWritesNothing()
        {
            string output = Path.Combine(TestData.ConfigHome, "notbin-out.wav");
            Assert.Equal(CSoundConvert.Result.ERROR, CSoundConvert.ConvertBinToWav(Wav("notbin.wav", 1, 1, 8000, 16, new byte[1600]), output));
            Assert.False(File.Exists(output));
        }

        [Fact]
        public void Record_FromTheInput_WritesTheChannelFileInTheScreensFormat_ThatPlaysBack()
        {
            TestData.FreshDatabase();
            Directory.CreateDirectory(CDefines.SoundDirectory);
            short[] input = Sine(8000, 0.5);
            Environment.SetEnvironmentVariable(SoundCardIn.InputVariable, Wav("mic.wav", 1, 1, 8000, 16, Pcm16(input)));
            int length;
            bool played = false;
            using (frmRecord form = new frmRecord())
            {
                form.Show();
                CSoundRecord recorder = Get<CSoundRecord>(form, "Recorder");
                Assert.Empty(TestData.AnswerMessageBoxes(() => TestData.Call(form, "btnRecord_Click", form, EventArgs.Empty)));
                Pump(() => recorder.RecordTime >= 800);
                Assert.Empty(TestData.AnswerMessageBoxes(() => TestData.Call(form, "btnRecord_Click", form, EventArgs.Empty)));
                Assert.False(recorder.Recording);
                length = recorder.RecordLength;

                CSoundPlay player = Get<CSoundPlay>(form, "Player");
                Assert.Equal(length / 8, player.TotalTime);
                TestData.Call(form, "btnPlay_Click", form, EventArgs.Empty);
                Pump(() => { played |= player.PlayTime >= 300 && player.Level > 0; return !player.Playing; });
            }
            Assert.True(played);
            Assert.True(length >= 6400 && length % 800 == 0, length.ToString());

            // The screen's format 21: µ-law 8 kHz; the input first, then the stand-in's silence.
            string file = CDefines.SoundDirectory + "ch001.bin";
            Assert.Equal(((byte)0x15, (uint)length), (ReadHeader(file).FmtFlag, ReadHeader(file).DataSize));
            byte[] data = File.ReadAllBytes(file).Skip(64).ToArray();
            Assert.Equal(length, data.Length);
            Assert.All(input.Select((x, i) => Math.Abs(Decode(data[i]) - x) - Math.Abs(x) / 16), d => Assert.True(d <= 8));
            Assert.All(data.Skip(input.Length), b => Assert.Equal(0xFF, b));
            Assert.Equal((length, 21), ((int)ReadRow(1, "RecordLength"), (int)ReadRow(1, "Format")));
        }

        [Fact]
        public void Record_OnTheTabbedList_LocksBothTabs_AndClosingBeforeAnyTimeStopsTheRecorder()
        {
            TestData.FreshDatabase();
            TestData.Sql("UPDATE t_Setting SET KeyValue = '4' WHERE Section = 'Base' AND KeyName = 'Mode'");
            Directory.CreateDirectory(CDefines.SoundDirectory);
            Environment.SetEnvironmentVariable(SoundCardIn.InputVariable, Wav("mic.wav", 1, 1, 8000, 16, Pcm16(Sine(8000, 0.5))));
            CSoundRecord recorder;
            using (frmRecord form = new frmRecord())
            {
                form.Show();
                recorder = Get<CSoundRecord>(form, "Recorder");
                Assert.Empty(TestData.AnswerMessageBoxes(() => TestData.Call(form, "btnRecord_Click", form, EventArgs.Empty)));
                Assert.False(Get<DataGridView>(form, "dgvChannelTab1").Enabled || Get<DataGridView>(form, "dgvChannelTab2").Enabled);
                form.Close();
            }
            Assert.False(recorder.Recording);
        }
    }
}
