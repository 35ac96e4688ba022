/*
 * Runs the built InstallationInspection.exe under Mono in a throwaway home folder and checks what
 * it leaves in Mono's file-backed registry, which keeps a values.xml per key, in Mono's
 * certificate stores and in its log. Run builds that folder with the Office keys, Resources and
 * the certificate, requires exit code 0 and returns the folder; Values and Log read the results
 * back. The JAS test runs a copied bin folder whose config names another medium line. The registry
 * test calls DeleteTASubKey directly against a unique key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using InstallationInspection;
using Microsoft.Win32;
using Xunit;

namespace ElvaTo.Tests
{
    public class InstallationInspectionTests
    {
        /// <summary>
        /// The Debug net48 build output, which must exist before these tests run.
        /// </summary>
        private static readonly string Bin = Path.Combine(ProofServerFixture.RepoRoot, "InstallationInspection/bin/Debug/net48");
        /// <summary>
        /// Mono keeps current-user registry keys as folders under HOME; this is the Office key's
        /// folder.
        /// </summary>
        private const string Office = ".mono/registry/CurrentUser/software/microsoft/office";

        /// <summary>Runs the program under Mono in a fresh HOME and current folder holding Resources/ and Office keys 16.0 and Common.</summary>
        private static string Run(string bin)
        {
            var home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            foreach (var key in new[] { "16.0", "common" })
                Directory.CreateDirectory(Path.Combine(home, Office, key));
            Directory.CreateDirectory(Path.Combine(home, "Resources"));
            File.Copy(Path.Combine(ProofServerFixture.RepoRoot, "stubs/certificate/Quadalor_product_Cert.pfx"), Path.Combine(home, "Resources/Quadalor_product_Cert.pfx"));
            // Output is redirected and read to its end before WaitForExit, so a full pipe cannot
            // stall the child process.
            var start = new ProcessStartInfo("mono", $"\"{Path.Combine(bin, "InstallationInspection.exe")}\"") { UseShellExecute = false, WorkingDirectory = home, RedirectStandardOutput = true };
            // HOME moves Mono's registry, and XDG_CONFIG_HOME moves the certificate stores and the
            // log, into the throwaway folder; MONO_IOMAP=all lets Windows-style paths resolve.
            start.Environment["HOME"] = home;
            start.Environment["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
            start.Environment["MONO_IOMAP"] = "all";
            using (var p = Process.Start(start))
            {
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
            return home;
        }

        /// <summary>
        /// Maps each value's name attribute to its text; a repeated name would make ToDictionary
        /// throw.
        /// </summary>
        private static Dictionary<string, string> Values(string key) =>
            XDocument.Load(Path.Combine(key, "values.xml")).Root.Elements().ToDictionary(e => (string)e.Attribute("name"), e => e.Value);

        private static string[] Log(string home) => File.ReadAllLines(Path.Combine(home, ".config/Quadalor/Installation/test.log"));

        [Fact]
        public void OnlineTrustsFoldersImportsCertificateAndLogs()
        {
            var home = Run(Bin);
            var office = Path.Combine(home, Office);
            foreach (var addin in new[] { "Word", "Excel", "PowerPoint" })
            {
                var locations = Path.Combine(office, "16.0", addin.ToLower(), "security/trusted locations");
                Assert.Equal("1", Values(locations)["AllowNetworkLocations"]);
                // Single requires exactly one trusted location per application, pointing at that
                // application's folder on the configured server.
                var location = Values(Directory.GetDirectories(locations).Single());
                Assert.Equal($"http://127.0.0.1:5080/office/{addin}/", location["Path"]);
                Assert.Equal("1", location["AllowSubfolders"]);
                Assert.Equal("校对插件", location["Description"]);
            }
            Assert.False(Directory.Exists(Path.Combine(office, "common", "word")));
            foreach (var store in new[] { "TrustedPublisher", "Trust" })
                Assert.Contains(Directory.GetFiles(Path.Combine(home, ".config/.mono/certs", store)), f => new X509Certificate2(f).Subject == "CN=Quadalor_product_Cert");
            // The log holds endpoint, product, description and medium line, then each application
            // handled, in that order.
            Assert.Equal(new[] { "http://127.0.0.1:5080", "Quadalor", "校对插件", "Online", "Word", "Excel", "PowerPoint" }, Log(home));
            Directory.Delete(home, true);
        }

        [Fact]
        public void OtherMediumLineOnlyLogs()
        {
            // The bin folder is copied so that editing the config cannot affect the other test or
            // later runs.
            var bin = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(bin);
            foreach (var file in Directory.GetFiles(Bin))
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
            var config = Path.Combine(bin, "InstallationInspection.exe.config");
            File.WriteAllText(config, File.ReadAllText(config).Replace("<value>Online</value>", "<value>JAS</value>"));
            var home = Run(bin);
            // With JAS only the four header lines are logged, and neither the certificate stores
            // nor the Word trust key are created.
            Assert.Equal(new[] { "http://127.0.0.1:5080", "Quadalor", "校对插件", "JAS" }, Log(home));
            Assert.False(Directory.Exists(Path.Combine(home, ".config/.mono")));
            Assert.False(Directory.Exists(Path.Combine(home, Office, "16.0/word")));
            Directory.Delete(home, true);
            Directory.Delete(bin, true);
        }

        [Fact]
        public void StaleSolutionsRemoved()
        {
            // Mono keeps this under the real HOME, so a unique key is used and removed.
            var path = @"Software\ElvaTo.Tests." + Guid.NewGuid().ToString("N");
            using (var root = Registry.CurrentUser.CreateSubKey(path))
            {
                try
                {
                    root.CreateSubKey(@"Software\Microsoft\VSTA\Solutions\a").SetValue("FriendlyName", "校对插件 Word");
                    root.CreateSubKey(@"Software\Microsoft\VSTA\Solutions\b").SetValue("Assembly", "Quadalor_WordAddin.vsto");
                    root.CreateSubKey(@"Software\Microsoft\VSTA\Solutions\c").SetValue("FriendlyName", "Other");
                    // Solution a (matched by FriendlyName) and b (matched by Assembly) must go; c,
                    // with an unrelated name, stays.
                    Program.DeleteTASubKey(root, "校对插件", "Quadalor", "Word");
                    Assert.Equal(new[] { "c" }, root.OpenSubKey(@"Software\Microsoft\VSTA\Solutions").GetSubKeyNames());
                }
                finally
                {
                    // The finally block removes the whole test key even when an assertion fails,
                    // since it lives under the real HOME.
                    Registry.CurrentUser.DeleteSubKeyTree(path);
                }
            }
        }
    }
}
