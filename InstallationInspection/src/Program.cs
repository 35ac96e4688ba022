/*
 * Reads the installer settings and records each value in a list that is appended to a log file
 * under the user's application data folder. Only when the medium line contains "online" does it go
 * further: it removes earlier VSTA registry entries that match the product, imports a certificate
 * into two current-user stores, and sets up an Office trust folder for each supported add-in. The
 * static fields filled at the start of Main are read later by DeleteRegedit and DeleteTASubKey, so
 * the settings must be loaded first. An exception stops the remaining steps, but the log is still
 * written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ElvaTo.Util;
using ElvaTo;

namespace InstallationInspection
{
    public class Program
    {
        public static string ConfigPath { get => configPath; }
        /// <summary>
        /// Set on every ImportCertificate call, so it always ends up holding the same path under
        /// the current directory.
        /// </summary>
        private static string certificatePath = string.Empty;
        private static string configPath = string.Empty;
        /// <summary>
        /// 服务器升级地址
        /// </summary>
        private static string baseUrl = string.Empty;
        /// <summary>
        /// 产品名称(英文)
        /// </summary>
        private static string productEnglish = string.Empty;
        /// <summary>
        /// 产品名称(中文)
        /// </summary>
        public static string productName = string.Empty;

        /// <summary>
        /// 产品支持介质线
        /// </summary>
        public static string mediumLine = string.Empty;
        /// <summary>
        /// 产品支持的插件名
        /// </summary>
        private static string[] addinFors = new string[0];
        static void Main(string[] args)
        {
            // Collects the setting values and each processed add-in name, plus the message and
            // stack trace of any exception, for the log file.
            var writelines = new List<string>();
            try
            {
                Console.WriteLine("检测注册表");
                baseUrl = Properties.Settings.Default.updateUrl.TrimEnd(new char[] { '\\', '/' });
                writelines.Add(baseUrl);
                productEnglish = Properties.Settings.Default.productEnglish;
                writelines.Add(productEnglish);
                productName = Properties.Settings.Default.productName;
                writelines.Add(productName);
                mediumLine = Properties.Settings.Default.mediumLine;
                writelines.Add(mediumLine);
                var addins = Properties.Settings.Default.supportProducts;
                // Split does not trim, so "Excel, Word" yields " Word" with a leading space. That
                // name is then used in the URL and the assembly name. An empty setting yields one
                // empty entry.
                addinFors = addins.Split(new char[] { ',' });
                // The comparison is case-insensitive because of ToLower. For any other medium line
                // only the settings are logged.
                if (!string.IsNullOrEmpty(mediumLine) && mediumLine.ToLower().Contains("online"))
                {
                    DeleteRegedit();
                    //处理证书
                    Console.WriteLine("正在导入证书操作");
                    // Both stores go through the same import check: first trusted publishers, then
                    // trusted roots.
                    X509Store trustedPublisherStore = new X509Store(StoreName.TrustedPublisher, StoreLocation.CurrentUser);
                    ImportCertificate(trustedPublisherStore);
                    X509Store rootStore = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
                    ImportCertificate(rootStore);
                    Console.WriteLine("正在创建信任文件夹");
                    //处理信任文件夹
                    foreach (var item in addinFors)
                    {
                        OfficeTrustHelper.SettingTrustDir($"{baseUrl}/office/{item}/", item, productName);
                        writelines.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // Anything after the failing step is skipped, so the log shows how far the run got
                // before the error.
                writelines.Add(ex.Message);
                writelines.Add(ex.StackTrace);
            }
            finally
            {

            }
            // This runs after the catch, so the log is written on success and on failure. If the
            // write fails, the exception is not caught.
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Quadalor/Installation"));
            File.AppendAllLines(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Quadalor/Installation", "test.log"), writelines);
        }

        /// <summary>
        /// 删除注册表项
        /// </summary>
        public static void DeleteRegedit()
        {
            // This starting value is replaced in both branches by a base key whose view matches
            // the OS bitness. That key is used for every lookup and delete that follows.
            RegistryKey currentUserRegistry = Registry.CurrentUser;
            if (Environment.Is64BitOperatingSystem)
            {
                currentUserRegistry = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
            }
            else
            {
                currentUserRegistry = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
            }
            //获取当前用户注册表Key
            RegistryKey localKey = currentUserRegistry.OpenSubKey(@"Software\Microsoft");
            //获取当前用户下指定路径下所有的子键集合
            var subKeyNames = localKey.GetSubKeyNames();
            //循环子键
            foreach (var item in subKeyNames)
            {
                // When a "VSTA" key exists, the VSTA cleanup runs once for each add-in. "VSTO" and
                // every other name lead to no action.
                foreach (var addinFor in addinFors)
                {
                    switch (item)
                    {
                        case "VSTA":
                            DeleteTASubKey(currentUserRegistry, productName, productEnglish, addinFor);
                            break;
                        case "VSTO":
                            break;
                        default:
                            break;
                    }
                }
            }
            currentUserRegistry.Close();
        }
        /// <summary>
        /// 删除VA子键
        /// </summary>
        /// <param name="localKey"></param>
        public static void DeleteTASubKey(RegistryKey localKey, string productName, string productEnglish, string addinFor)
        {
            //获取注册表项
            RegistryKey topKey = localKey.OpenSubKey(@"Software\Microsoft\VSTA\Solutions\");
            //判断不为空
            if (topKey != null)
            {
                //获取注册表项下所有的子项
                var childKeyNames = topKey.GetSubKeyNames();
                //遍历
                foreach (var item in childKeyNames)
                {
                    //获取子项
                    RegistryKey childKey = localKey.OpenSubKey(@"Software\Microsoft\VSTA\Solutions\" + item);
                    //获取子项的所有特征值
                    var valueNames = childKey.GetValueNames();
                    //遍历所有特征值
                    foreach (var val in valueNames)
                    {
                        // A solution key matches if any of its values, as a string, contains the
                        // product name or the assembly name. For example, "Calc" and "Excel" give
                        // "Calc_ExcelAddin". Contains is case-sensitive.
                        if (childKey.GetValue(val).ToString().Contains(productName) || childKey.GetValue(val).ToString().Contains(GetAssemblyName(productEnglish, addinFor)))
                        {
                            // DeleteSubKey removes only a key with no child keys. For a key that
                            // has children it throws, and the exception reaches Main's catch. The
                            // break stops checking the values of the key that was just deleted.
                            localKey.DeleteSubKey(@"Software\Microsoft\VSTA\Solutions\" + item);
                            break;
                        }
                    }
                    // The handle is closed whether or not its key was deleted.
                    childKey.Close();
                }
                topKey.Close();
            }
        }
        /// <summary>
        /// Uses the same matching rule as DeleteTASubKey across two VSTO trees, Security\Inclusion
        /// and SolutionMetadata. The assembly name is built once per call.
        /// </summary>
        public static void DeleteTOSubKey(RegistryKey localKey, string productName, string productEnglish, string addinFor)
        {
            var assemblyName = GetAssemblyName(productEnglish, addinFor);
            //获取注册表项
            RegistryKey topKey = localKey.OpenSubKey(@"Software\Microsoft\VSTO\Security\Inclusion\");
            var childKeyNames = topKey.GetSubKeyNames();
            //遍历
            foreach (var item in childKeyNames)
            {
                //获取子项
                RegistryKey childKey = localKey.OpenSubKey(@"Software\Microsoft\VSTO\Security\Inclusion\" + item);
                //获取子项的所有特征值
                var valueNames = childKey.GetValueNames();
                //遍历所有特征值
                foreach (var val in valueNames)
                {
                    if (childKey.GetValue(val).ToString().Contains(productName) || childKey.GetValue(val).ToString().Contains(assemblyName))
                    {
                        localKey.DeleteSubKey(@"Software\Microsoft\VSTO\Security\Inclusion\" + item);
                        break;
                    }
                }
            }

            //获取注册表项
            RegistryKey topKey2 = localKey.OpenSubKey(@"Software\Microsoft\VSTO\SolutionMetadata\");
            var childKeyNames2 = topKey2.GetSubKeyNames();
            //遍历
            foreach (var item in childKeyNames2)
            {
                //获取子项
                RegistryKey childKey = localKey.OpenSubKey(@"Software\Microsoft\VSTO\SolutionMetadata\" + item);
                //获取子项的所有特征值
                var valueNames = childKey.GetValueNames();
                //遍历所有特征值
                foreach (var val in valueNames)
                {
                    if (childKey.GetValue(val).ToString().Contains(productName) || childKey.GetValue(val).ToString().Contains(assemblyName))
                    {
                        localKey.DeleteSubKey(@"Software\Microsoft\VSTO\SolutionMetadata\" + item);
                        break;
                    }
                }
            }

        }
        private static string GetAssemblyName(string productEnglish, string addinFor)
        {
            // For example, "Calc" and "Word" give "Calc_WordAddin".
            return $"{productEnglish}_{addinFor}Addin";
        }
        /// <summary>
        /// 导入证书
        /// </summary>
        /// <param name="store"></param>
        static void ImportCertificate(X509Store store)
        {
            // Opened for writing because store.Add needs it. The store is closed again before
            // returning.
            store.Open(OpenFlags.ReadWrite);

            // The path is built from the process working directory, so it depends on where the
            // program is started from.
            certificatePath = Environment.CurrentDirectory + "\\Resources\\Quadalor_product_Cert.pfx";
            // The certificate is looked up by subject name in this store. It is only imported when
            // none is found or the first match has expired.
            X509Certificate2Collection prodCertCollection = store.Certificates.Find(X509FindType.FindBySubjectName, "Quadalor_product_Cert", false);
            // Only the first certificate whose subject name matches is checked. NotAfter is
            // compared with local time, so an expired certificate causes a fresh copy to be added.
            if (prodCertCollection.Count == 0 || prodCertCollection[0].NotAfter < DateTime.Now)
            {
                // Loads the PFX file, including its private key data, using a fixed password.
                X509Certificate2 certificate = new X509Certificate2(certificatePath, "<pfx-password>"); //加载PFX格式证书
                store.Add(certificate);
            }
            store.Close();
        }

        /// <summary>
		/// 安装固有配置插件
		/// </summary>
		static void Installation()
        {
            // Runs setup.exe from the Resources folder and passes that folder as the argument.
            string appPath = Environment.CurrentDirectory + "\\Resources\\setup.exe";
            if (File.Exists(appPath))
            {
                //声明新进程
                Process p = new Process();
                ProcessStartInfo startInfo = new ProcessStartInfo(appPath, Environment.CurrentDirectory + "\\Resources");
                startInfo.UseShellExecute = false;
                // Output is redirected so it can be read after the process runs. CreateNoWindow
                // hides the console.
                startInfo.RedirectStandardOutput = true;
                startInfo.CreateNoWindow = true;
                p.StartInfo = startInfo;
                p.Start();
                // Waits at most 2000 ms. ReadToEnd then keeps reading until the process closes its
                // output stream.
                p.WaitForExit(2000);
                string output = p.StandardOutput.ReadToEnd();
                p.Close();
            }
        }
    }
}
