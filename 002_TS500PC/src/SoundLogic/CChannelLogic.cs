using System.Collections.Generic;
using TS_500PC.Entities;

namespace TS_500PC.SoundLogic
{
    /// <summary>メッセージチャンネル(t_Message)と音声ファイルの対応</summary>
    public partial class CChannelLogic
    {
        /// <summary>t_Message の行</summary>
        public List<T_MESSAGE> MesTbl { get; set; } = new List<T_MESSAGE>();

        /// <summary>チャンネルの音声ファイル名(ch001.bin など)</summary>
        public string GetWaveFile(int channel)
        {
            return string.Format("ch{0:D3}.bin", channel);
        }
    }
}
