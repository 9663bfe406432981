namespace GaldaLor.Filer.Quota
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Turn off all quota activity associated with a volume, including disk
    ///    accounting, quota management, and quota updates. Quota activity
    ///    on other volumes is unaffected. This API does not change any
    ///    configured quota values. It only affects whether currently
    ///    configured quota values are in effect or not. A successful
    ///    response indicates that the quota off process has started.
    ///To determine when the action is 
    ///complete, you can issue the quota-status API.
    ///</summary>
    
    [XmlRoot("quota-off")]
    public partial class QuotaOff: NaApi<QuotaOffResult>
    {
        private string VolumeField;
        /// <summary>
        ///Name of the volume that needs its quotas deactivated.
        ///</summary>
        
        [XmlElement("volume")]
        public string Volume
        {
            // No check is made here on a null or empty name. Whatever string is assigned is sent
            // as the volume element.
            get { return VolumeField; }
            set { VolumeField = value; }
        }
    }
}
