/*
 * Reads CPU load, physical memory and drive space, taking a Windows kernel32 path when the OS is
 * Windows and reading /proc otherwise. CPU load comes from two snapshots of cumulative idle and
 * total counters taken a fixed interval apart, and only their difference is used. Drive lookup
 * returns a DriveInfo that the disk-space method then converts to GB. Failures never throw out of
 * the memory, drive or CPU readers: they return -1 or false, with outputs left at zero or null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace ZentaDex.Libs.SystemInterop
{
    /// <summary>
    /// Machine readings for SVPerformance: CPU load, physical memory and drive space. On Linux they come from /proc,
    /// on Windows from the kernel32 system calls; drive space comes from DriveInfo on both.
    /// </summary>
    internal static class NativeSystemInfo
    {
        /// <summary>
        /// Length of the gap between the two CPU snapshots; GetCpuUsagePercent blocks its calling
        /// thread for this long.
        /// </summary>
        private const int CpuSampleMilliseconds = 500;

        /// <summary>
        /// Busy share of all processors over a short sample, in percent rounded to one decimal, or -1 when it cannot be read.
        /// </summary>
        public static double GetCpuUsagePercent()
        {
            if (!TryGetCpuTimes(out ulong idle1, out ulong total1))
                return -1d;
            Thread.Sleep(CpuSampleMilliseconds);
            if (!TryGetCpuTimes(out ulong idle2, out ulong total2))
                return -1d;

            ulong total = total2 - total1;
            // Rejects a window with no progress or with counters that went backwards, which also
            // prevents division by zero; the wrapped value computed just above is then never used.
            if (total2 <= total1 || idle2 < idle1)
                return -1d;
            ulong idle = idle2 - idle1;
            // Idle is clamped to total so the result stays within 0 to 100. Example: total delta
            // 1000 and idle delta 250 give 750 / 1000 * 100 = 75.0.
            return RoundOneDecimal((double)(total - Math.Min(idle, total)) / total * 100d);
        }

        /// <summary>
        /// Total and available physical memory, in MB.
        /// </summary>
        public static bool TryGetMemoryInfoMb(out long totalMemoryMb, out long availableMemoryMb)
        {
            totalMemoryMb = 0;
            availableMemoryMb = 0;
            try
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    // GlobalMemoryStatusEx requires dwLength to be set to the structure size
                    // before the call.
                    var status = new MemoryStatusEx { dwLength = (uint)Marshal.SizeOf<MemoryStatusEx>() };
                    if (!GlobalMemoryStatusEx(ref status))
                        return false;
                    // Byte counts are divided down to whole MB, so 17179869184 bytes becomes
                    // 16384.
                    totalMemoryMb = (long)(status.ullTotalPhys / (1024 * 1024));
                    availableMemoryMb = (long)(status.ullAvailPhys / (1024 * 1024));
                    return true;
                }

                // /proc/meminfo gives kB: "MemTotal:  16318480 kB", "MemAvailable:  9123456 kB".
                long totalKb = -1, availableKb = -1;
                foreach (string line in File.ReadLines("/proc/meminfo"))
                {
                    if (line.StartsWith("MemTotal:", StringComparison.Ordinal))
                        totalKb = ParseMeminfoKb(line);
                    else if (line.StartsWith("MemAvailable:", StringComparison.Ordinal))
                        availableKb = ParseMeminfoKb(line);
                }
                // Both keys must be present; a missing or unparsable line leaves -1 and the method
                // reports failure.
                if (totalKb < 0 || availableKb < 0)
                    return false;
                // Integer division truncates, so 16318480 kB becomes 15936 MB.
                totalMemoryMb = totalKb / 1024;
                availableMemoryMb = availableKb / 1024;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The ready drive whose name or mount point is the given path (a drive letter such as "C" or "C:" is taken as "C:\").
        /// </summary>
        public static bool TryGetDriveInfo(string driveOrMountPath, out DriveInfo drive)
        {
            drive = null;
            if (string.IsNullOrWhiteSpace(driveOrMountPath))
                return false;

            string path = driveOrMountPath.Trim();
            // A value of one or two characters starting with a letter is reduced to its first
            // letter plus ":\", so "C" and "C:" both become "C:\".
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows) && path.Length <= 2 && char.IsLetter(path[0]))
                path = path[0] + ":\\";

            StringComparison comparison = RuntimeInformation.IsOSPlatform(OSPlatform.Windows)
                ? StringComparison.OrdinalIgnoreCase
                : StringComparison.Ordinal;
            try
            {
                // Trailing separators are stripped on both sides, so "/mnt/data/" matches
                // "/mnt/data". Any exception while enumerating drives yields no match.
                drive = GetReadyDriveInfos().FirstOrDefault(d =>
                    string.Equals(TrimSeparator(d.Name), TrimSeparator(path), comparison));
            }
            catch
            {
                drive = null;
            }
            return drive != null;
        }

        /// <summary>
        /// Total size and free space of a drive, in GB.
        /// </summary>
        public static bool TryGetDiskSpaceGb(DriveInfo drive, out double totalGb, out double freeGb)
        {
            totalGb = 0;
            freeGb = 0;
            try
            {
                // A drive reporting zero size is treated as unreadable rather than reported as 0
                // GB.
                if (drive == null || !drive.IsReady || drive.TotalSize <= 0)
                    return false;
                // Binary gigabytes: 500107862016 bytes give about 465.76.
                const double bytesPerGb = 1024d * 1024d * 1024d;
                totalGb = drive.TotalSize / bytesPerGb;
                freeGb = drive.TotalFreeSpace / bytesPerGb;
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static IEnumerable<DriveInfo> GetReadyDriveInfos()
        {
            return DriveInfo.GetDrives().Where(d => d.IsReady);
        }

        public static double RoundOneDecimal(double value)
        {
            // Midpoints round away from zero, so 12.25 becomes 12.3 rather than 12.2.
            return Math.Round(value, 1, MidpointRounding.AwayFromZero);
        }

        private static string TrimSeparator(string path)
        {
            string trimmed = path.TrimEnd('\\', '/');
            // A root such as "/" would trim to empty, so it is returned unchanged; "C:\" trims to
            // "C:".
            return trimmed.Length == 0 ? path : trimmed;
        }

        private static long ParseMeminfoKb(string line)
        {
            string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            // The number is the second whitespace-separated token; a line without one gives -1.
            return parts.Length >= 2 && long.TryParse(parts[1], out long kb) ? kb : -1;
        }

        private static bool TryGetCpuTimes(out ulong idle, out ulong total)
        {
            idle = 0;
            total = 0;
            try
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    if (!GetSystemTimes(out long idleTime, out long kernelTime, out long userTime))
                        return false;
                    // Kernel time includes idle time.
                    idle = (ulong)idleTime;
                    // Kernel time already includes idle, so kernel plus user is the full total and
                    // adding idle again would double it.
                    total = (ulong)(kernelTime + userTime);
                    return true;
                }

                // First line of /proc/stat: "cpu  user nice system idle iowait irq softirq steal ..." in clock ticks.
                string cpuLine = File.ReadLines("/proc/stat").FirstOrDefault(l => l.StartsWith("cpu ", StringComparison.Ordinal));
                if (cpuLine == null)
                    return false;
                // Drops the "cpu" label and keeps up to eight counters, user through steal; an
                // unparsable field counts as 0.
                ulong[] values = cpuLine.Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1).Take(8)
                                        .Select(v => ulong.TryParse(v, out ulong n) ? n : 0UL).ToArray();
                if (values.Length < 4)
                    return false;
                // Idle here is the idle counter plus iowait when that fifth field is present.
                idle = values[3] + (values.Length > 4 ? values[4] : 0UL);
                foreach (ulong v in values)
                    total += v;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sequential layout keeps field order matching the native structure that
        /// GlobalMemoryStatusEx fills.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct MemoryStatusEx
        {
            public uint dwLength;
            public uint dwMemoryLoad;
            public ulong ullTotalPhys;
            public ulong ullAvailPhys;
            public ulong ullTotalPageFile;
            public ulong ullAvailPageFile;
            public ulong ullTotalVirtual;
            public ulong ullAvailVirtual;
            public ulong ullAvailExtendedVirtual;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GlobalMemoryStatusEx(ref MemoryStatusEx buffer);

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetSystemTimes(out long idleTime, out long kernelTime, out long userTime);
    }
}
