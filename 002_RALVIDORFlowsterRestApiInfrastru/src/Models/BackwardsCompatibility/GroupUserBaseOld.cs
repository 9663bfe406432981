/*
 * Tree node for users and groups, built from either a GroupChildDto or a GroupContainerDto by
 * copying the same flags, ID, order index and REST API token.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility
{
    public class GroupUserBaseOld
    {
        /// <summary>
        /// Both copying constructors chain to this one, so Children is non-null after construction.
        /// IsEnabled defaults to true here but is then overwritten by the source's value.
        /// </summary>
        public GroupUserBaseOld()
        {
            IsEnabled = true;
            Children = new List<GroupUserBaseOld>();
        }

        /// <summary>
        /// Only the node itself is copied and Children stays empty, so a caller that wants a tree
        /// must add child nodes afterwards.
        /// </summary>
        public GroupUserBaseOld(GroupChildDto u) : this()
        {
            ID = u.Id;
            IsChecked = u.IsChecked;
            IsEnabled = u.IsEnabled;
            IsNodeExpanded = u.IsNodeExpanded;
            IsSelected = u.IsSelected;
            OrderIndex = u.OrderIndex;
            RestAPIToken = u.RestAPIToken;
        }

        public GroupUserBaseOld(GroupContainerDto u):this()
        {
            ID = u.Id;
            IsChecked = u.IsChecked;
            IsEnabled = u.IsEnabled;
            IsNodeExpanded = u.IsNodeExpanded;
            IsSelected = u.IsSelected;
            OrderIndex = u.OrderIndex;
            RestAPIToken = u.RestAPIToken;
        }

        [DataMember]
        public List<GroupUserBaseOld> Children { get; set; }
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public bool IsChecked { get; set; }
        [DataMember]
        public bool IsEnabled { get; set; }
        [DataMember]
        public bool IsNodeExpanded { get; set; }
        [DataMember]
        public bool IsSelected { get; set; }
        [DataMember]
        public int OrderIndex { get; set; }
        [DataMember]
        public string RestAPIToken { get; set; }
    }
}
