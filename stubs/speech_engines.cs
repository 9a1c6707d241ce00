// Stand-ins for VoiceText.vt_jpn and ReadSpeaker.vt_eng, the wrappers of the Japanese and English speech engines
// (vt_jpn.dll, vt_eng.dll), which can't be had here. They hold only the members CVoiceCreateLogic and
// CVoiceCreateLogicEng call, and answer as engines whose voice data was never loaded: the project's own licence check
// (VT_Load_JPN_TK / VT_Load_ENG_TK) refuses the placeholder licences before any load, so nothing here makes speech,
// loads a dictionary or accepts a licence.
using TS_500PC.SoundLogic;

namespace VoiceText
{
    public static class vt_jpn
    {
        public static void VT_SetPitchSpeedVolumePause_JPN(int pitch, int speed, int volume, int pause, int speakerID) { }

        public static void VT_UNLOADTTS_JPN(int speakerID) { }

        public static int VT_LOAD_UserDict_JPN(int dictidx, byte[] filename) => (int)CDefines.VT_LOADDIC_RESULT.VT_LOADDIC_ERROR_LOAD_FAIL;

        public static int VT_UNLOAD_UserDict_JPN(int dictidx) => (int)CDefines.VT_UNLOADDIC_RESULT.VT_UNLOADDIC_ERROR_INVALID_INDEX;

        public static int VT_TextToBuffer_JPN(int fmt, byte[] text, byte[] buffer, out int length, int flag, int threadID,
            int speakerID, int pitch, int speed, int volume, int pause, int dictidx, int texttype)
        {
            length = 0;
            return (int)CDefines.VT_BUFFAPI_RESULT.VT_BUFFAPI_ERROR_DB_NOT_LOADED;
        }

        public static int VT_TextToFile_JPN(int fmt, byte[] text, byte[] filename, int speakerID, int pitch, int speed,
            int volume, int pause, int dictidx, int texttype) => (int)CDefines.VT_FILEAPI_RESULT.VT_FILE_API_ERROR_DB_NOT_LOADED;
    }
}

namespace ReadSpeaker
{
    using VoiceText;

    /// <summary>Answers as the Japanese stand-in does.</summary>
    public static class vt_eng
    {
        public static void VT_SetPitchSpeedVolumePause_ENG(int pitch, int speed, int volume, int pause, int speakerID) { }

        public static void VT_UNLOADTTS_ENG(int speakerID) { }

        public static int VT_LOAD_UserDict_ENG(int dictidx, byte[] filename) => vt_jpn.VT_LOAD_UserDict_JPN(dictidx, filename);

        public static int VT_UNLOAD_UserDict_ENG(int dictidx) => vt_jpn.VT_UNLOAD_UserDict_JPN(dictidx);

        public static int VT_TextToBuffer_ENG(int fmt, byte[] text, byte[] buffer, out int length, int flag, int threadID,
            int speakerID, int pitch, int speed, int volume, int pause, int dictidx, int texttype)
            => vt_jpn.VT_TextToBuffer_JPN(fmt, text, buffer, out length, flag, threadID, speakerID, pitch, speed, volume, pause, dictidx, texttype);

        public static int VT_TextToFile_ENG(int fmt, byte[] text, byte[] filename, int speakerID, int pitch, int speed,
            int volume, int pause, int dictidx, int texttype)
            => vt_jpn.VT_TextToFile_JPN(fmt, text, filename, speakerID, pitch, speed, volume, pause, dictidx, texttype);
    }
}
