using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using TS_500PC.Base;
using TS_500PC.Entities;
using TS_500PC.Logic;
using Xunit;

namespace Tests
{
    /// <summary>Debian's pyftpdlib standing in for the device's FTP server on 127.0.0.1:21, serving a fresh folder.</summary>
    public sealed class FtpDevice : IDisposable
    {
        public readonly string Root = Path.Combine(TestData.ConfigHome, "ftp-device");
        private readonly Process _Server;

        public FtpDevice()
        {
            Directory.CreateDirectory(Root);
            _Server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p 21 -w -d \"" + Root + "\"") { UseShellExecute = false, RedirectStandardError = true });
            _Server.ErrorDataReceived += (s, e) => { };
            _Server.BeginErrorReadLine();
            for (Stopwatch sw = Stopwatch.StartNew(); ; Thread.Sleep(100))
            {
                try { using (new TcpClient("127.0.0.1", 21)) break; }
                catch (SocketException) when (sw.Elapsed.TotalSeconds < 10) { }
            }
        }

        public void Dispose()
        {
            _Server.Kill();
        }
    }

    /// <summary>CFtpLogic against the FTP stand-in, reached through the Network/IpAddress setting.</summary>
    public class FtpTests : IClassFixture<FtpDevice>
    {
        private readonly FtpDevice _Device;
        private static readonly string[] Settei = { "ts500set.bin", "ts500lin.bin", "ts500opm.bin", "ts500setpc.bin" };
        private static readonly string[] Schedule = Enumerable.Range(1, 10).Select(i => string.Format("ts500sch{0:D2}.bin", i)).Concat(new[] { "ts500dpa.bin", "ts500hda.bin", "ts500ysh.bin" }).ToArray();
        private static readonly string[] Message = { "ts500mes.bin", "ch001.bin", "ch300.bin" };

        public FtpTests(FtpDevice device)
        {
            _Device = device;
            TestData.FreshDatabase();
            TestData.Sql("UPDATE t_Setting SET KeyValue = '127.0.0.1' WHERE Section = 'Network' AND KeyName = 'IpAddress'");
            Assert.True(new CSettingLogic().ReadInitSelect(ref ProgramBase._stInitSelect));
        }

        private static CFtpLogic Ftp()
        {
            CFtpLogic probe = new CFtpLogic(string.Empty, string.Empty);
            return new CFtpLogic(probe.AccountName, probe.Password);
        }

        private static string NewFolder(string name)
        {
            string folder = Path.Combine(TestData.ConfigHome, name + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static void Fill(string folder, string dir, IEnumerable<string> names)
        {
            Directory.CreateDirectory(Path.Combine(folder, dir));
            foreach (string name in names)
            {
                File.WriteAllBytes(Path.Combine(folder, dir, name), Guid.NewGuid().ToByteArray().Concat(new byte[] { 0, 0xFF, 0x0D, 0x0A }).ToArray());
            }
        }

        private static List<stExportMes> Channels()
        {
            return new List<stExportMes> { new stExportMes { MesCh = 1, MesCheck = true }, new stExportMes { MesCh = 300, MesCheck = true } };
        }

        [Fact]
        public void DeviceWriteThenRead_GivesBackTheSameFiles()
        {
            string written = NewFolder("write");
            Fill(written, "SETTEI", Settei);
            Fill(written, "SCHEDULE", Schedule);
            Fill(written, "MESSAGE", Message);

            CFtpLogic ftp = Ftp();
            Assert.True(ftp.FtpSetUpload(written, new List<T_MESSAGE>(), Channels(), true, true, true), ftp.ErrorMessage);
            string read = NewFolder("read");
            Assert.True(ftp.FtpSetDownload(read, Channels(), true, true, true), ftp.ErrorMessage);

            foreach (string file in Settei.Select(f => Path.Combine("SETTEI", f)).Concat(Schedule.Select(f => Path.Combine("SCHEDULE", f))).Concat(Message.Select(f => Path.Combine("MESSAGE", f))))
            {
                Assert.Equal(File.ReadAllBytes(Path.Combine(written, file)), File.ReadAllBytes(Path.Combine(read, file)));
            }
        }

        [Fact]
        public void DeviceWrite_WithoutTheEarlierFiles_StillMakesTheFoldersAndSendsTheRest()
        {
            foreach (string dir in new[] { "SETTEI", "MESSAGE" })
            {
                if (Directory.Exists(Path.Combine(_Device.Root, dir))) Directory.Delete(Path.Combine(_Device.Root, dir), true);
            }
            string written = NewFolder("partial");
            Fill(written, "SETTEI", new[] { "ts500lin.bin" });
            Fill(written, "MESSAGE", new[] { "ts500mes.bin" });
            CFtpLogic ftp = Ftp();
            Assert.True(ftp.FtpSetUpload(written, new List<T_MESSAGE>(), Channels(), true, false, true), ftp.ErrorMessage);
            Assert.True(File.Exists(Path.Combine(_Device.Root, "SETTEI", "ts500lin.bin")));
            Assert.True(File.Exists(Path.Combine(_Device.Root, "MESSAGE", "ts500mes.bin")));
        }

        [Fact]
        public void DeviceRead_WithAFileMissingOnTheDevice_IsReportedNotASuccess()
        {
            Fill(_Device.Root, "SETTEI", Settei.Take(3));
            File.Delete(Path.Combine(_Device.Root, "SETTEI", "ts500setpc.bin"));
            CFtpLogic ftp = Ftp();
            Assert.False(ftp.FtpSetDownload(NewFolder("missing"), Channels(), true, false, false));
            Assert.Equal("ダウンロードに失敗しました。（初期設定）", ftp.ErrorMessage);
        }

        [Fact]
        public void OtherTransfers_ListLogTotalsAndMaintenanceFiles()
        {
            Fill(_Device.Root, "LOG", new[] { "ts500log.bin" });
            Fill(_Device.Root, "SYUKEI", new[] { "ts500syu.bin" });
            // listed with a year in place of the time: older than six months
            File.SetLastWriteTime(Path.Combine(_Device.Root, "SYUKEI", "ts500syu.bin"), new DateTime(2025, 1, 15));
            CFtpLogic ftp = Ftp();

            string list = null;
            Assert.True(ftp.FtpGetList("LOG", ref list));
            Assert.Contains("ts500log.bin", list);

            string local = NewFolder("other");
            Assert.True(ftp.FtpLogDownload(local), ftp.ErrorMessage);
            Assert.Equal(File.ReadAllBytes(Path.Combine(_Device.Root, "LOG", "ts500log.bin")), File.ReadAllBytes(Path.Combine(local, "LOG", "ts500log.bin")));
            Assert.True(ftp.FtpSyuDownload(local), ftp.ErrorMessage);
            Assert.True(File.Exists(Path.Combine(local, "SYUKEI", "ts500syu.bin")));

            string maintenance = NewFolder("maint");
            Fill(maintenance, "", new[] { "update.bin" });
            Assert.True(ftp.FtpMaintenanceFileUpload("127.0.0.1", new List<string> { Path.Combine(maintenance, "update.bin") }), ftp.ErrorMessage);
            Assert.Equal(File.ReadAllBytes(Path.Combine(maintenance, "update.bin")), File.ReadAllBytes(Path.Combine(_Device.Root, "update.bin")));

            string copy = NewFolder("copy");
            Assert.True(ftp.FtpMaintenanceFileDownload("127.0.0.1", copy), ftp.ErrorMessage);
            Assert.Equal(File.ReadAllBytes(Path.Combine(_Device.Root, "SYUKEI", "ts500syu.bin")), File.ReadAllBytes(Path.Combine(copy, "SYUKEI", "ts500syu.bin")));
            Assert.True(File.Exists(Path.Combine(copy, "update.bin")));
        }
    }
}
