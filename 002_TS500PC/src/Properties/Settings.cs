using System.Configuration;

namespace TS_500PC.Properties
{
    /// <summary>ユーザー設定(user.config): 保存・エクスポート・ダウンロード先フォルダの履歴、サービスモード</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FileSavePathHistory
        {
            get { return (string)this["FileSavePathHistory"]; }
            set { this["FileSavePathHistory"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FileExportPathHistory
        {
            get { return (string)this["FileExportPathHistory"]; }
            set { this["FileExportPathHistory"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FileDownloadPathHistory
        {
            get { return (string)this["FileDownloadPathHistory"]; }
            set { this["FileDownloadPathHistory"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ServiceMode
        {
            get { return (bool)this["ServiceMode"]; }
            set { this["ServiceMode"] = value; }
        }
    }
}
