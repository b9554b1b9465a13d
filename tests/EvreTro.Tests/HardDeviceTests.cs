/*
 * Checks, on the machine running the tests, that the MAC is six upper-case hex pairs, the CPU id
 * is non-empty, and the machine number is the CPU id followed by the disk id.
 */
using EvreTro.GetDevice;
using Xunit;

namespace EvreTro.Tests
{
    public class HardDeviceTests
    {
        [Fact]
        public void GivesThisMachinesIdentifiers()
        {
            Assert.Matches("^([0-9A-F]{2}:){5}[0-9A-F]{2}$", HardDevice.GetMAC());
            Assert.False(string.IsNullOrEmpty(HardDevice.getCpu()));
            Assert.Equal(HardDevice.getCpu() + HardDevice.GetHardDiskID(), HardDevice.GetMNum());
        }
    }
}
