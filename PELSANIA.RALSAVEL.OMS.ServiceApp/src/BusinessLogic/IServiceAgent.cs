using System;

namespace PELSANIA.RALSAVEL.OMS.ServiceApp.BusinessLogic
{
    public interface IServiceAgent : IDisposable
    {
        /// <summary>
        /// Prosi o zakończenie pracy, ale nie czeka aż się zakończy
        /// </summary>
        bool OrderToStop();
        /// <summary>
        /// Blocks the caller until the agent's thread has ended.
        /// </summary>
        void EnsureStopAndJoinCallingThread();
    }
}
