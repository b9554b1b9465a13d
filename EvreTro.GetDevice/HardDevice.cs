using System;
using System.Management;

namespace EvreTro.GetDevice
{
    /// <summary>
    /// Reads this machine's identifiers through WMI; a lookup that finds nothing returns null, so
    /// callers must treat a missing machine identifier as a normal result.
    /// </summary>
    public class HardDevice
    {
        public static string GetMAC()
        {
            foreach (ManagementObject mo in new ManagementClass("Win32_NetworkAdapterConfiguration").GetInstances())
            {
                if ((bool)mo["IPEnabled"])
                {
                    return (string)mo["MACAddress"];
                }
            }
            return null;
        }
        public static String getCpu()
        {
            foreach (ManagementObject mo in new ManagementClass("Win32_Processor").GetInstances())
            {
                return (string)mo["ProcessorId"];
            }
            return null;
        }
        public static string GetHardDiskID()
        {
            foreach (ManagementObject mo in new ManagementClass("Win32_DiskDrive").GetInstances())
            {
                return ((string)mo["SerialNumber"])?.Trim();
            }
            return null;
        }
        public static string GetMNum()
        {
            return getCpu() + GetHardDiskID();
        }
    }
}
