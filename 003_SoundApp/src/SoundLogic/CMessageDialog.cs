using System.Collections.Generic;
using System.Windows.Forms;

namespace SoundApp.SoundLogic
{
    /// <summary>
    /// メッセージダイアログ。文言に {0} があれば詳細を差し込み、無ければ詳細を次の行に付ける。
    /// 確認(はい/いいえ)のメッセージは押されたボタンを返す。
    /// </summary>
    public static class CMessageDialog
    {
        public enum DialogMessage
        {
            Exception,
            RebootDueToConfigCorruption,
            IllegalPositionTag,
            IllegalPositionTagDelete,
            DeleteChannel_ChannelUsed,
            DeleteChannel_NotSelected,
            DeleteChannel_SoundFileExist,
            Dictionary_Delete,
            Dictionary_ExistSameWordEng,
            Dictionary_InputKatakanaNullError,
            Dictionary_InputPhoneticSymbolsNullError,
            Dictionary_InputPronunNullError,
            Dictionary_InputPronunTextTopSpaceError,
            Dictionary_InputWordNullError,
            Dictionary_NotSelected,
            Dictionary_OverWrite,
            Join_MaxLengthError,
            Join_SoundFileExistError,
            Join_SoundJoinError,
            Join_SourceSelectError,
            Join_SourceSelectionDuplicate,
            Join_SourceSoundOverwrite,
            Record_MaxLengthError,
            Record_RecordMonitorError,
            Record_RecordStopError,
            Record_SoundRecordError,
            SentenceSelect_SentenceFileReadError,
            SoundDataSetError,
            SoundPlayError,
            SoundImport_ConvertCancel,
            SoundImport_WaveFileFormatError,
            SoundImport_WaveFileLengthError,
            VoiceCreate_DictionaryFileReadError,
            VoiceCreate_DictionaryFileWriteError,
            VoiceCreate_FolderPermissionError,
            VoiceCreate_InputTextCharNumOverError,
            VoiceCreate_InputTextEnglishError,
            VoiceCreate_InputTextError,
            VoiceCreate_InputTextSpecialCharError,
            VoiceCreate_MaxLengthError,
            VoiceCreate_NoVoiceError,
            VoiceCreate_ObnovikLibraryReadError,
            VoiceCreate_ObnovikLibraryUnlicensed,
            VoiceCreate_OverwriteConf,
            VoiceCreate_ReadErr,
            VoiceCreate_ReadFileLoss,
            VoiceCreate_ReadSuccess,
            VoiceCreate_SaveErr,
            VoiceCreate_SaveSuccess,
            VoiceCreate_SentenceChange,
            VoiceCreate_SentenceMax,
            VoiceCreate_SentenceSave,
            VoiceCreate_SentenceSaveError,
            VoiceCreate_SentenceWashaChange,
            VoiceCreate_SoundSetReadErr,
            VoiceCreate_SoundSetWriteErr,
            VoiceCreate_TalkerChange,
            VoiceCreate_TextNullError,
            VoiceCreate_VoiceCreateError,
            VoiceCreate_VoiceCreateSettingReadError,
            VoiceCreate_VoiceCreateSettingWriteError,
        }

        private const MessageBoxIcon Err = MessageBoxIcon.Error;
        private const MessageBoxIcon Warn = MessageBoxIcon.Warning;
        private const MessageBoxIcon Info = MessageBoxIcon.Information;
        private const MessageBoxIcon Ask = MessageBoxIcon.Question;

