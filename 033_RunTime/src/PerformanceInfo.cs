using ZentaDex.Libs;

namespace RunTime {
	/// <summary>
	/// Processor and memory load of this machine, read once a second by the runtime's resource watch
	/// (App.worker_DoWork). The readings come from the function library's SVPerformance.
	/// </summary>
	internal static class PerformanceInfo {
		/// <summary>
		/// Each reading takes its own samples, so there is nothing to prepare.
		/// </summary>
		public static void Initialize() {
		}

		/// <summary>
		/// Processor use in percent, or -1 when it cannot be read.
		/// </summary>
		public static double GetCpuUsage() {
			return SVPerformance.GetCpuUsagePercent();
		}

		/// <summary>
		/// Physical memory in use in percent, or -1 when it cannot be read.
		/// </summary>
		public static double GetMemoryOccupiedPercent() {
			return SVPerformance.GetMemoryUsagePercent();
		}
	}
}
