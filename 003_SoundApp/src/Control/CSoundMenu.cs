/*
 * Turns a row of seven image buttons into a tab-like menu that reports clicks as its own events.
 * Setting SelectedButton marks one function as current: that button shows its unsuffixed image and
 * is disabled, and every other button shows its 02 image and stays enabled. A click is forwarded
 * through the button's Click handler to an OnXxxClick method, which raises the matching public
 * event. On hover a button shows its 03 image, and on MouseLeave it goes back to the image that
 * _SelectedButton calls for. The mixing and level-control buttons start hidden.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace SoundApp.Control
{
	/// <summary>
	/// Event data holding one character offset, zero until a caller sets it.
	/// </summary>
	public class TextInputEventArgs : EventArgs
	{
		public int CharOffset;

		public TextInputEventArgs()
		{
			CharOffset = 0;
		}
	}

	/// <summary>
	/// Event data describing a copy range as a start index and a character count, both zero until
	/// set.
	/// </summary>
	public class TextCopyEventArgs : EventArgs
	{
		public int StartIndex;
		public int CopyCharNum;

		public TextCopyEventArgs()
		{
			StartIndex = 0;
			CopyCharNum = 0;
		}
	}

	/// <summary>
	/// Event data describing an insertion as an index and a character count, both zero until set.
	/// </summary>
	public class TextPasteEventArgs : EventArgs
	{
		public int InsertIndex;
		public int InsertCharNum;

		public TextPasteEventArgs()
		{
			InsertIndex = 0;
			InsertCharNum = 0;
		}
	}

	public partial class CSoundMenu : UserControl
	{
		/// <summary>
		/// Starts at 0, which matches no SoundFunc member, so before SelectedButton is first set
		/// every MouseLeave handler restores the 02 image.
		/// </summary>
		private SoundFunc _SelectedButton;

		public CSoundMenu()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shown in the designer's property grid so the current tab can be chosen at design time.
		/// </summary>
		[Browsable(true)]
		[Category("動作")]
		[Description("ボタンのアクティブ表示切替")]
		public SoundFunc SelectedButton
		{
			get { return _SelectedButton; }
			set
			{
				_SelectedButton = value;
				// Every button is reset to its 02 image and enabled before the switch runs, so the
				// previous selection never lingers when the value changes.
				btnVoiceCreate.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音声合成02;
				btnRecord.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_録音再生02;
				btnSoundImport.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音声取込02;
				btnJoin.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音声結合02;
				btnMixing.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_ミキシング02;
				btnLevelControl.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音量調整02;
				btnChannelDelete.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_割付削除02;

			    // Re-enabling every button is what undoes the disabled state left by the previous
			    // selection.
			    btnVoiceCreate.Enabled = true;
				btnRecord.Enabled = true;
			    btnSoundImport.Enabled = true;
			    btnJoin.Enabled = true;
                btnMixing.Enabled = true;
			    btnLevelControl.Enabled = true;
			    btnChannelDelete.Enabled = true;
				//アクティブ画像の取り込み
// ReSharper disable once SwitchStatementMissingSomeCases
				switch (_SelectedButton)
				{
					// Example: setting Func_Record leaves six buttons on the 02 image and enabled,
					// while btnRecord gets its unsuffixed image and is disabled, so it raises no
					// Click until another function is selected. Func_Exit and values outside the
					// enum match no case and leave all buttons enabled.
					case SoundFunc.Func_VoiceCreate:
						btnVoiceCreate.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音声合成;
						btnVoiceCreate.Enabled = false;
						break;
					case SoundFunc.Func_Record:
						btnRecord.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_録音再生;
						btnRecord.Enabled = false;
						break;
					case SoundFunc.Func_SoundImport:
						btnSoundImport.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音声取込;
						btnSoundImport.Enabled = false;
						break;
					case SoundFunc.Func_Join:
						btnJoin.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音声結合;
						btnJoin.Enabled = false;
						break;
					case SoundFunc.Func_Mixing:
						btnMixing.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_ミキシング;
						btnMixing.Enabled = false;
						break;
					case SoundFunc.Func_LevelControl:
						btnLevelControl.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音量調整;
						btnLevelControl.Enabled = false;
						break;
					case SoundFunc.Func_ChannelDelete:
						btnChannelDelete.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_割付削除;
						btnChannelDelete.Enabled = false;
						break;
				}
				
			}
		}

		/// <summary>
		/// Values start at 1 and do not follow button order: Func_Join is 8, but its button has tab
		/// index 3. Func_Exit has no button on this control. Adding a function means a new case in
		/// the setter and its own hover handler pair.
		/// </summary>
		public enum SoundFunc
		{
			Func_VoiceCreate = 1,
			Func_Record = 2,
			Func_SoundImport =3,
			Func_Mixing = 4,
			Func_LevelControl =5,
			Func_ChannelDelete =6,
			Func_Exit =7,
			Func_Join =8
		}


		/// <summary>
		/// Raises VoiceCreateClick with the menu as sender and does nothing when no handler is
		/// attached. It is protected virtual, so a derived control can override it to intercept the
		/// click; the other OnXxxClick methods follow the same pattern.
		/// </summary>
		[Browsable(true)]
		[Description("音声合成ボタンが押さたときに発生するイベント")]
		protected virtual void OnVoiceCreateClick(EventArgs e)
		{
			if (VoiceCreateClick != null)
				VoiceCreateClick(this, e);
		}

		[Browsable(true)]
		[Description("録音・再生ボタンが押さたときに発生するイベント")]
		protected virtual void OnRecordClick(EventArgs e)
		{
			if (RecordClick != null)
				RecordClick(this, e);
		}

		[Browsable(true)]
		[Description("音声ボタンが押さたときに発生するイベント")]
		protected virtual void OnSoundImportClick(EventArgs e)
		{
			if (SoundImportClick != null)
				SoundImportClick(this, e);
		}

		[Browsable(true)]
		[Description("音声結合ボタンが押さたときに発生するイベント")]
		protected virtual void OnJoinClick(EventArgs e)
		{
			if (JoinClick != null)
				JoinClick(this, e);
		}

		[Browsable(true)]
		[Description("ミキシングボタンが押さたときに発生するイベント")]
		protected virtual void OnMixingClick(EventArgs e)
		{
			if (MixingClick != null)
				MixingClick(this, e);
		}

		[Browsable(true)]
		[Description("音量調整ボタンが押さたときに発生するイベント")]
		protected virtual void OnLevelControlClick(EventArgs e)
		{
			if (LevelControlClick != null)
				LevelControlClick(this, e);
		}

		[Browsable(true)]
		[Description("割付削除ボタンが押さたときに発生するイベント")]
		protected virtual void OnChannelDeleteClick(EventArgs e)
		{
			if (ChannelDeleteClick != null)
				ChannelDeleteClick(this, e);
		}


		/// <summary>
		/// Each event fires once for each click of its button. MixingClick and LevelControlClick
		/// cannot come from a click while their buttons stay hidden.
		/// </summary>
		public event EventHandler<EventArgs> VoiceCreateClick;
		public event EventHandler<EventArgs> RecordClick;
		public event EventHandler<EventArgs> SoundImportClick;
		public event EventHandler<EventArgs> JoinClick;
		public event EventHandler<EventArgs> MixingClick;
		public event EventHandler<EventArgs> LevelControlClick;
		public event EventHandler<EventArgs> ChannelDeleteClick;


		/// <summary>
		/// Passes EventArgs.Empty instead of the button's own args, so subscribers see the menu as
		/// sender and get no mouse details.
		/// </summary>
		private void btnVoiceCreate_Click(object sender, EventArgs e)
		{
			OnVoiceCreateClick(EventArgs.Empty);
		}
		private void btnRecord_Click(object sender, EventArgs e)
		{
			OnRecordClick(EventArgs.Empty);
		}
		private void btnSoundImport_Click(object sender, EventArgs e)
		{
			OnSoundImportClick(EventArgs.Empty);
		}
		private void btnJoin_Click(object sender, EventArgs e)
		{
			OnJoinClick(EventArgs.Empty);
		}
		private void btnMixing_Click(object sender, EventArgs e)
		{
			OnMixingClick(EventArgs.Empty);
		}
		private void btnLevelControl_Click(object sender, EventArgs e)
		{
			OnLevelControlClick(EventArgs.Empty);
		}
		private void btnChannelDelete_Click(object sender, EventArgs e)
		{
			OnChannelDeleteClick(EventArgs.Empty);
		}
		/// <summary>
		/// Hovering always shows the 03 image, even on the selected button; MouseLeave puts back
		/// the right image.
		/// </summary>
		private void btnVoiceCreate_MouseEnter(object sender, EventArgs e)
		{
			btnVoiceCreate.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音声合成03;
		}

		/// <summary>
		/// Restores the unsuffixed image when this is the selected function and the 02 image
		/// otherwise, matching what the SelectedButton setter assigns.
		/// </summary>
		private void btnVoiceCreate_MouseLeave(object sender, EventArgs e)
		{
			if (_SelectedButton == SoundFunc.Func_VoiceCreate)
				btnVoiceCreate.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音声合成;
			else
				btnVoiceCreate.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音声合成02;
		}
		private void btnRecord_MouseEnter(object sender, EventArgs e)
		{
			btnRecord.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_録音再生03;
		}

		/// <summary>
		/// Same choice as btnVoiceCreate_MouseLeave, keyed on Func_Record.
		/// </summary>
		private void btnRecord_MouseLeave(object sender, EventArgs e)
		{
			if (_SelectedButton == SoundFunc.Func_Record)
				btnRecord.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_録音再生;
			else
				btnRecord.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_録音再生02;
		}
		private void btnSoundImport_MouseEnter(object sender, EventArgs e)
		{
			btnSoundImport.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音声取込03;
		}

		private void btnSoundImport_MouseLeave(object sender, EventArgs e)
		{
			if (_SelectedButton == SoundFunc.Func_SoundImport)
				btnSoundImport.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音声取込;
			else
				btnSoundImport.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音声取込02;
		}
		private void btnJoin_MouseEnter(object sender, EventArgs e)
		{
			btnJoin.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音声結合03;
		}

		private void btnJoin_MouseLeave(object sender, EventArgs e)
		{
			if (_SelectedButton == SoundFunc.Func_Join)
				btnJoin.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音声結合;
			else
				btnJoin.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音声結合02;
		}

		/// <summary>
		/// The hidden buttons use the same three-image hover scheme as the visible ones.
		/// </summary>
		private void btnMixing_MouseEnter(object sender, EventArgs e)
		{
			btnMixing.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_ミキシング03;
		}

		private void btnMixing_MouseLeave(object sender, EventArgs e)
		{
			if (_SelectedButton == SoundFunc.Func_Mixing)
				btnMixing.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_ミキシング;
			else
				btnMixing.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_ミキシング02;
		}

		private void btnLevelControl_MouseEnter(object sender, EventArgs e)
		{
			btnLevelControl.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音量調整03;
		}

		private void btnLevelControl_MouseLeave(object sender, EventArgs e)
		{
			if (_SelectedButton == SoundFunc.Func_LevelControl)
				btnLevelControl.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音量調整;
			else
				btnLevelControl.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_音量調整02;
		}

		private void btnChannelDelete_MouseEnter(object sender, EventArgs e)
		{
			btnChannelDelete.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_割付削除03;
		}

		/// <summary>
		/// Each Leave handler names its own images and enum member, so renaming a resource means
		/// editing the setter and this handler together.
		/// </summary>
		private void btnChannelDelete_MouseLeave(object sender, EventArgs e)
		{
			if (_SelectedButton == SoundFunc.Func_ChannelDelete)
				btnChannelDelete.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_割付削除;
			else
				btnChannelDelete.BackgroundImage = Properties.Resources.TS500上部タブ_メッセージ編集_割付削除02;
		}
	}
}
