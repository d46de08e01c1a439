/*
 * Keeps one process-wide manager that creates the enabled service agents from a fixed registry of
 * agent types and later stops them all. CreateManager stores a new manager in a static field
 * guarded by a reader–writer lock, and RunningInstance reads it back. Start walks the registry,
 * checks each entry's app setting and creates the agents it does not yet hold. Stop asks every
 * held agent to stop, waits for them and empties the set, so a later Start builds fresh ones.
 */
using System;
using System.Collections.Generic;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.ServiceApp.BusinessLogic
{
    public class AgentsManager
    {
        /// <summary>
        /// The lock guards only this reference; the manager's own dictionaries are not locked.
        /// </summary>
        protected static AgentsManager instance = null;
        protected static RWLock instanceLock = new RWLock();
        public static AgentsManager RunningInstance
        {
            get
            {
                using (instanceLock.AcquireReadLock())
                {
                    return instance;
                }
            }
        }
        /// <summary>
        /// Each call replaces the stored instance, so RunningInstance returns the most recently
        /// created manager.
        /// </summary>
        public static AgentsManager CreateManager()
        {
            using (instanceLock.AcquireWriteLock())
            {
                instance = new AgentsManager();
                return instance;
            }
        }

        private readonly Dictionary<string, Type> agentTypes;
        private readonly Dictionary<string, IServiceAgent> runningAgents;

        protected AgentsManager()
        {
            // The registry key doubles as the app-settings key that enables the agent, and lookups
            // here ignore case.
            agentTypes = new Dictionary<string, Type>(StringComparer.InvariantCultureIgnoreCase) { { "SFTPSingleServiceAgent", typeof(SFTPSingleServiceAgent) } };
            runningAgents = new Dictionary<string, IServiceAgent>(StringComparer.InvariantCultureIgnoreCase);
        }

        public void Start()
        {
            try
            {
                LogEx.Instance.LogStatus("Menedżer - aktywowanie.");
                foreach (KeyValuePair<string, Type> agentType in agentTypes)
                {
                    // A missing setting counts as true, so an agent is created unless its setting
                    // turns it off.
                    if (NameValueCollectionExtensions.ConfigurationAppSettings.GetBoolean(agentType.Key, true))
                    {
                        if (!runningAgents.ContainsKey(agentType.Key))
                        {
                            LogEx.Instance.LogStatus(string.Format("Agent - {0} - aktywowanie.", agentType.Key));
                            // Activator needs a public parameterless constructor, and the cast
                            // throws if the type is not an IServiceAgent; the catch below logs and
                            // rethrows.
                            runningAgents.Add(agentType.Key, (IServiceAgent)Activator.CreateInstance(agentType.Value));
                            LogEx.Instance.LogStatus(string.Format("Agent - {0} - aktywowano.", agentType.Key));
                        }
                    }
                }
                LogEx.Instance.LogStatus("Menedżer - aktywowano.");
            }
            catch (Exception ex)
            {
                Log.WriteError(ex);
                throw;
            }
        }
        public void Stop()
        {
            try
            {
                LogEx.Instance.LogStatus("Menedżer - wyłączanie.");
                runningAgents.Values.StopRunningAgents();
                runningAgents.Clear();
                LogEx.Instance.LogStatus("Menedżer - wyłączono.");
            }
            catch (Exception ex)
            {
                Log.WriteError(ex);
                throw;
            }
        }
    }
}
