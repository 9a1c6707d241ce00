using System.IO;

namespace TS_500PC.Share
{
    /// <summary>共通ユーティリティ</summary>
    public static class Utility
    {
        /// <summary>
        /// フォルダとその中のファイル・フォルダの読み取り専用属性を外す
        /// </summary>
        /// <param name="folderPath">フォルダのパス</param>
        public static void RemoveReadonlyAttribute(string folderPath)
        {
            DirectoryInfo dir = new DirectoryInfo(folderPath);
            foreach (FileSystemInfo info in dir.GetFileSystemInfos("*", SearchOption.AllDirectories))
            {
                RemoveReadonlyAttribute(info);
            }
            RemoveReadonlyAttribute(dir);
        }

        private static void RemoveReadonlyAttribute(FileSystemInfo info)
        {
            if ((info.Attributes & FileAttributes.ReadOnly) != 0)
            {
                // Directory は設定できる属性ではないので外して設定する
                FileAttributes attributes = info.Attributes & ~(FileAttributes.ReadOnly | FileAttributes.Directory);
                info.Attributes = attributes == 0 ? FileAttributes.Normal : attributes;
            }
        }
    }
}
