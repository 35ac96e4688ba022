/*
 * Version list response in which latest holds one VersionInfo and versions holds the full list,
 * each entry with setup and patch PackageInfo.
 */
namespace ElvaTo.Models
{
    using System.Collections.Generic;
    public class VersionsResult:ApiResult
    {
        public VersionInfo latest { get; set; }
        public List<VersionInfo> versions { get; set; }
    }
    public class VersionInfo
    {
        public string version { get; set; }
        public string name { get; set; }
        public string desc { get; set; }
        public PackageInfo setup { get; set; }
        public PackageInfo patch { get; set; }
    }
    public class PackageInfo
    {
        /// <summary>
        /// timestamp and length are 32-bit ints, which limits both to the Int32 range.
        /// </summary>
        public int timestamp { get; set; }
        public int length { get; set; }
        public string chksm { get; set; }
        public string package { get; set; }
    }
}
