using System.Threading;

namespace Threading
{
	internal class AwaitContinuation
	{
		/// <summary>
		/// Typed object, so using it as a token source requires a cast.
		/// </summary>
		internal object CancellationSource;

		internal bool ContinueOnCapturedContext;

		/// <summary>
		/// The view's state beside its compile entry (FunctionLibraryView): whether its function is the selected one,
		/// whether its document changed under it (its undo history is then dropped), and the last compile report.
		/// </summary>
		internal bool IsSelected;

		internal bool docChanged;

		internal object Report;

		public AwaitContinuation(CancellationTokenSource cancellationSource, bool continueOnCapturedContext)
		{
			CancellationSource = cancellationSource;
			ContinueOnCapturedContext = continueOnCapturedContext;
		}
	}
}
