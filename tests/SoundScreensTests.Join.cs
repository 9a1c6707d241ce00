using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SoundApp;
using TS_500PC.SoundLogic;
using Xunit;

namespace Tests
{
    /// <summary>音声結合 (frmJoin needs CVoiceCreateLogic.CopyRawFileToPrivateFile to build).</summary>
    public partial class SoundScreensTests
    {
        /// <summary>A channel file as 割付 leaves it: private header, µ-law data, then (for synthesized sound) its sentence.</summary>
        private static byte[] GiveChannelASound(int channel, int length, string sentence)
        {
            byte[] data = Enumerable.Range(0, length).Select(i => (byte)(i % 251)).ToArray();
            byte[] header = new CWaveHeader(0, (uint)length, CWaveHeader.FormatFlag.MU_LAW8, CWaveHeader.ChannelType.MONO_M, channel, CWaveHeader.ChannelNum.MONORAL,
                CWaveHeader.ProtectFlag.NONE, CWaveHeader.ObnovikFlag.NONE, CWaveHeader.CreateFlag.Private, 1).GetPrivateFileHeader();
            File.WriteAllBytes(CDefines.SoundDirectory + new CChannelLogic().GetWaveFile(channel), header.Concat(data).Concat(Encoding.ASCII.GetBytes(sentence)).ToArray());
            TestData.Sql("UPDATE t_Message SET ExistFlag = 1, RecordLength = :p01, Format = 21 WHERE MessageId = :p02", length, channel);
            return data;
        }

        [Fact]
        public void Join_TwoChannelsIntoAThird_CopiesBothDataParts_AndNotASentenceAfterThem()
        {
            TestData.FreshDatabase();
            Directory.CreateDirectory(CDefines.SoundDirectory);
            byte[] first = GiveChannelASound(1, 12345, "<sentence/>");
            byte[] second = GiveChannelASound(2, 8000, "");
            // The join's timer uses the form's controls: any use from another thread throws.
            Control.CheckForIllegalCrossThreadCalls = true;
            using (frmJoin form = new frmJoin())
            {
                form.Show();
                Get<ComboBox>(form, "cmbSound1").SelectedIndex = 0;
                Get<ComboBox>(form, "cmbSound2").SelectedIndex = 1;
                Button save = Get<Button>(form, "btnChannelSave");
                var joinErrors = TestData.AnswerMessageBoxes(() => Pump(() => save.Enabled));
                Control.CheckForIllegalCrossThreadCalls = false;
                Assert.Empty(joinErrors);
                Get<ComboBox>(form, "cmbChannel").SelectedIndex = 2;
                Assert.Empty(TestData.AnswerMessageBoxes(save.PerformClick));
            }
            string file = CDefines.SoundDirectory + "ch003.bin";
            Assert.Equal(first.Concat(second), File.ReadAllBytes(file).Skip(64));
            Assert.Equal((0x15, 20345u), (ReadHeader(file).FmtFlag, ReadHeader(file).DataSize));
            Assert.Equal((20345, 1, 21), ((int)ReadRow(3, "RecordLength"), (int)ReadRow(3, "ExistFlag"), (int)ReadRow(3, "Format")));
        }
    }
}
