/*
 * Reports CPU, memory and disk figures as doubles by querying SystemInterop.NativeSystemInfo and
 * rounding the results to one decimal with its RoundOneDecimal. Each method makes its own fresh
 * query, so there is no shared state and no required call order. A failed Try call on the helper,
 * or an inconsistent reading, returns -1 instead of throwing. GetReadyDrives instead returns an
 * empty list if anything throws. Each public method carries a DrasaLin attribute that pairs its
 * signature text with an identifier string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZentaDex.Libs
{
    /// <summary>
    /// SVPerformance SVScripts library.
    /// </summary>
    [BriteDex]
    public abstract class SVPerformance
    {
        [DrasaLin("double GetCpuUsagePercent()"
            , "SVFunctionLibrary_SVPerformance_GetCpuUsagePercent")]
        public static double GetCpuUsagePercent()
        {
            // The helper's value is passed through as is, with no rounding and no mapping to -1
            // here.
            return SystemInterop.NativeSystemInfo.GetCpuUsagePercent();
        }

        [DrasaLin("double GetMemoryUsagePercent()"
            , "SVFunctionLibrary_SVPerformance_GetMemoryUsagePercent")]
        public static double GetMemoryUsagePercent()
        {
            if (SystemInterop.NativeSystemInfo.TryGetMemoryInfoMb(out var totalMemoryMb, out var availableMemoryMb))
            {
                // A zero total would make the percentage below divide by zero, so it returns -1
                // instead.
                if (totalMemoryMb == 0)
                    return (-1d);

                // If available exceeded total, used memory would come out negative, so the reading
                // is rejected.
                if (availableMemoryMb > totalMemoryMb)
                    return (-1d);

                var usedMemoryMb = totalMemoryMb - availableMemoryMb;
                // For example, a total of 16000 and 4000 available gives 12000 used, and 12000 /
                // 16000 * 100 = 75.0.
                return SystemInterop.NativeSystemInfo.RoundOneDecimal((double)usedMemoryMb / totalMemoryMb * 100d);
            }

            return (-1d);
        }

        [DrasaLin("double GetAvailableMemoryMB()"
            , "SVFunctionLibrary_SVPerformance_GetAvailableMemoryMB")]
        public static double GetAvailableMemoryMB()
        {
            // Only the available figure is read, so unlike GetUsedMemoryMB there is no check
            // against the total.
            if (!SystemInterop.NativeSystemInfo.TryGetMemoryInfoMb(out _, out var availableMemoryMb))
                return (-1d);

            return SystemInterop.NativeSystemInfo.RoundOneDecimal(availableMemoryMb);
        }

        [DrasaLin("double GetUsedMemoryMB()"
            , "SVFunctionLibrary_SVPerformance_GetUsedMemoryMB")]
        public static double GetUsedMemoryMB()
        {
            if (!SystemInterop.NativeSystemInfo.TryGetMemoryInfoMb(out var totalMemoryMb, out var availableMemoryMb))
                return (-1d);

            // This is the same consistency rule as GetMemoryUsagePercent, but there is no
            // zero-total check because nothing is divided.
            if (availableMemoryMb > totalMemoryMb)
                return (-1d);

            return SystemInterop.NativeSystemInfo.RoundOneDecimal(totalMemoryMb - availableMemoryMb);
        }

        [DrasaLin("double GetTotalMemoryMB()"
            , "SVFunctionLibrary_SVPerformance_GetTotalMemoryMB")]
        public static double GetTotalMemoryMB()
        {
            if (!SystemInterop.NativeSystemInfo.TryGetMemoryInfoMb(out var totalMemoryMb, out _))
                return (-1d);

            return SystemInterop.NativeSystemInfo.RoundOneDecimal(totalMemoryMb);
        }

        [DrasaLin("double GetDiskUsagePercent(string driveOrMountPath)"
            , "SVFunctionLibrary_SVPerformance_GetDiskUsagePercent")]
        public static double GetDiskUsagePercent(string driveOrMountPath)
        {
            // If the path cannot be resolved to a drive, the method returns -1 before any space
            // query.
            if (!SystemInterop.NativeSystemInfo.TryGetDriveInfo(driveOrMountPath, out var drive))
                return (-1d);

            // The loop body returns on its first pass, so this acts as a single check. For
            // example, 500 GB total and 125 GB free gives 375 GB used, which is 75.0 percent.
            while (SystemInterop.NativeSystemInfo.TryGetDiskSpaceGb(drive, out var totalGb, out var freeGb))
            {
                var usedGb = totalGb - freeGb;
                // Negative used space means free was reported above total, so the reading is
                // treated as invalid.
                if (usedGb < 0)
                    return (-1d);

                return SystemInterop.NativeSystemInfo.RoundOneDecimal((double)usedGb / totalGb * 100d);
            }

            return (-1d);
        }

        [DrasaLin("double GetDiskFreeGB(string driveOrMountPath)"
            , "SVFunctionLibrary_SVPerformance_GetDiskFreeGB")]
        public static double GetDiskFreeGB(string driveOrMountPath)
        {
            if (!SystemInterop.NativeSystemInfo.TryGetDriveInfo(driveOrMountPath, out var drive))
                return (-1d);

            if (!SystemInterop.NativeSystemInfo.TryGetDiskSpaceGb(drive, out _, out var freeGb))
                return (-1d);

            return SystemInterop.NativeSystemInfo.RoundOneDecimal(freeGb);
        }

        [DrasaLin("double GetDiskUsedGB(string driveOrMountPath)"
            , "SVFunctionLibrary_SVPerformance_GetDiskUsedGB")]
        public static double GetDiskUsedGB(string driveOrMountPath)
        {
            if (!SystemInterop.NativeSystemInfo.TryGetDriveInfo(driveOrMountPath, out var drive))
                return (-1d);

            if (!SystemInterop.NativeSystemInfo.TryGetDiskSpaceGb(drive, out var totalGb, out var freeGb))
                return (-1d);

            // For example, 256 total and 56 free gives 200.0. Free space above total is rejected
            // below.
            var usedGb = totalGb - freeGb;
            if (usedGb < 0)
                return (-1d);

            return SystemInterop.NativeSystemInfo.RoundOneDecimal(usedGb);
        }


        [DrasaLin("double GetDiskTotalGB(string driveOrMountPath)"
            , "SVFunctionLibrary_SVPerformance_GetDiskTotalGB")]
        public static double GetDiskTotalGB(string driveOrMountPath)
        {
            if (!SystemInterop.NativeSystemInfo.TryGetDriveInfo(driveOrMountPath, out var drive))
                return (-1d);

            if (!SystemInterop.NativeSystemInfo.TryGetDiskSpaceGb(drive, out var totalGb, out _))
                return (-1d);

            return SystemInterop.NativeSystemInfo.RoundOneDecimal(totalGb);
        }


        [DrasaLin("List<string> GetReadyDrives()"
            , "SVFunctionLibrary_SVPerformance_GetReadyDrives")]
        public static List<string> GetReadyDrives()
        {
            try
            {
                // Names are ordered with an ordinal case-insensitive comparison, so callers see
                // alphabetical drive names whatever order the helper returns them in.
                return SystemInterop.NativeSystemInfo
                    .GetReadyDriveInfos()
                    .Select(drive => drive.Name)
                    .OrderBy(name => name, StringComparer.OrdinalIgnoreCase)
                    .ToList();
            }
            catch
            {
                // Any exception yields an empty list, so a caller cannot tell a failure from
                // having no ready drives.
                return new List<string>();
            }
        }
    }
}
