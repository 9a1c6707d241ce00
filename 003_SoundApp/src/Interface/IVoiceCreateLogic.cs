/*
 * Contract used for reading and writing voice settings, loading or unloading indexed user
 * dictionaries, and applying talker parameters.
 */
using System.Collections.Generic;
using TS_500PC.Entities;
using TS_500PC.SoundLogic;

namespace SoundApp.Interface
{
	internal interface IVoiceCreateLogic
	{
		List<T_SETTING> GetSetTbl { get; }
		void UpdatePauseTime();
		bool UnloadUserDictionary(int idx);
		bool LoadUserDictionary(string file, int idx);

		bool WriteSetting();
		void SetVoiceTextParam(CDefines.Talker talker);
	}
}
