/*
 * Declares two parameterless bool-returning delegate types nested inside the abstract
 * SVApplications class.
 */
namespace ZentaDex.Libs
{
	public abstract partial class SVApplications
	{
        #region Constantes
        public delegate bool DisconnectViewerHandler();
        public delegate bool StopViewerHandler();

		public partial class LocalHelper
		{
		}
		#endregion
	}
}
