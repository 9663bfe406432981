namespace GaldaLor.Filer.Quota {
    
    /// <summary>
    /// This API is used to get a set of disk quota entries
    /// from a volume.
    /// 
    /// </summary>
    /// <param name="Maximum">
    /// Maximum number quota entries requested for return in this 
    /// operation. If this parameter is 0, then the default
    /// number quota entries for return is 100.
    /// 
    /// </param>
    /// <param name="Tag">
    /// Tag returned from a prior API call.  This information is
    /// used to track the current line/file offset with respect
    /// to the first volume quota request.
    /// 
    /// </param>
    [global::System.Xml.Serialization.XmlRootAttribute("quota-report-iter-next")]
    public partial class QuotaReportIterNext : global::GaldaLor.NaApi<global::GaldaLor.Filer.Quota.QuotaReportIterNextResult> {
        private long? MaximumField;
        private string TagField;
        /// <summary>
        /// A value of 0 asks for the default batch of 100 entries. This setter raises no Specified
        /// flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("maximum")]
        public long? Maximum {
            get {
                return this.MaximumField;
            }
            set {
                this.MaximumField = value;
            }
        }
        
        /// <summary>
        /// Pass the tag from the previous call unchanged, so the next batch continues where the
        /// last one stopped.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
}
