using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Windows.Forms;
using Common.Database;
using TS_500PC.Base;
using TS_500PC.Database;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests
{
    /// <summary>Each test run keeps its data folders (Reg, Log, Work) under a fresh XDG_CONFIG_HOME.</summary>
    public static class TestData
    {
        public static readonly string ConfigHome = Path.Combine(Path.GetTempPath(), "ts500-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs when the test assembly loads: Mono may run ProgramBase's static constructor, which fixes the
        /// data paths, as soon as it compiles a test that names ProgramBase, before any test code runs.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void SetDataFolders()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
            // user.config (the folder histories the forms save) goes under XDG_DATA_HOME
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", ConfigHome);
        }

        public static string DbPath => ProgramBase.LocalPath(ProgramBase._DataBaseFilePath);
        public static string LogPath => ProgramBase.LocalPath(ProgramBase._PcLogPath + "\\TS500PC");

        /// <summary>A fresh Reg folder: a new database made from the shipped schema, and no sound, dictionary or sentence files.</summary>
        public static void FreshDatabase()
        {
            string reg = ProgramBase.LocalPath(ProgramBase._RegPath);
            if (Directory.Exists(reg)) Directory.Delete(reg, true);
            CSqLiteCommandConnectionHelper.Initialise();
        }

        /// <summary>Runs sql through CSqLite with values bound in order to :p01, :p02, …</summary>
        public static void Sql(string sql, params object[] values)
        {
            CSqLite.stParameter param = new CSqLite.stParameter
            {
                Type = values.Select(v => v is string ? DbType.String : DbType.Int32).ToArray(),
                Size = new int[values.Length],
                Direction = values.Select(v => ParameterDirection.Input).ToArray(),
                Value = values,
            };
            using (CSqLite db = new CSqLite())
            {
                Assert.True(db.Open() && db.ExecNonQuery(sql, param), db.ErrorMessage);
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

        /// <summary>
        /// Runs the action and answers every message box it shows with its default button (returns their texts);
        /// a progress dialog that has finished is closed with its button.
        /// </summary>
        public static List<string> AnswerMessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        texts.Add((string)Field(box.GetType(), "msgbox_text").GetValue(box));
                        box.Close();
                    }
                    foreach (SoundApp.frmProgressDialog dialog in Application.OpenForms.OfType<SoundApp.frmProgressDialog>().ToList())
                    {
                        Button button = (Button)Field(typeof(SoundApp.frmProgressDialog), "btnCancel").GetValue(dialog);
                        if (button.Text == "閉じる") button.PerformClick();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>A process registers one IPC client channel; tests that start another client drop the earlier one.</summary>
        public static void UnregisterIpcChannels()
        {
            foreach (IChannel channel in ChannelServices.RegisteredChannels)
            {
                ChannelServices.UnregisterChannel(channel);
            }
        }

        public static FieldInfo Field(Type type, string name)
        {
            return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
        }
    }
}
