using TS_500PC.Base;

namespace TS_500PC.SoundLogic
{
    /// <summary>サウンド・メッセージ共通処理</summary>
    public static partial class CCommonLogic
    {
        /// <summary>話者(音声ファイルヘッダの WashaFlag、t_Message.Washa のビット。1 = 日本語)</summary>
        public enum Washa : uint
        {
            Washa_Z = 0x01,     // 日本語
            Washa_Nina = 0x02,  // 英語
        }

        /// <summary>
        /// 動作モードでのチャンネル番号を t_Message の MessageId にする。
        /// F仕様: 情報メッセージ 1～30 → 151～、固定案内 80 → 310、終了案内 90 → 320。
        /// B仕様: 通常案内 1～10 → 101～。それ以外(ノーマル、共通チャンネル)は番号のまま。
        /// </summary>
        public static int GetMessageId(int channel, ActionMode mode)
        {
            switch (mode)
            {
                case ActionMode.TS500F_Basic:
                case ActionMode.TS500F_Select:
                    if (channel == CDefines.MessageChannelId_F) return CDefines.MessageId_F;
                    if (channel == CDefines.EndMessageChannelId) return CDefines.EndMessageId;
                    if (channel >= CDefines.InfoMessageStartChannelId && channel < CDefines.InfoMessageStartChannelId + CDefines.InfoMessageChannelNum)
                        return CDefines.InfoMessageStartId + channel - CDefines.InfoMessageStartChannelId;
                    break;
                case ActionMode.TS500B_Basic:
                case ActionMode.TS500B_Select:
                    if (channel >= CDefines.MessageStartChannelId_B && channel < CDefines.MessageStartChannelId_B + CDefines.MessageChannelNum_B)
                        return CDefines.MessageStartId_B + channel - CDefines.MessageStartChannelId_B;
                    break;
            }
            return channel;
        }
    }
}
