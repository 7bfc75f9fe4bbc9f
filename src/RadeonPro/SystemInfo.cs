using System;

namespace RadeonPro
{
    /// <summary>
    /// The system facts of a feedback report, read from .NET and from the card (BaseForm.Radeon).
    /// DriverVersion is what the driver reports of itself (its caps). The card reports no
    /// Catalyst version and no memory size, and .NET no physical memory size; those stay empty.
    /// </summary>
    public class SystemInfo
    {
        public string OsName;
        public string OsVersion;
        public string CpuName;
        public string MemorySize = string.Empty;
        public string AdapterName;
        public string AdapterMemory = string.Empty;
        public string CatalystVersion = string.Empty;
        public string DriverVersion;
        public int CoreCount = Environment.ProcessorCount;
        public string DriverKeyPath = @"SYSTEM\CurrentControlSet\Control\Class\{4d36e968-e325-11ce-bfc1-08002be10318}\0000";

        public SystemInfo()
        {
            OsName = Environment.OSVersion.Platform.ToString();
            OsVersion = Environment.OSVersion.Version.ToString() + (Environment.Is64BitOperatingSystem ? " x64" : " x86");
            CpuName = string.Format("{0} x{1}", Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER"), Environment.ProcessorCount).Trim();
            AdapterName = BaseForm.Radeon.GetDeviceInformationString();
            DriverVersion = BaseForm.Radeon.GetDriverCaps();
        }
    }
}
