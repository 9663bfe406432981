/*
 * Defines the serializable agent record and its name/value settings, both raising PropertyChanged
 * so that bound views track edits. Each CAgent property setter writes its backing field and then
 * calls OnPropertyChanged with the property's own name, and CAgentSetting does the same for its
 * four members. An agent owns an ObservableCollection of CAgentSetting items, so adding or
 * removing a setting is reported through that collection's CollectionChanged event, not the
 * agent's PropertyChanged. Both contracts set IsReference, so the serializer writes a shared
 * instance once and refers back to it, which keeps object identity and allows cycles.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    #region Data contracts          

    /// <summary>
    /// Agent's defination
    /// </summary>
    [DataContract(Name = "CAgent", IsReference = true)]
    public class CAgent : System.ComponentModel.INotifyPropertyChanged
    {

        /// <summary>
        /// Raised after each property assignment, including one that stores the value already held,
        /// because no equality check guards the setters.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Agents's unique identifier
        /// </summary>
        [DataMember]
        public int ID
        {
            get { return id; }
            set
            {
                // The field is written before the event fires, so a handler that reads ID already
                // sees the new value.
                id = value;
                OnPropertyChanged("ID");
            }
        }
        /// <summary>
        /// Agent name
        /// </summary>
        [DataMember]
        public string AgentName
        {
            get { return agentName; }
            set
            {
                agentName = value;
                OnPropertyChanged("AgentName");
            }
        }
        /// <summary>
        /// Agent description
        /// </summary>
        [DataMember]
        public string AgentDescription
        {
            get { return agentDescription; }
            set
            {
                agentDescription = value;
                OnPropertyChanged("AgentDescription");
            }
        }
        /// <summary>
        /// Agent hash
        /// </summary>
        [DataMember]
        public string AgentHash
        {
            get { return agentHash; }
            set
            {
                agentHash = value;
                OnPropertyChanged("AgentHash");
            }
        }
        /// <summary>
        /// Agent Parent ID
        /// </summary>
        [DataMember]
        public int ParentID
        {
            get { return parentId; }
            set
            {
                parentId = value;
                OnPropertyChanged("ParentID");
            }
        }

        /// <summary>
        /// Collection of all agent settings
        /// </summary>
        [DataMember]
        public ObservableCollection<CAgentSetting> Settings
        {
            get { return _lstSettings; }
            // A null assignment is ignored, so a normally constructed agent keeps a non-null
            // collection; replacing the collection raises no PropertyChanged, so bindings that
            // still point at the old instance are not told.
            set
            {
                if (value != null)
                    _lstSettings = value;
            }
        }

        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate first means that a subscriber removed on another thread between
            // the check and the call cannot leave a null to invoke.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        protected int id;
        protected string agentName;
        protected string agentDescription;        
        protected string agentHash;       
        
        /// <summary>
        /// Starts empty, so callers can Add settings without creating the collection first.
        /// </summary>
        protected ObservableCollection<CAgentSetting> _lstSettings = new ObservableCollection<CAgentSetting>();
        /// <summary>
        /// Private, unlike the protected fields above, so a subclass reaches the parent id only
        /// through ParentID and its notification.
        /// </summary>
        private int parentId;        
    }


    /// <summary>
    /// Agent setting pair
    /// </summary>
    [DataContract(Name = "CAgentSetting", IsReference = true)]
    public class CAgentSetting : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// A single name/value setting tied to an agent through AgentID; nothing here checks that
        /// AgentID matches the owning CAgent's ID.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Agents's unique identifier
        /// </summary>
        [DataMember]
        public int AgentID
        {
            get { return agentID; }
            set
            {
                agentID = value;
                OnPropertyChanged("AgentID");
            }
        }
        /// <summary>
        /// Agent setting name
        /// </summary>
        [DataMember]
        public string AgentSettingName
        {
            get { return agentSettingName; }
            set
            {
                agentSettingName = value;
                OnPropertyChanged("AgentSettingName");
            }
        }
        /// <summary>
        /// Agent setting value
        /// </summary>
        [DataMember]
        public string AgentSettingValue
        {
            get { return agentSettingValue; }
            set
            {
                agentSettingValue = value;
                OnPropertyChanged("AgentSettingValue");
            }
        }
        /// <summary>
        /// Agent setting description
        /// </summary>
        [DataMember]
        public string AgentSettingDescription
        {
            get { return agentSettingDescription; }
            set
            {
                agentSettingDescription = value;
                OnPropertyChanged("AgentSettingDescription");
            }
        }

        protected void OnPropertyChanged(string name)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        protected int agentID;
        protected string agentSettingName;
        protected string agentSettingValue;
        protected string agentSettingDescription;
    }

    #endregion
}
