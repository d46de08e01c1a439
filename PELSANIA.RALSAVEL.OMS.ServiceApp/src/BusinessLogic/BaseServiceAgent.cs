/*
 * Runs a subclass's work on its own named thread, started as soon as the agent is built, and hands
 * that work a manual-reset event to use as its stop signal. Setting the event asks the work to
 * stop. Disposal or finalization sets it, waits for the thread to end, then releases the event.
 */
using System.Threading;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.ServiceApp.BusinessLogic
{
    public abstract class BaseServiceAgent : IServiceAgent, System.IDisposable
    {
        Thread thread;
        /// <summary>
        /// Starts unsignaled and stays set once set, so every wait after a stop request returns at
        /// once.
        /// </summary>
        private ManualResetEvent stopEvent = new ManualResetEvent(false);

        public BaseServiceAgent(string threadName)
        {
            thread = new Thread(Run);
            thread.CloneCurrentThreadCultures();
            thread.Name = threadName;
            thread.Start();
        }

        /// <summary>
        /// Implementations must return once stopEvent is signaled, because the Join in
        /// EnsureStopAndJoinCallingThread waits for that return.
        /// </summary>
        protected abstract void Run(ManualResetEvent stopEvent);

        private void Run() { Run(stopEvent); }

		public void Dispose()
		{
			// usuwanie nieuchwytnych obiektów
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		~BaseServiceAgent()
		{
			Dispose(false);
		}

        private void Dispose(bool disposing)
        {
            EnsureStopAndJoinCallingThread();
        }

        public void EnsureStopAndJoinCallingThread()
        {
            if(thread != null)
            {
                if(thread.IsAlive)
                {
                    // The event is set before joining; without it, Join would wait on work that
                    // was never told to stop.
                    OrderToStop();
                    thread.Join();
                    thread = null;
                }
                else
                {
                    thread = null;
                }
            }
            if(stopEvent != null)
            {
                using(stopEvent){}
                // The fields are nulled so that repeat calls do nothing and OrderToStop later
                // returns false.
                stopEvent = null;
            }
        }

        /// <summary>
        /// Returns false once the event has been released; otherwise it returns the result of Set.
        /// </summary>
        public bool OrderToStop()
        {
            bool result = false;
            if(stopEvent != null)
            {
                result = stopEvent.Set();
            }

            return result;
        }
    }
}
