/*
 * Checks that the plug-in's Exec, called through PluginHost, and ContentProxyChecker each start
 * the ContentBox.exe copied into a fresh working folder, judged by the argument line it appends to
 * ContentBox.log there.
 */
using System.IO;
using Xunit;

namespace Tests
{
    public class ContentBoxTests
    {
        [Fact]
        public void PluginExecStartsContentBoxFromWorkingFolder()
        {
            var dir = Child.Folder("stub/ContentBox.exe");
            string output;
            Assert.Equal(0, Child.Run(dir, "PluginHost.exe", "\"" + Path.Combine(Child.Base, "ContentBox.dll") + "\"", out output));
            // Exec is expected to start it with no arguments, so the logged line is empty.
            Assert.Equal("", Child.WaitForLog(dir).Trim());
        }

        [Fact]
        public void ProxyCheckerStartsContentBoxWithPc()
        {
            var dir = Child.Folder("stub/ContentBox.exe");
            string output;
            Assert.Equal(0, Child.Run(dir, "ContentProxyChecker.exe", "", out output));
            Assert.Equal("-pc", Child.WaitForLog(dir).Trim());
        }
    }
}
