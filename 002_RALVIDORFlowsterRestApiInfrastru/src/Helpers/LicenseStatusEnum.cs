using System.Runtime.Serialization;

namespace RALVIDOR.Helpers
{
    /// <summary>
    /// Licence status as LicenseInfo reads it from FlowsterLicense.GetStatus(): the values are the
    /// status codes that method returns (0 licence file in force, 1 trial, 2 licence file outside its
    /// subscription period, 7 no licence file and the trial is over), followed by the limit states.
    /// BeyondCenterLimits is set by the licence service when more Center runtimes are bound than the
    /// licence allows.
    /// </summary>
    [DataContract]
    public enum LicenseStatusEnum
    {
        [EnumMember]
        Licensed = 0,
        [EnumMember]
        Trial = 1,
        [EnumMember]
        Unlicensed = 2,
        [EnumMember]
        LicensedWithCulpritTraffic = 3,
        [EnumMember]
        UnlicensedByTaskLimit = 4,
        [EnumMember]
        UnlicensedByOperationsLimit = 5,
        [EnumMember]
        TaskLimitReached = 6,
        [EnumMember]
        Expired = 7,
        [EnumMember]
        BeyondCenterLimits = 8,
    }
}
