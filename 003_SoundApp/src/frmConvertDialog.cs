/*
 * Converts one sound file into another format on a background worker while this dialog shows
 * progress and lets the user cancel. Showing the form creates the output file and starts the
 * worker. The worker reads the source header, writes a header sized for the rounded-up output
 * length, then streams the converted data: a PCM source can become PCM or mu-law, and a mu-law
 * source is copied only when its parameters match the target. Closing while Converting is true is
 * refused and turned into a cancel request. The completion handler clears the flag, closes the
 * stream, and either shows the finished state or closes with Abort.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SoundApp.SoundLogic;
using TS_500PC.SoundLogic;
using System.IO;

namespace SoundApp
{
	public class frmConvertDialog : frmProgressDialog
	{
		/// <summary>
		/// Filled from the input file's header at the start of DoWork; empty until then.
		/// </summary>
		private CDefines.FORMAT_INFO OriginFormat;
		private CDefines.FORMAT_INFO ConvertFormat;
		private string InputFile;
		private string OutputFile;
		private int OutputChannelId;
		/// <summary>
		/// Bytes of sound data written so far, including any trailing padding.
		/// </summary>
		public int OutputLength;
		private FileStream FileWriter;
		public bool Converting;
		private IContainer components;
		private BackgroundWorker bgwConvert;
		public frmConvertDialog(string input_file, CDefines.FORMAT_INFO convert_format, string output_file, int ch)
		{
			InitializeComponent();

			InputFile = input_file;
			ConvertFormat = convert_format;
			OutputFile = output_file;
			OutputChannelId = ch;

			Message = "変換中です。しばらくお待ちください。";
			Converting = false;
		}

		private void frmConvertDialog_Shown(Object sender, EventArgs e)
		{
			// FileMode.Create truncates an existing output file before the worker has read
			// anything.
			FileWriter = new FileStream(OutputFile, FileMode.Create);
			SetControlProcessing();

			btnCancel.Focus();

			// Set before the worker starts, so a close right after showing waits for it.
			Converting = true;
			bgwConvert.RunWorkerAsync();
		}

		private void frmConvertDialog_FormClosing(Object sender, FormClosingEventArgs e)
		{
			// Cancelling the close keeps the form and stream alive until RunWorkerCompleted; that
			// handler clears Converting and calls Close, which then passes through here.
			if (Converting)
			{
				e.Cancel = true;
				bgwConvert.CancelAsync();
			}
			else
			{
				if ((FileWriter != null))
				{
					FileWriter.Close();
				}
			}
		}

		private void bgwConvert_DoWork(Object sender, DoWorkEventArgs e)
		{
			CSoundFileRead.ReadFileHeader(InputFile, ref OriginFormat);

			// One second of output is buffered at a time; for example 16-bit stereo at 8000 Hz
			// gives 2 × 2 × 8000 = 32000 bytes.
			int block_align = (int)ConvertFormat.BitPerSample / 8 * (int)ConvertFormat.ChannelNum;
			byte[] output_data = new byte[(int)ConvertFormat.Frequency * block_align];

			// Scales the source byte count by the ratio of bytes per second. For example, 88200
			// bytes of 16-bit 44100 Hz mono converted to 8-bit 8000 Hz mono gives 88200 × 8 × 8000
			// / 16 / 44100 = 8000.
			long convert_length = (long)((ulong)OriginFormat.SoundDataLength * (uint)ConvertFormat.BitPerSample * (uint)ConvertFormat.Frequency * (uint)ConvertFormat.ChannelNum) / (uint)OriginFormat.BitPerSample / (uint)OriginFormat.Frequency / (uint)OriginFormat.ChannelNum;
			if ((convert_length % output_data.Length != 0))
			{
				// Rounds up to whole seconds of output, so 9000 bytes with an 8000-byte buffer
				// becomes 16000.
				convert_length = (convert_length / output_data.Length + 1) * output_data.Length;
			}
			byte[] output_header = (new CWaveHeader(CWaveHeader.GetProductName(0), 
					((uint)convert_length), 
					CWaveHeader.GetFormatFlag(ConvertFormat.FormatId, ConvertFormat.Frequency), 
					CWaveHeader.ChannelType.MONO_M, 
					OutputChannelId, ConvertFormat.ChannelNum, 
					CWaveHeader.ProtectFlag.NONE, 
					CWaveHeader.ObnovikFlag.NONE, 
					CWaveHeader.CreateFlag.WAV_U_LAW, 
					0).GetPrivateFileHeader());

			FileWriter.Write(output_header, 0, output_header.Length);

			// Any other pairing of source and target formats ends the work as cancelled, so the
			// dialog closes with Abort.
			if (OriginFormat.FormatId == CWaveHeader.FormatId.PCM)
			{
				if (ConvertFormat.FormatId == CWaveHeader.FormatId.PCM || ConvertFormat.FormatId == CWaveHeader.FormatId.MU_LAW)
				{
					if ((!ConvertPCM(ref output_data)))
					{
						e.Cancel = true;
						return;
					}
				}
				else
				{
					e.Cancel = true;
					return;
				}
			}
			else if (OriginFormat.FormatId == CWaveHeader.FormatId.MU_LAW)
			{
				if (ConvertFormat.FormatId == CWaveHeader.FormatId.MU_LAW)
				{
					if ((!ConvertULawtoULaw(ref output_data)))
					{
						e.Cancel = true;
						return;
					}
				}
				else
				{
					e.Cancel = true;
					return;
				}
			}
			else
			{
				e.Cancel = true;
				return;
			}

			if (((BackgroundWorker)sender).CancellationPending)
			{
				e.Cancel = true;
				return;
			}

			if ((OutputLength % output_data.Length != 0))
			{
				FileWriter.Write(output_data, 0, OutputLength % output_data.Length);

				byte[] non_sound_data = CCommonLogic.NonSoundAlignment((uint)OutputLength, ConvertFormat.FormatId, ConvertFormat.ChannelNum, ConvertFormat.Frequency, ConvertFormat.BitPerSample);
				FileWriter.Write(non_sound_data, 0, non_sound_data.Length);

				OutputLength += non_sound_data.Length;
			}
		}

		private void bgwConvert_ProgressChanged(Object sender, ProgressChangedEventArgs e)
		{
			// ReportProgress raises this on the UI thread, so the base dialog's Progress can be
			// set directly.
			Progress = e.ProgressPercentage;
		}

		private void bgwConvert_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
		{
			Converting = false;

			FileWriter.Close();

			if ((!e.Cancelled) && e.Error == null)
			{
				Progress = 100;
				Message = "変換が終了しました。";
				SetControlFinish();
			}
			else
			{
				DialogResult = DialogResult.Abort;
				Close();
			}
		}

		private bool ConvertPCM(ref byte[] output_data)
		{
			// Each output value comes from a low-pass IIR filter built for the target rate.
			CIIRFilter ConvertLpf = new CIIRFilter(ConvertFormat.Frequency);
			ConvertLpf.Init();

			// Each source sample is fed SAMPLING_RATIO times through the filter, and one output
			// value is kept every SAMPLING_INTERVAL filter steps. The output count is therefore
			// about the input count × target rate / source rate.
			int SAMPLING_RATIO = ConvertLpf.ConvertSamplingBase / (int)OriginFormat.Frequency;
			int SAMPLING_INTERVAL = ConvertLpf.ConvertSamplingBase / (int)ConvertFormat.Frequency;
			int IIR_CNT = 0;

			int origin_byte_per_sample = (int)OriginFormat.BitPerSample / 8;
			int origin_block_align = (int)OriginFormat.BitPerSample / 8 * (int)OriginFormat.ChannelNum;
			int convert_byte_per_sample = (int)ConvertFormat.BitPerSample / 8;

			double AD = 0;
			short output_value = 0;

			byte[] output_buffer = new byte[convert_byte_per_sample];
			byte[] buffer = new byte[CDefines.SoundBufferLength];

			OutputLength = 0;

			for (uint data_counter = 0; data_counter < OriginFormat.SoundDataLength; data_counter += (uint)origin_block_align)
			{
				// The buffer is refilled only when data_counter lands exactly on a multiple of
				// SoundBufferLength, so the frame size has to divide that length.
				if ((data_counter % CDefines.SoundBufferLength == 0))
				{
					if ((OriginFormat.SoundDataLength - data_counter < CDefines.SoundBufferLength))
					{
						CSoundFileRead.ReadWaveData(InputFile, OriginFormat, ref buffer, data_counter, (int)(OriginFormat.SoundDataLength - data_counter));
					}
					else
					{
						CSoundFileRead.ReadWaveData(InputFile, OriginFormat, ref buffer, data_counter, CDefines.SoundBufferLength);
					}
				}

				if ((int)OriginFormat.ChannelNum == 1)
				{
					AD = ReadSample(buffer, (int)(data_counter % CDefines.SoundBufferLength));
				}
				else
				{
					// Two-channel input is averaged to one value; a single sample per output step
					// is produced whatever the target channel count.
					AD = (ReadSample(buffer, (int)(data_counter % CDefines.SoundBufferLength)) + ReadSample(buffer, (int)(data_counter % CDefines.SoundBufferLength + origin_byte_per_sample))) / 2;
				}

				for (int repeat_counter = 0; repeat_counter < SAMPLING_RATIO; repeat_counter++)
				{
					output_value = CCommonLogic.DoubleToPCM(ConvertLpf.CalculateIIR(AD));

					IIR_CNT += 1;

					if (IIR_CNT == SAMPLING_INTERVAL)
					{
						switch (ConvertFormat.FormatId)
						{
							case CWaveHeader.FormatId.PCM:
								// Copies the first convert_byte_per_sample bytes of the short's
								// byte form into the one-second buffer.
								output_buffer = BitConverter.GetBytes(output_value);
								for (int cnt = 0; cnt < convert_byte_per_sample; cnt++)
								{
									output_data[OutputLength % output_data.Length + cnt] = output_buffer[cnt];
								}
								break;
							case CWaveHeader.FormatId.MU_LAW:
								output_data[OutputLength % output_data.Length] = CCommonLogic.PCMToULaw(output_value);
								break;
						}

						IIR_CNT = 0;
						OutputLength += convert_byte_per_sample;

						// Cancellation is checked only when a full second of output has been
						// produced. Progress comes from the input position, e.g. 44100 of 88200
						// bytes reports 50.
						if ((OutputLength % output_data.Length == 0))
						{
							if (bgwConvert.CancellationPending)
							{
								return false;
							}
							FileWriter.Write(output_data, 0, output_data.Length);
							bgwConvert.ReportProgress((int)((data_counter * 100ul) / OriginFormat.SoundDataLength));
						}
					}
				}
			}

			if ((bgwConvert.CancellationPending))
			{
				return false;
			}

			// Writes the unflushed tail, then the padding from NonSoundAlignment, and counts that
			// padding in OutputLength.
			if ((OutputLength % output_data.Length != 0))
			{
				FileWriter.Write(output_data, 0, OutputLength % output_data.Length);

				byte[] non_sound_data = CCommonLogic.NonSoundAlignment((uint)OutputLength, ConvertFormat.FormatId, ConvertFormat.ChannelNum, ConvertFormat.Frequency, ConvertFormat.BitPerSample);
				FileWriter.Write(non_sound_data, 0, non_sound_data.Length);

				OutputLength += non_sound_data.Length;
			}

			FileWriter.Close();

			return true;
		}

		// 8bit PCM は符号なし(中心 128)なので、16bit と同じ大きさの値にする
		private double ReadSample(byte[] buffer, int offset)
		{
			if (OriginFormat.BitPerSample == CWaveHeader.BitPerSample.B8)
			{
				return (buffer[offset] - 128) * 256;
			}
			return CCommonLogic.PCMToDouble(buffer, offset);
		}

		private bool ConvertULawtoULaw(ref byte[] output_data)
		{
			byte[] buffer = new byte[CDefines.SoundBufferLength];

			if (OriginFormat.Frequency == ConvertFormat.Frequency && OriginFormat.ChannelNum == ConvertFormat.ChannelNum && OriginFormat.BitPerSample == ConvertFormat.BitPerSample)
			{
				// Copies the mu-law bytes unchanged in chunks of one output second. The buffer
				// refill rule needs that chunk size to divide SoundBufferLength.
				for (uint data_counter = 0; data_counter < OriginFormat.SoundDataLength; data_counter += (uint)output_data.Length)
				{
					if ((bgwConvert.CancellationPending))
					{
						return false;
					}

					if ((data_counter % CDefines.SoundBufferLength == 0))
					{
						if ((OriginFormat.SoundDataLength - data_counter < CDefines.SoundBufferLength))
						{
							CSoundFileRead.ReadWaveData(InputFile, OriginFormat, ref buffer, data_counter, (int)(OriginFormat.SoundDataLength - data_counter));
						}
						else
						{
							CSoundFileRead.ReadWaveData(InputFile, OriginFormat, ref buffer, data_counter, CDefines.SoundBufferLength);
						}
					}
					// The chunk that reaches or passes the end writes only the remaining bytes and
					// then the padding. This always happens on the final pass, even when the
					// length is an exact multiple. With zero-length data the loop never runs and
					// OutputLength is left unchanged.
					if ((data_counter + output_data.Length < OriginFormat.SoundDataLength))
					{
						FileWriter.Write(buffer, (int)(data_counter % CDefines.SoundBufferLength), output_data.Length);
						bgwConvert.ReportProgress((int)((data_counter * 100ul) / OriginFormat.SoundDataLength));
					}
					else
					{
						FileWriter.Write(buffer, (int)(data_counter % CDefines.SoundBufferLength), (int)(OriginFormat.SoundDataLength - data_counter));

						byte[] non_sound_data = CCommonLogic.NonSoundAlignment(OriginFormat.SoundDataLength, ConvertFormat.FormatId, ConvertFormat.ChannelNum, ConvertFormat.Frequency, ConvertFormat.BitPerSample);
						FileWriter.Write(non_sound_data, 0, non_sound_data.Length);

						OutputLength = (int)(OriginFormat.SoundDataLength + non_sound_data.Length);
					}
				}
			}
			else
			{
				// Other rates or channel counts are not converted.
				return false;
			}

			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConvertDialog));
			this.bgwConvert = new System.ComponentModel.BackgroundWorker();
			this.SuspendLayout();

			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Abort;

			bgwConvert.WorkerReportsProgress = true;
			bgwConvert.WorkerSupportsCancellation = true;
			this.bgwConvert.DoWork += new DoWorkEventHandler(bgwConvert_DoWork);
			this.bgwConvert.ProgressChanged += new ProgressChangedEventHandler(bgwConvert_ProgressChanged);
			this.bgwConvert.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwConvert_RunWorkerCompleted);

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 112);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmConvertDialog";
			this.Text = "音声取込";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmConvertDialog_FormClosing);
			this.Shown += new EventHandler(this.frmConvertDialog_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
