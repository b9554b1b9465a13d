using System;
using System.Runtime.CompilerServices;
using System.Management;

namespace EvreTro.GetDevice
{
    /// <summary>
    /// Every lookup always returns null, so callers must treat a missing machine identifier as a
    /// normal result.
    /// </summary>
    public class HardDevice
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMAC()
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String getCpu()
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHardDiskID()
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMNum()
        {
            return null;
        }
    }
}
