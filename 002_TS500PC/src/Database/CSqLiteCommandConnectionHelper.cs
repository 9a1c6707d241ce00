using System.IO;
using TS_500PC.Base;
using TS_500PC.Database;

namespace Common.Database
{
    /// <summary>データベースの初期化</summary>
    public static class CSqLiteCommandConnectionHelper
    {
        /// <summary>
        /// データベースファイルが無ければ、同梱のスキーマ(ts-500.sql)から作成する。
        /// </summary>
        public static void Initialise()
        {
            string path = ProgramBase.LocalPath(ProgramBase._DataBaseFilePath);
            if (File.Exists(path))
            {
                return;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));

            string schema;
            using (Stream s = typeof(CSqLiteCommandConnectionHelper).Assembly.GetManifestResourceStream("TS_500PC.Database.ts-500.sql"))
            using (StreamReader reader = new StreamReader(s))
            {
                schema = reader.ReadToEnd();
            }

            using (CSqLite db = new CSqLite())
            {
                if (!db.Open() || !db.StartTransaction() || !db.ExecNonQuery(schema) || !db.Commit())
                {
                    string message = db.ErrorMessage;
                    db.Close(true);
                    File.Delete(path);
                    throw new IOException(message);
                }
            }
        }
    }
}
