using System.Drawing;
using System.Globalization;
using System.Resources;

namespace TS_500PC.Properties
{
    /// <summary>画面で使う画像(Resources.resx)</summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("TS_500PC.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static Bitmap GetBitmap(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name, Culture);
        }

        internal static Bitmap TS500アイコン32px => GetBitmap("TS500アイコン32px");
        internal static Bitmap TS500データ書込みアイコン_USB => GetBitmap("TS500データ書込みアイコン_USB");
        internal static Bitmap TS500データ書込みアイコン_USB02 => GetBitmap("TS500データ書込みアイコン_USB02");
        internal static Bitmap TS500データ書込みアイコン_USB03 => GetBitmap("TS500データ書込みアイコン_USB03");
        internal static Bitmap TS500データ書込みアイコン_ファイル => GetBitmap("TS500データ書込みアイコン_ファイル");
        internal static Bitmap TS500データ書込みアイコン_ファイル02 => GetBitmap("TS500データ書込みアイコン_ファイル02");
        internal static Bitmap TS500データ書込みアイコン_ファイル03 => GetBitmap("TS500データ書込みアイコン_ファイル03");
        internal static Bitmap TS500データ書込みアイコン_装置 => GetBitmap("TS500データ書込みアイコン_装置");
        internal static Bitmap TS500データ書込みアイコン_装置02 => GetBitmap("TS500データ書込みアイコン_装置02");
        internal static Bitmap TS500データ書込みアイコン_装置03 => GetBitmap("TS500データ書込みアイコン_装置03");
        internal static Bitmap TS500メッセージデータ書込みバック2 => GetBitmap("TS500メッセージデータ書込みバック2");
        internal static Bitmap TS500メッセージデータ書込みバック2_2 => GetBitmap("TS500メッセージデータ書込みバック2_2");
        internal static Bitmap TS500上部タブ_データ書込み => GetBitmap("TS500上部タブ_データ書込み");
    }
}
