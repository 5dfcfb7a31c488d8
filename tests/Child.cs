using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// Runs the code under test as a mono child process in a temp working folder of its own.
    /// </summary>
    static class Child
    {
        public static readonly string Base = AppDomain.CurrentDomain.BaseDirectory;

        public static string Folder(params string[] files)
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            foreach (var file in files) File.Copy(Path.Combine(Base, file), Path.Combine(dir, Path.GetFileName(file)));
            return dir;
        }

        public static int Run(string dir, string exe, string args, out string output)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Base, exe) + "\" " + args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true };
            using (var p = Process.Start(info))
            {
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        // The stand-in runs on its own after its starter exits, so its log is waited for.
        public static string WaitForLog(string dir)
        {
            var log = new FileInfo(Path.Combine(dir, "ContentBox.log"));
            for (var i = 0; i < 300 && !(log.Exists && log.Length > 0); i++)
            {
                Thread.Sleep(100);
                log.Refresh();
            }
            return File.ReadAllText(log.FullName);
        }
    }
}
