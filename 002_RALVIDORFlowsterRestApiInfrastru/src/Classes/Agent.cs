/*
 * Holds one agent's identity fields and its list of AgentSetting entries as a plain mutable
 * object. The properties read and write the protected backing fields directly with no checks, so
 * subclasses can also reach the fields.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Net.NetworkInformation;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Classes
{
    public class Agent
    {
        #region Members


        protected int id;
        protected string agentName;
        protected string agentDescription;
        protected string agentHash;

        protected List<AgentSetting> _lstSettings = new List<AgentSetting>();

        #endregion
        public int ID { get => id; set => id = value; }
        public string AgentName { get => agentName; set => agentName = value; }
        public string AgentDescription { get => agentDescription; set => agentDescription = value; }
        public string AgentHash { get => agentHash; set => agentHash = value; }

        private int parentId;
        /// <summary>
        /// Agent's parent agent id
        /// </summary>
        public int ParentID { get => parentId; set => parentId = value; }

        /// <summary>
        /// Assigning null is ignored and the current list is kept, so Settings starts as an empty
        /// list and is never null.
        /// </summary>
        public List<AgentSetting> Settings { get => _lstSettings; set { if (!(value is null)) _lstSettings = value; } }

    }
}
