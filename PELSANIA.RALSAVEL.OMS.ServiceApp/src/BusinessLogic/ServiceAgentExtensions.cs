/*
 * Stops a set of agents in two passes: every agent is first asked to stop, then each one is waited
 * for and disposed, so they wind down together instead of one after another.
 */
using System.Collections.Generic;
using System.Linq;

namespace PELSANIA.RALSAVEL.OMS.ServiceApp.BusinessLogic
{
    public static class ServiceAgentExtensions
    {
        public static void StopRunningAgents<TServiceAgent>(this IEnumerable<TServiceAgent> runningAgentsToStop) where TServiceAgent : IServiceAgent
        {
            if ((runningAgentsToStop != null) && runningAgentsToStop.Any())
            {
                foreach (TServiceAgent runningAgent in runningAgentsToStop)
                {
                    var serviceAgent = ((IServiceAgent)runningAgent);
                    serviceAgent.OrderToStop();
                }
                foreach (TServiceAgent runningAgent in runningAgentsToStop)
                {
                    var serviceAgent = ((IServiceAgent)runningAgent);
                    serviceAgent.EnsureStopAndJoinCallingThread();
                    // Disposes the agent. The sequence is enumerated twice, so it must yield the
                    // same agents both times.
                    using (serviceAgent) { }
                }
            }
        }
    }
}
