using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    /// <summary>
    /// Kind of a Group_Child (its ID_Group_Child_Type), the values the Administrator's service
    /// references carry for this contract.
    /// </summary>
    [DataContract]
    public enum GroupChildType : int
    {
        [EnumMember]
        User = 1,
        [EnumMember]
        Group = 2,
        [EnumMember]
        LocalUser = 3,
        [EnumMember]
        LocalGroup = 4,
    }

    /// <summary>
    /// Kind of a group: admin, user or execution group, as the Administrator tells them apart.
    /// </summary>
    [DataContract]
    public enum GroupTypeEnum : int
    {
        [EnumMember]
        AdminGroup = 0,
        [EnumMember]
        UserGroup = 1,
        [EnumMember]
        ExecutionGroup = 2,
    }

    /// <summary>
    /// Channel of a CNotification. Nothing in the first commit names its members; mail is the
    /// only notification channel the tenant schema records (NotifiedByMail).
    /// </summary>
    [DataContract]
    public enum NotifyType : int
    {
        [EnumMember]
        Mail = 0,
    }
}
