using System;
using System.Threading;

namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    /// <summary>
    /// Blokada czytelników i pisarzy do użycia w bloku using: Acquire*Lock zwraca obiekt, którego
    /// Dispose zwalnia blokadę.
    /// </summary>
    public class RWLock
    {
        private readonly ReaderWriterLockSlim lockSlim = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        public IDisposable AcquireReadLock()
        {
            lockSlim.EnterReadLock();
            return new Releaser(lockSlim.ExitReadLock);
        }

        public IDisposable AcquireWriteLock()
        {
            lockSlim.EnterWriteLock();
            return new Releaser(lockSlim.ExitWriteLock);
        }

        private sealed class Releaser : IDisposable
        {
            private Action release;

            public Releaser(Action release)
            {
                this.release = release;
            }

            public void Dispose()
            {
                // Released once, even when Dispose is called again.
                Action action = Interlocked.Exchange(ref release, null);
                if (action != null) action();
            }
        }
    }
}
