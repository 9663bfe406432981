using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    /// <summary>
    /// ID = -1, Delay = -1 and the empty lists apply only to instances created with new. The
    /// serializer skips initializers, so a message that lacks a member leaves it 0, false or null.
    /// </summary>
    [DataContract]
    public class ApprovalRole
    {
        /// <summary>
        /// Unique role identifier.
        /// </summary>
        ///<remarks>This field must be set to -1.</remarks>
        [DataMember(Name = "ID", Order = 1)]
        public int ID = -1;
        /// <summary>
        /// Approval role's name.
        /// </summary>
        [DataMember(Name = "Name", Order = 2)]
        public string Name = "";
        /// <summary>
        /// Approval role's description.
        /// </summary>
        [DataMember(Name = "Description", Order = 3)]
        public string Description = "";
        /// <summary>
        /// Approval role's delay time.
        /// </summary>
        /// <remarks>It is used when the sequential mode is enabled</remarks>
        [DataMember]
        public int Delay = -1;
        /// <summary>
        /// Was all users approved? True/False ("Approve By" AND|OR)
        /// </summary>
        /// <remarks>If true the "Approve By" will be AND otherwise OR</remarks>
        [DataMember]
        public bool ApproveByAll;

        /// <summary>
        /// Approval mode. True = Sequential Mode
        /// </summary>
        [DataMember]
        public bool SequentialApproval;

        /// <summary>
        /// Entire group list which comprise all groups and users
        /// </summary>
        [DataMember]
        public List<GroupUserBase> groups = new List<GroupUserBase>();
        /// <summary>
        /// All single users who will act in this approval step.
        /// </summary>
        [DataMember]
        public List<GroupUserBase> users = new List<GroupUserBase>();
        /// <summary>
        /// usersApproval holds GroupChild entries only, while groups and users accept any
        /// GroupUserBase.
        /// </summary>
        [DataMember]
        public List<GroupChild> usersApproval = new List<GroupChild>();
    }
}
