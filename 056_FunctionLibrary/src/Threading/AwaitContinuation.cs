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

		public AwaitContinuation(CancellationTokenSource cancellationSource, bool continueOnCapturedContext)
		{
			CancellationSource = cancellationSource;
			ContinueOnCapturedContext = continueOnCapturedContext;
		}
	}
}
