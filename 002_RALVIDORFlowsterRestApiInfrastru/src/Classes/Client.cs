using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Classes
{
    /// <summary>
    /// Holds one client's display data, visibility flags, group and user lists, settings and
    /// agents. ShowClient starts false and every other Show flag starts true, so a new Client is
    /// hidden until ShowClient is set.
    /// </summary>
    public class Client
    {
        protected int id = 0;
        protected string clientName;
        protected string clientDescription;
        protected string clientHash;
        protected byte[] imgArray;
        protected string url;
        protected bool showClient = false;
        protected bool showSettings = true;
        protected bool showSecurity = true;
        protected bool showAgents = true;
        protected bool showConfiguration = true;
        protected bool showSessionsConfig = true;

        /// <summary>
        /// Groups and Users start as empty lists. Their setters replace the list itself, and can
        /// set it to null.
        /// </summary>
        protected List<GroupUserBaseDto> groups = new List<GroupUserBaseDto>();
        protected List<GroupUserBaseDto> users = new List<GroupUserBaseDto>();

        public int ID { get => id; set => id = value; }
        public string ClientName { get => clientName; set => clientName = value; }
        public string ClientDescription { get => clientDescription; set => clientDescription = value; }
        public string ClientHash { get => clientHash; set => clientHash = value; }
        public byte[] ImgArray { get => imgArray; set => imgArray = value; }
        public string URL { get => url; set => url = value; }
        public bool ShowClient { get => showClient; set => showClient = value; }
        public bool ShowSettings { get => showSettings; set => showSettings = value; }
        public bool ShowSecurity { get => showSecurity; set => showSecurity = value; }
        public bool ShowAgents { get => showAgents; set => showAgents = value; }
        public bool ShowConfiguration { get => showConfiguration; set => showConfiguration = value; }
        public bool ShowSessionsConfig { get => showSessionsConfig; set => showSessionsConfig = value; }
        public List<GroupUserBaseDto> Groups { get => groups; set => groups = value; }
        public List<GroupUserBaseDto> Users { get => users; set => users = value; }
        /// <summary>
        /// Settings has no setter, so callers change the contents of this one collection rather
        /// than swap it.
        /// </summary>
        public ObservableCollection<ClientSetting> Settings { get => _lstSettings; }
        public ObservableCollection<Agent> Agents { get => _agents; set => _agents = value; }
        protected ObservableCollection<ClientSetting> _lstSettings = new ObservableCollection<ClientSetting>();
        protected ObservableCollection<Agent> _agents = new ObservableCollection<Agent>();

        /// <summary>
        /// In the case where we have a "bigger tenant" configuration
        /// (where all clients from the master config are shared, plus some own ones added only for a particular tenant),
        /// we will get as result duplicated clients (first from the master and then from the tenant config)
        /// So for those cases we will use the following method, to remove those duplicates, so that clients are not repeated
        /// </summary>
        /// <param name="inputList"></param>
        /// <returns></returns>
        public static List<string> removeDuplicates(List<string> inputList)
        {
            // The dictionary is used only as a set and its stored 0 is never read. A lookup is
            // constant time on average, so one pass over the input is enough.
            Dictionary<string, int> uniqueStore = new Dictionary<string, int>();
            List<string> finalList = new List<string>();

            // The first occurrence wins and input order is kept, e.g. ["a","b","a","c"] gives
            // ["a","b","c"]. Matching is case-sensitive, so "A" and "a" are both kept. An empty
            // input gives an empty list. A null element makes the dictionary throw.
            foreach (string currValue in inputList)
            {
                if (!uniqueStore.ContainsKey(currValue))
                {
                    uniqueStore.Add(currValue, 0);
                    finalList.Add(currValue);
                }
            }
            return finalList;
        }

    }
}
