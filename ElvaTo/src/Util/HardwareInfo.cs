/*
 * Reads identity data from the local network interfaces. The machine code hashes the sorted
 * physical addresses plus the machine name. Enumeration order therefore does not matter, but
 * adding or removing an adapter, or renaming the machine, changes the code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace ElvaTo.Util
{
    /// <summary>
    /// 本机硬件信息
    /// </summary>
    public static class HardwareInfo
    {
        /// <summary>
        /// 由网卡物理地址与机器名计算的机器码，每次运行相同
        /// </summary>
        public static string GetMachineCode()
        {
            // Interfaces with no physical address, such as loopback, give an empty string and are
            // left out; e.g. adapters B then A hash as "A,B|HOST".
            var macs = NetworkInterface.GetAllNetworkInterfaces()
                .Select(x => x.GetPhysicalAddress().ToString())
                .Where(x => !string.IsNullOrEmpty(x))
                .OrderBy(x => x);
            return EncryptUtil.Sha128($"{string.Join(",", macs)}|{Environment.MachineName}", true);
        }

        /// <summary>
        /// 本机地址族名称（如"InterNetwork"）为family的地址
        /// </summary>
        public static List<string> GetLocalIpAddress(string family)
        {
            // Compares the AddressFamily name as text, so "InterNetworkV6" selects IPv6 and an
            // unknown name yields an empty list.
            return NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(x => x.GetIPProperties().UnicastAddresses)
                .Where(x => x.Address.AddressFamily.ToString() == family)
                .Select(x => x.Address.ToString())
                .ToList();
        }
    }
}
