/*
 * Defines the serializable client application record, its per-client settings and a static string
 * de-duplication helper. Every writable CClient property stores its backing field and then raises
 * PropertyChanged with its own name. The lists it holds (groups, users, settings and assigned
 * agents) report changes to their contents only through their own events, if they have any. The
 * four section flags for settings, security, agents and configuration start true while ShowClient
 * starts false. KnownType on CClientSetting and IsReference on both contracts let the serializer
 * resolve settings and keep shared instances as single references.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    /// <summary>
    /// Client's defination
    /// </summary>
    [DataContract(Name = "CClient", IsReference = true)]
    [KnownType(typeof(CClientSetting))]
    public class CClient : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Fires after every setter, even one that writes the value already held.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Client's unique identifier
        /// </summary>
        [DataMember]
        public int ID
        {
            get { return id; }
            set
            {
                id = value;
                OnPropertyChanged("ID");
            }
        }
        /// <summary>
        /// Client name
        /// </summary>
        [DataMember]
        public string ClientName
        {
            get { return clientName; }
            set
            {
                clientName = value;
                OnPropertyChanged("ClientName");
            }
        }
        /// <summary>
        /// Client description
        /// </summary>
        [DataMember]
        public string ClientDescription
        {
            get { return clientDescription; }
            set
            {
                clientDescription = value;
                OnPropertyChanged("ClientDescription");
            }
        }
        /// <summary>
        /// Client hash
        /// </summary>
        [DataMember]
        public string ClientHash
        {
            get { return clientHash; }
            set
            {
                clientHash = value;
                OnPropertyChanged("ClientHash");
            }
        }
        /// <summary>
        /// Client Logo
        /// </summary>
        [DataMember]
        public byte[] ImgArray
        {
            get { return imgArray; }
            set
            {
                // The array is kept by reference, so later writes into the caller's array change
                // the logo here without raising any notification.
                imgArray = value;
                OnPropertyChanged("ImgArray");
            }
        }
        /// <summary>
        /// Client URL
        /// </summary>
        [DataMember]
        public string URL
        {
            get { return url; }
            set
            {
                url = value;
                OnPropertyChanged("URL");
            }
        }
        /// <summary>
        /// Show client
        /// </summary>
        [DataMember]
        public bool ShowClient
        {
            get { return showClient; }
            set
            {
                showClient = value;
                OnPropertyChanged("ShowClient");
            }
        }

        /// <summary>
        /// Show settings
        /// </summary>
        [DataMember]
        public bool ShowSettings
        {
            get { return showSettings; }
            set
            {
                showSettings = value;
                OnPropertyChanged("ShowSettings");
            }
        }

        /// <summary>
        /// Show security
        /// </summary>
        [DataMember]
        public bool ShowSecurity
        {
            get { return showSecurity; }
            set
            {
                showSecurity = value;
                OnPropertyChanged("ShowSecurity");
            }
        }

        /// <summary>
        /// Show agents
        /// </summary>
        [DataMember]
        public bool ShowAgents
        {
            get { return showAgents; }
            set
            {
                showAgents = value;
                OnPropertyChanged("ShowAgents");
            }
        }

        /// <summary>
        /// Show configuration
        /// </summary>
        [DataMember]
        public bool ShowConfiguration
        {
            get { return showConfiguration; }
            set
            {
                showConfiguration = value;
                OnPropertyChanged("ShowConfiguration");
            }
        }

        /// <summary>
        /// Group list
        /// </summary>
        [DataMember]
        public List<GroupUserBase> Groups
        {
            get { return groups; }
            set
            {
                // Unlike CAgent.Settings, a null value is accepted and stored as is, so readers of
                // Groups cannot assume they get a list.
                groups = value;
                OnPropertyChanged("Groups");
            }
        }

        /// <summary>
        /// User list
        /// </summary>
        [DataMember]
        public List<GroupUserBase> Users
        {
            get { return users; }
            set
            {
                // Replacing the list raises Users; adding to or removing from the existing List
                // raises nothing, since List has no change events.
                users = value;
                OnPropertyChanged("Users");
            }
        }

        /// <summary>
        /// Collection of all client settings
        /// </summary>
        [DataMember]
        public ObservableCollection<CClientSetting> Settings
        {
            // Read-only: callers edit settings through the returned collection, whose Add and
            // Remove raise CollectionChanged, and they cannot swap in another instance.
            get { return _lstSettings; }
        }

        /// <summary>
        /// Collection of agents assigned to this app
        /// </summary>
        [DataMember]
        public ObservableCollection<CAgent> Agents
        {
            get { return _agents; }
            set
            {
                // Assigning a new collection raises Agents so that bindings pick up the new
                // instance; the entries are CAgent objects, which IsReference keeps as single
                // references when serialized.
                _agents = value;
                OnPropertyChanged("Agents");
            }
        }

        protected void OnPropertyChanged(string name)
        {
            // The local copy keeps the null check and the call on the same delegate, even if a
            // handler unsubscribes concurrently.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        protected int id;
        protected string clientName;
        protected string clientDescription;
        protected string clientHash;
        protected byte[] imgArray;
        protected string url;
        /// <summary>
        /// Defaults to false, unlike the four section flags below.
        /// </summary>
        protected bool showClient;

        /// <summary>
        /// Each section flag starts true, so a newly built client shows every section until a
        /// caller clears it.
        /// </summary>
        protected bool showSettings = true;
        protected bool showSecurity = true;
        protected bool showAgents = true;
        protected bool showConfiguration = true;

        /// <summary>
        /// Both lists start empty and hold GroupUserBase items, which can be GroupContainer or
        /// GroupChild through that base's known types.
        /// </summary>
        protected List<GroupUserBase> groups = new List<GroupUserBase>();
        protected List<GroupUserBase> users = new List<GroupUserBase>();

        protected ObservableCollection<CClientSetting> _lstSettings = new ObservableCollection<CClientSetting>();
        protected ObservableCollection<CAgent> _agents = new ObservableCollection<CAgent>();

        /// <summary>
        /// Remove duplicates from string list
        /// </summary>
        /// <param name="inputList"></param>
        /// <returns></returns>
        public static List<string> removeDuplicates(List<string> inputList)
        {
            // The keys record the strings already seen, and the int values are unused
            // placeholders; this gives constant-time lookups instead of scanning finalList.
            Dictionary<string, int> uniqueStore = new Dictionary<string, int>();
            List<string> finalList = new List<string>();

            // Walking in input order and keeping only first sightings preserves order: ["a", "b",
            // "a", "c", "b"] yields ["a", "b", "c"]. The default string comparer is used, so "A"
            // and "a" both stay.
            foreach (var currValue in inputList)
            {
                // A null list throws NullReferenceException at the foreach, and a null element
                // makes ContainsKey throw ArgumentNullException.
                if (!uniqueStore.ContainsKey(currValue))
                {
                    uniqueStore.Add(currValue, 0);
                    finalList.Add(currValue);
                }
            }
            // An empty input returns a new empty list; the input list itself is never modified.
            return finalList;
        }
    }


    /// <summary>
    /// Client setting pair
    /// </summary>
    [DataContract(Name = "CClientSetting", IsReference = true)]
    public class CClientSetting : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Mirrors CAgentSetting: one name/value pair tied to a client by ClientID, with each
        /// setter raising PropertyChanged under the property's name.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Client's unique identifier
        /// </summary>
        [DataMember]
        public int ClientID
        {
            get { return clientID; }
            set
            {
                clientID = value;
                OnPropertyChanged("ClientID");
            }
        }
        /// <summary>
        /// Client setting name
        /// </summary>
        [DataMember]
        public string ClientSettingName
        {
            get { return clientSettingName; }
            set
            {
                clientSettingName = value;
                OnPropertyChanged("ClientSettingName");
            }
        }
        /// <summary>
        /// Client setting value
        /// </summary>
        [DataMember]
        public string ClientSettingValue
        {
            get { return clientSettingValue; }
            set
            {
                clientSettingValue = value;
                OnPropertyChanged("ClientSettingValue");
            }
        }
        /// <summary>
        /// Client setting description
        /// </summary>
        [DataMember]
        public string ClientSettingDescription
        {
            get { return clientSettingDescription; }
            set
            {
                clientSettingDescription = value;
                OnPropertyChanged("ClientSettingDescription");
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

        protected int clientID;
        protected string clientSettingName;
        protected string clientSettingValue;
        protected string clientSettingDescription;
    }
}
