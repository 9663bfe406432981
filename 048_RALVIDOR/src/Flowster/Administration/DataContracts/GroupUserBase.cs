/*
 * Base node of a serializable group and user tree: each node holds its Children list, an id, UI
 * state flags, an ordering index and a token. KnownType lets Children carry GroupContainer and
 * GroupChild instances.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    [DataContract]
    [KnownType(typeof(GroupContainer))]
    [KnownType(typeof(GroupChild))]    
    public class GroupUserBase
    {
        /// <summary>
        /// New nodes start enabled with an empty Children list; the other flags start false.
        /// </summary>
        public GroupUserBase()
        {
            IsEnabled = true;
            Children = new List<GroupUserBase>();
        }
       
        [DataMember]
        public List<GroupUserBase> Children { get; set; }
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public bool IsNodeExpanded { get; set; }
        [DataMember]
        public bool IsChecked { get; set; }
        [DataMember]
        public bool IsEnabled { get; set; }
        [DataMember]
        public bool IsSelected { get; set; }
        [DataMember]
        public string RestAPIToken { get; set; }
        [DataMember]
        public int OrderIndex { get; set; }
    }
}
