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
    /// <para>Element List: <list type="bullet">
    /// <item>string result-status</item>
    /// </list></para>
    /// </summary>
    
    [XmlRoot("results")]
    public partial class QuotaOffResult: ApiResult
    {
        private string ResultStatusField;
        /// <summary>
        ///Indicates success with a status of <i><code>in_progress
        ///                        </code></i>, or failure.
        ///</summary>
        
        [XmlElement("result-status")]
        public string ResultStatus
        {
            // This is kept as a raw string rather than an enum, so a status the controller adds
            // still deserializes. Callers compare against in_progress themselves.
            get { return ResultStatusField; }
            set { ResultStatusField = value; }
        }
    }
}
