/*
 * Pairs a TourneyLobbyModel with a config id and follows the dispose pattern: Dispose() runs
 * Dispose(true) and suppresses finalization, Dispose(true) drops the Model reference, and the
 * finalizer runs Dispose(false), which only marks the object disposed.
 */
using System;

namespace MonoPoker.Priridor.models
{
    public class TourneyView : IDisposable
    {
        public TourneyLobbyModel Model { get; set; }

        public int configId { get; set; }

        #region Dispose Method

        private bool IsDisposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected void Dispose(bool Disposing)
        {
            // Repeat calls find IsDisposed set and do nothing.
            if (!IsDisposed)
            {
                if (Disposing)
                {
                    Model = null;
                }
            }
            IsDisposed = true;
        }

        // Use C# destructor syntax for finalization code.
        ~TourneyView()
        {
            // Simply call Dispose(false).
            Dispose(false);
        }

        #endregion
    }
}
