using System.Collections.Generic;
using System.IO;
using System.Linq;
using TS_500PC.Base;
using TS_500PC.Entities;
using static TS_500PC.SoundLogic.CCommonLogic;

namespace TS_500PC.SoundLogic
{
    /// <summary>メッセージチャンネル(t_Message)と音声ファイルの対応</summary>
    public partial class CChannelLogic
    {
        /// <summary>音声ファイルの無いチャンネルの表示色</summary>
        private const int NoSoundColor = 0x00FFFFFF;

        /// <summary>t_Message の行</summary>
        public List<T_MESSAGE> MesTbl { get; set; } = new List<T_MESSAGE>();

        /// <summary>チャンネルの音声ファイル名(ch001.bin など)</summary>
        public string GetWaveFile(int channel)
        {
            return string.Format("ch{0:D3}.bin", channel);
        }

        /// <summary>利用中フラグ(スケジュールで使われていれば 1)</summary>
        public int GetUseFlag(int channel)
        {
            return Find(channel).UseFlag;
        }

        /// <summary>音声ファイル有無フラグ(ファイルがあれば 1。一覧に無いチャンネル(選択なし)は 0)</summary>
        public int GetExistFlag(int channel)
        {
            T_MESSAGE mes = MesTbl.FirstOrDefault(x => x.MessageChannelId == channel);
            return mes == null ? 0 : mes.ExistFlag;
        }

        /// <summary>音声合成フラグ(音声合成で作ったファイルなら 1)</summary>
        public int GetObnovikFlag(int channel)
        {
            return Find(channel).ObnovikFlag;
        }

        /// <summary>話者</summary>
        public Washa GetWasha(int channel)
        {
            return (Washa)Find(channel).Washa;
        }

        /// <summary>既定のチャンネル名(ProgramBase.InitialMessageTbl と同じ名称)</summary>
        public string GetDefaultChannelName(int channel, ActionMode mode)
        {
            switch (channel)
            {
                case CDefines.StopChannelId: return CDefines.StopChannelName;
                case CDefines.GreetMessageChannelId: return CDefines.GreetMessageName;
                case CDefines.ExternalSoundChannelId: return CDefines.ExternalSoundChannelName;
                default: return CDefines.MessageChannelName + channel;
            }
        }

        /// <summary>チャンネル名を更新する</summary>
        public void UpdateChannelList(int channel, string name)
        {
            Find(channel).MessageChannelName = name;
        }

        /// <summary>割り付けた音声ファイルの情報を更新する</summary>
        /// <param name="length">音声データ長(byte)</param>
        /// <param name="obnovik">音声合成で作ったなら 1</param>
        /// <param name="exist">音声ファイルがあれば 1</param>
        /// <param name="format">録音形式(CWaveHeader.FormatFlag)</param>
        /// <param name="washa">話者</param>
        public void UpdateChannelList(int channel, int length, int obnovik, int exist, int format, uint washa)
        {
            T_MESSAGE mes = Find(channel);
            mes.RecordLength = length;
            mes.ObnovikFlag = obnovik;
            mes.ExistFlag = exist;
            mes.Format = format;
            mes.Washa = washa;
            // 音声の入ったチャンネルは正常時の色にする(ファイル取込と同じ)
            if (mes.ViewColor == NoSoundColor)
            {
                mes.ViewColor = CDefines.DefaultColor;
            }
        }

        /// <summary>音声ファイルを削除し、チャンネルの音声ファイル情報を初期値に戻す(名称はそのまま)</summary>
        public void DeleteChannelList(int channel)
        {
            File.Delete(CDefines.SoundDirectory + GetWaveFile(channel));

            T_MESSAGE mes = Find(channel);
            mes.RecordLength = 0;
            mes.ViewColor = channel == CDefines.ExternalSoundChannelId ? CDefines.ExoutDefaultColor : NoSoundColor;
            mes.ObnovikFlag = 0;
            mes.ExistFlag = 0;
            mes.Format = 0;
            mes.Washa = 0;
        }

        private T_MESSAGE Find(int channel)
        {
            return MesTbl.First(x => x.MessageChannelId == channel);
        }
    }
}
