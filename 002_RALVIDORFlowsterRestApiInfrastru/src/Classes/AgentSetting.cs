/*
 * Carries one named agent setting with its value, description and an agent id as four plain
 * properties over protected fields. None of them is checked, so null names or values pass through
 * unchanged.
 */
using Newtonsoft.Json;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using System.Xml.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Classes
{
    public class AgentSetting
    {
        #region Members
        protected int agentID;
        protected string agentSettingName;
        protected string agentSettingValue;
        protected string agentSettingDescription;
        #endregion

        #region Properties
        public int AgentID { get => agentID; set => agentID = value; }
        public string AgentSettingName { get => agentSettingName; set => agentSettingName = value; }
        public string AgentSettingValue { get => agentSettingValue; set => agentSettingValue = value; }
        public string AgentSettingDescription { get => agentSettingDescription; set => agentSettingDescription = value; }
        
        #endregion
    }
}
