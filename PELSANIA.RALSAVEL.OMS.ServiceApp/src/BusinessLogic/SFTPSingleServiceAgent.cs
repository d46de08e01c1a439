/*
 * Keeps one worker agent per active server in step with the server list read from the data layer.
 * Every ten seconds until stopped, the outer Run loads the active server IDs, stops the workers
 * whose server has left the list and creates workers for newly listed servers. When the loop ends,
 * it stops every remaining worker. Each worker runs its own ten-second loop that calls the step
 * logic for its server ID, passing the same stop event into the step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;

namespace PELSANIA.RALSAVEL.OMS.ServiceApp.BusinessLogic
{
    public class SFTPSingleServiceAgent : BaseServiceAgent
    {
        /// <summary>
        /// A server ID is present only while its worker is live; StopRunningAgents removes entries
        /// before stopping the workers.
        /// </summary>
        private readonly Dictionary<int, ServerAgent> runningAgentsByServerID = new Dictionary<int, ServerAgent>();

        private class ServerAgent : BaseServiceAgent
        {
            public int ServerID { get; private set; }
            private int delayMilisecondsBetweenSteps = 10000;
            public ServerAgent(int serverID)
                : base(string.Format(CultureInfo.InvariantCulture, "ServerAgent.{0}", serverID))
            {
                this.ServerID = serverID;
            }
            protected override void Run(ManualResetEvent stopEvent)
            {
                // WaitOne returns false on the ten-second timeout and true once stopEvent is set,
                // so a step runs every ten seconds, the first only after a full wait, and the loop
                // ends on the stop signal.
                while (!stopEvent.WaitOne(delayMilisecondsBetweenSteps))
                {
                    SFTPServiceAgentLogicScriptCaller.Instance.RunSFTPServiceAgentStep(stopEvent, this.ServerID);
                }
            }
        }

        private int delayMilisecondsBetweenSteps = 10000;

        public SFTPSingleServiceAgent()
            : base("SFTPSingleServiceAgent")
        {

        }

        protected override void Run(ManualResetEvent stopEvent)
        {
            while (!stopEvent.WaitOne(delayMilisecondsBetweenSteps))
            {
                HashSet<int> serverIDs;
                try
                {
                    serverIDs = GetActiveServerIDs();
                }
                catch (Exception ex)
                {
                    Log.WriteError(ex);
                    // A failed read, including a server item whose ServerID is null so that .Value
                    // throws, skips this round and leaves the current workers untouched.
                    continue;
                }
                // Both sets are materialized with ToList before the dictionary changes. Example:
                // active {1,2,3} and running {2,4} give stop [4] and start [1,3].
                var runningAgentsToStop = runningAgentsByServerID.Where(kvp => !serverIDs.Contains(kvp.Key)).Select(kvp => kvp.Value).ToList();
                var runningServerIDs = new HashSet<int>(runningAgentsByServerID.Keys);
                var serverIDsToStart = serverIDs.Where(activeServerID => !runningServerIDs.Contains(activeServerID)).ToList();
                // The helpers rethrow exceptions from stopping or starting, and nothing here
                // catches them, so they leave Run.
                StopRunningAgents(runningAgentsToStop);
                StartAgents(serverIDsToStart);
            }
            // ToList copies the values because StopRunningAgents removes entries from this
            // dictionary while walking the list.
            StopRunningAgents(runningAgentsByServerID.Values.ToList());
        }

        private HashSet<int> GetActiveServerIDs()
        {
            var preparedServerItems = new ServerItemsList().GetPreparedItems();
            // A null list gives an empty set, and the next comparison then stops every running
            // worker.
            return new HashSet<int>(preparedServerItems == null ? new List<int>() : preparedServerItems.Where(item => item.ActiveTransfer).Select(item => item.ServerID.Value).ToList());
        }

        private void StopRunningAgents(IList<ServerAgent> runningAgentsToStop)
        {
            if ((runningAgentsToStop != null) && runningAgentsToStop.Any())
            {
                try
                {
                    LogEx.Instance.LogStatus("Menedżer agenta jedynej usługi - wyłączanie (wybranych agentów dla serwerów).");
                    foreach (var runningAgentToStop in runningAgentsToStop)
                    {
                        // Entries are removed first, so the dictionary stops listing these workers
                        // before they finish shutting down.
                        if (runningAgentsByServerID.ContainsKey(runningAgentToStop.ServerID))
                        {
                            runningAgentsByServerID.Remove(runningAgentToStop.ServerID);
                        }
                    }
                    runningAgentsToStop.StopRunningAgents();
                    LogEx.Instance.LogStatus("Menedżer agenta jedynej usługi - wyłączono (wybranych agentów dla serwerów).");
                }
                catch (Exception ex)
                {
                    Log.WriteError(ex);
                    throw;
                }
            }
        }

        private void StartAgents(IList<int> activeServerIDsToStart)
        {
            if ((activeServerIDsToStart != null) && activeServerIDsToStart.Any())
            {
                try
                {
                    LogEx.Instance.LogStatus("Menedżer agenta jedynej usługi - aktywowanie (wybranych agentów dla serwerów).");
                    foreach (var activeServerIDToStart in activeServerIDsToStart)
                    {
                        // Skips duplicate IDs in the input list, because Add would throw on a key
                        // already present.
                        if (!runningAgentsByServerID.ContainsKey(activeServerIDToStart))
                        {
                            runningAgentsByServerID.Add(activeServerIDToStart, new ServerAgent(activeServerIDToStart));
                        }
                    }
                    LogEx.Instance.LogStatus("Menedżer agenta jedynej usługi - aktywowano (wybranych agentów dla serwerów).");
                }
                catch (Exception ex)
                {
                    Log.WriteError(ex);
                    throw;
                }
            }
        }
    }
}
