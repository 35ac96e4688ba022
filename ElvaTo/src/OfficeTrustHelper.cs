/*
 * Registers a web address as an Office trusted location for the current user. It walks the version
 * keys under HKCU Software\Microsoft\Office. For each key named like "16.0", it turns on network
 * locations for the given app and writes Path, AllowSubfolders and Description under a subkey
 * named after the product.
 */
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace ElvaTo
{
    /// <summary>
    /// Office受信任位置
    /// </summary>
    public static class OfficeTrustHelper
    {
        /// <summary>
        /// 为当前用户已有的每个Office版本，把url设为addinFor程序的受信任位置
        /// </summary>
        /// <param name="url">受信任的地址（网址）</param>
        /// <param name="addinFor">Office程序名，如Word</param>
        /// <param name="productName">产品名称，作受信任位置的键名与说明</param>
        public static void SettingTrustDir(string url, string addinFor, string productName)
        {
            using (RegistryKey officeKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office"))
            {
                // If the user has no Office key, nothing is written.
                if (officeKey == null)
                {
                    return;
                }
                foreach (var version in officeKey.GetSubKeyNames())
                {
                    //只处理形如"16.0"的版本键
                    if (!Regex.IsMatch(version, @"^\d+\.\d+$"))
                    {
                        // Non-version subkeys such as "Common" are skipped.
                        continue;
                    }
                    // CreateSubKey opens keys that exist and creates any missing level, so running
                    // this again overwrites the same productName entry rather than adding another.
                    using (RegistryKey locationsKey = Registry.CurrentUser.CreateSubKey($@"Software\Microsoft\Office\{version}\{addinFor}\Security\Trusted Locations"))
                    using (RegistryKey locationKey = locationsKey.CreateSubKey(productName))
                    {
                        //网址属于网络位置，须允许网络位置
                        locationsKey.SetValue("AllowNetworkLocations", 1, RegistryValueKind.DWord);
                        locationKey.SetValue("Path", url);
                        locationKey.SetValue("AllowSubfolders", 1, RegistryValueKind.DWord);
                        locationKey.SetValue("Description", productName);
                    }
                }
            }
        }
    }
}