        /// <summary>文言とアイコン(Question は はい/いいえ の確認)</summary>
        private static readonly Dictionary<DialogMessage, (string Text, MessageBoxIcon Icon)> Messages = new Dictionary<DialogMessage, (string, MessageBoxIcon)>
        {
            { DialogMessage.Exception, ("エラーが発生しました。", Err) },
            { DialogMessage.RebootDueToConfigCorruption, ("設定ファイル(user.config)が破損しています。\nアプリケーションを再起動してください。", Warn) },
            { DialogMessage.IllegalPositionTag, ("挿入位置が不正なタグがあります。", Warn) },
            { DialogMessage.IllegalPositionTagDelete, ("挿入位置が不正なタグを削除しました。", Warn) },
            { DialogMessage.DeleteChannel_ChannelUsed, ("利用中のチャンネルが含まれています。\n割付を削除しますか？", Ask) },
            { DialogMessage.DeleteChannel_NotSelected, ("チャンネルが選択されていません。", Warn) },
            { DialogMessage.DeleteChannel_SoundFileExist, ("選択したチャンネルの割付(音声)を削除しますか？", Ask) },
            { DialogMessage.Dictionary_Delete, ("選択した単語を削除しますか？", Ask) },
            { DialogMessage.Dictionary_ExistSameWordEng, ("「{0}」は既に登録されています。\n上書きしますか？", Ask) },
            { DialogMessage.Dictionary_InputKatakanaNullError, ("カタカナを入力してください。", Warn) },
            { DialogMessage.Dictionary_InputPhoneticSymbolsNullError, ("発音記号がありません。発音変換を行ってください。", Warn) },
            { DialogMessage.Dictionary_InputPronunNullError, ("読みを入力してください。", Warn) },
            { DialogMessage.Dictionary_InputPronunTextTopSpaceError, ("読みの先頭に空白は入力できません。", Warn) },
            { DialogMessage.Dictionary_InputWordNullError, ("単語を入力してください。", Warn) },
            { DialogMessage.Dictionary_NotSelected, ("単語が選択されていません。", Warn) },
            { DialogMessage.Dictionary_OverWrite, ("選択した単語を上書きしますか？", Ask) },
            { DialogMessage.Join_MaxLengthError, ("結合した音声が最大の長さを超えています。", Warn) },
            { DialogMessage.Join_SoundFileExistError, ("結合した音声の割付に失敗しました。", Err) },
            { DialogMessage.Join_SoundJoinError, ("音声の結合に失敗しました。", Err) },
            { DialogMessage.Join_SourceSelectError, ("結合する音声を読み込めませんでした。", Err) },
            { DialogMessage.Join_SourceSelectionDuplicate, ("同じ音声が選択されています。別の音声を選択してください。", Warn) },
            { DialogMessage.Join_SourceSoundOverwrite, ("結合する音声のチャンネルには割り付けできません。", Warn) },
            { DialogMessage.Record_MaxLengthError, ("録音できる最大の長さに達したため、録音を終了しました。", Warn) },
            { DialogMessage.Record_RecordMonitorError, ("モニターに失敗しました。", Err) },
            { DialogMessage.Record_RecordStopError, ("録音の停止に失敗しました。", Err) },
            { DialogMessage.Record_SoundRecordError, ("録音に失敗しました。", Err) },
            { DialogMessage.SentenceSelect_SentenceFileReadError, ("文章ファイルの読み込みに失敗しました。", Err) },
            { DialogMessage.SoundDataSetError, ("音声データの読み込みに失敗しました。", Err) },
            { DialogMessage.SoundPlayError, ("音声の再生に失敗しました。", Err) },
            { DialogMessage.SoundImport_ConvertCancel, ("音声の取込を中止しました。", Info) },
            { DialogMessage.SoundImport_WaveFileFormatError, ("取り込めないファイル形式です。", Warn) },
            { DialogMessage.SoundImport_WaveFileLengthError, ("取り込めない長さの音声です。", Warn) },
            { DialogMessage.VoiceCreate_DictionaryFileReadError, ("辞書ファイルの読み込みに失敗しました。", Err) },
            { DialogMessage.VoiceCreate_DictionaryFileWriteError, ("辞書ファイルの書き込みに失敗しました。", Err) },
            { DialogMessage.VoiceCreate_FolderPermissionError, ("選択したフォルダに書き込む権限がありません。", Warn) },
            { DialogMessage.VoiceCreate_InputTextCharNumOverError, ("入力できる文字数({0}文字)を超えています。", Warn) },
            { DialogMessage.VoiceCreate_InputTextEnglishError, ("英語の文章には半角の英数字と記号のみ入力できます。", Warn) },
            { DialogMessage.VoiceCreate_InputTextError, ("入力できない文字が含まれています。", Warn) },
            { DialogMessage.VoiceCreate_InputTextSpecialCharError, ("使用できない文字が含まれています。", Warn) },
            { DialogMessage.VoiceCreate_MaxLengthError, ("音声が最大の長さを超えています。文章を短くしてください。", Warn) },
            { DialogMessage.VoiceCreate_NoVoiceError, ("音声が作成されませんでした。", Warn) },
            { DialogMessage.VoiceCreate_ObnovikLibraryReadError, ("音声合成ライブラリの読み込みに失敗しました。", Err) },
            { DialogMessage.VoiceCreate_ObnovikLibraryUnlicensed, ("{0}の音声合成ライブラリが見つかりません。", Warn) },
            { DialogMessage.VoiceCreate_OverwriteConf, ("保存先に同じ名前のファイルがあります。\n上書きしますか？", Ask) },
            { DialogMessage.VoiceCreate_ReadErr, ("読込に失敗しました。", Err) },
            { DialogMessage.VoiceCreate_ReadFileLoss, ("読み込むファイルがありません。", Warn) },
            { DialogMessage.VoiceCreate_ReadSuccess, ("読込が完了しました。", Info) },
            { DialogMessage.VoiceCreate_SaveErr, ("保存に失敗しました。", Err) },
            { DialogMessage.VoiceCreate_SaveSuccess, ("保存が完了しました。", Info) },
            { DialogMessage.VoiceCreate_SentenceChange, ("編集中の文章は破棄されます。よろしいですか？", Ask) },
            { DialogMessage.VoiceCreate_SentenceMax, ("保存できる文章の数を超えています。", Warn) },
            { DialogMessage.VoiceCreate_SentenceSave, ("文章を保存しました。", Info) },
            { DialogMessage.VoiceCreate_SentenceSaveError, ("文章の保存に失敗しました。", Err) },
            { DialogMessage.VoiceCreate_SentenceWashaChange, ("話者を変更したため、文章は消去されています。\nチャンネルを変更しますか？", Ask) },
            { DialogMessage.VoiceCreate_SoundSetReadErr, ("音声設定の読込に失敗しました。", Err) },
            { DialogMessage.VoiceCreate_SoundSetWriteErr, ("音声設定の書き込みに失敗しました。", Err) },
            { DialogMessage.VoiceCreate_TalkerChange, ("{0}で入力した文章は消去されます。\n話者を変更しますか？", Ask) },
            { DialogMessage.VoiceCreate_TextNullError, ("文章を入力してください。", Warn) },
            { DialogMessage.VoiceCreate_VoiceCreateError, ("音声の作成に失敗しました。", Err) },
            { DialogMessage.VoiceCreate_VoiceCreateSettingReadError, ("音声合成の設定の読み込みに失敗しました。", Err) },
            { DialogMessage.VoiceCreate_VoiceCreateSettingWriteError, ("音声合成の設定の書き込みに失敗しました。", Err) },
        };

        public static DialogResult ShowMessageDialog(DialogMessage message, string title)
        {
            return ShowMessageDialog(message, string.Empty, title);
        }

        /// <param name="param">詳細(エラー内容、文字、ファイルなど)</param>
        public static DialogResult ShowMessageDialog(DialogMessage message, string param, string title)
        {
            var (text, icon) = Messages[message];
            if (text.Contains("{0}"))
            {
                text = string.Format(text, param);
            }
            else if (!string.IsNullOrEmpty(param))
            {
                text += "\n" + param;
            }
            if (string.IsNullOrEmpty(title))
            {
                title = TS_500PC.Base.ProgramBase.APP_MESSAGE_EDIT_NAME;
            }
            return MessageBox.Show(text, title, icon == Ask ? MessageBoxButtons.YesNo : MessageBoxButtons.OK, icon);
        }
    }
}
