using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ElvaTo.Core;
using Xunit;

namespace ElvaTo.Tests
{
    /// <summary>
    /// Needs MONO_IOMAP=all, so that Service's backslash paths resolve.
    /// </summary>
    [Collection("Service")]
    public class LocalServerTests : IDisposable
    {
        private readonly string previousDirectory = Directory.GetCurrentDirectory();
        private readonly string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public LocalServerTests(ProofServerFixture fixture)
        {
            fixture.Reset();
            Directory.CreateDirectory(Path.Combine(directory, "conf"));
            Directory.CreateDirectory(Path.Combine(directory, "data", "cache"));
            Directory.SetCurrentDirectory(directory);
        }

        [Fact]
        public void StartsReadsPortAndStops()
        {
            // GetProgramPath drops the root, so here the program folder lies under the current
            // directory. Mono's File API reads that relative backslash path literally and its
            // launcher as nested folders: the nested folder holds the stand-in, the literal name links to it.
            var relative = Service.GetProgramPath();
            var program = Path.Combine(directory, relative.Replace('\\', '/'));
            Directory.CreateDirectory(program);
            var launcher = Path.Combine(program, "corr-j-server.exe");
            File.Copy(Path.Combine(ProofServerFixture.RepoRoot, "stubs", "local-server", "corr-j-server.exe"), launcher);
            Process.Start("chmod", $"+x \"{launcher}\"").WaitForExit();
            Process.Start("ln", $"-s \"{program}\" \"{Path.Combine(directory, relative)}\"").WaitForExit();
            // The config and the cache are the program folder's, not the current folder's. Mono
            // checks they exist under their literal names and reads or deletes the nested ones.
            Directory.CreateDirectory(Path.Combine(program, "conf"));
            Directory.CreateDirectory(Path.Combine(program, "data", "cache", "old"));
            foreach (var name in new[] { "\\conf\\my.conf", "\\data\\cache" })
            {
                Process.Start("ln", $"-s \"{program + name.Replace('\\', '/')}\" \"{Path.Combine(directory, relative + name)}\"").WaitForExit();
            }
            var config = Path.Combine(program, "conf", "my.conf");
            File.WriteAllText(config, "port = 7123\n");
            File.WriteAllText("conf/my.conf", "port = 7999\n");

            Service.StartLocalCorrectServer();
            Assert.Equal("7123", Service.jServerPort);
            Assert.False(Directory.Exists(Path.Combine(program, "data", "cache")));
            Assert.True(Directory.Exists("data/cache"));
            Assert.True(WaitFor(() => Process.GetProcessesByName("javaw").Length == 1));

            // A second call reads the file again; the first "port =" line wins, and the running
            // server is not started twice.
            File.WriteAllText(config, "# port 1\nport = 7124\nport = 7125\n");
            Service.StartLocalCorrectServer();
            Assert.Equal("7124", Service.jServerPort);
            File.WriteAllText(config, "port=7200\n");
            Service.StartLocalCorrectServer();
            Assert.Equal("7124", Service.jServerPort);
            Thread.Sleep(500);
            Assert.Single(Process.GetProcessesByName("javaw"));

            Service.KillLoalServer();
            Assert.True(WaitFor(() => Process.GetProcessesByName("javaw").Length == 0));
        }

        private static bool WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(100);
            }
            return condition();
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previousDirectory);
            // MONO_IOMAP maps the literal backslash name onto the nested folders, so Directory.Delete
            // may miss the link, depending on the order in which the file system lists them.
            Process.Start("rm", $"-rf \"{directory}\"").WaitForExit();
        }
    }
}
