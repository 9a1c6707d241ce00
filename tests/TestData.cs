using System;
using System.IO;
using System.Reflection;
using Common.Database;
using TS_500PC.Base;
using TS_500PC.Database;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Each test run keeps its data folders (Reg, Log, Work) under a fresh XDG_CONFIG_HOME.</summary>
    public static class TestData
    {
        public static readonly string ConfigHome = Path.Combine(Path.GetTempPath(), "ts500-tests-" + Guid.NewGuid().ToString("N"));

        static TestData()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
        }

        public static string DbPath => CSqLite.LocalPath(ProgramBase._DataBaseFilePath);
        public static string LogPath => CSqLite.LocalPath(ProgramBase._PcLogPath + "\\TS500PC");

        /// <summary>A new database made from the shipped schema.</summary>
        public static void FreshDatabase()
        {
            if (File.Exists(DbPath)) File.Delete(DbPath);
            CSqLiteCommandConnectionHelper.Initialise();
        }

        public static void Sql(string sql)
        {
            using (CSqLite db = new CSqLite())
            {
                Assert.True(db.Open() && db.ExecNonQuery(sql), db.ErrorMessage);
            }
        }

        public static string ReadLog()
        {
            return File.Exists(LogPath) ? File.ReadAllText(LogPath, System.Text.Encoding.GetEncoding("Shift_JIS")) : string.Empty;
        }

        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            return type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Invoke(target is Type ? null : target, args);
        }

        public static FieldInfo Field(Type type, string name)
        {
            return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
        }
    }
}
