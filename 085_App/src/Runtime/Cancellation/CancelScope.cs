/*
 * Pairs a cancellation token source with an ownership flag and exposes one shared static scope
 * reference.
 */
namespace Runtime.Cancellation {
    internal class CancelScope {

        /// <summary>
        /// Declared as object, so callers must cast it back to CancellationTokenSource before use.
        /// </summary>
        internal object TokenSource;

        internal bool OwnsSource;

        static CancelScope instance;

        public CancelScope (System.Threading.CancellationTokenSource tokenSource, bool ownsSource) {
            TokenSource = tokenSource;
            OwnsSource = ownsSource;
        }

        /// <summary>
        /// Callers check this before GetInstance, which returns the static field directly and may
        /// return null.
        /// </summary>
        internal static bool HasNoInstance () {
            return instance == null;
        }

        internal static CancelScope GetInstance () {
            return instance;
        }
    }
}
