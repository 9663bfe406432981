/*
 * Maps a results element returned by a pause-iter operation. It holds success and failure lists of
 * JobPrivatePauseIterInfo, a next-tag string, and Nullable<long> succeeded and failed counts. Each
 * count has a private bool and an XmlIgnore'd Specified property raised by its setter. Both lists
 * use the same job-private-pause-iter-info item name and differ only in their wrapper element.
 * Nothing here checks that the counts match the list lengths.
 */
namespace GaldaLor.Filer.Cluster.Job
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class JobPrivatePauseIterResult : global::GaldaLor.ApiResult
    {
        private global::GaldaLor.Filer.Cluster.Job.JobPrivatePauseIterInfo[] FailureListField;

        private string NextTagField;

        private global::System.Nullable<long> NumFailedField;

        private bool NumFailedFieldField;

        private global::System.Nullable<long> NumSucceededField;

        private bool NumSucceededFieldField;

        private global::GaldaLor.Filer.Cluster.Job.JobPrivatePauseIterInfo[] SuccessListField;

        /// <summary>
        /// Written as a failure-list wrapper with one job-private-pause-iter-info per entry. A null
        /// array writes no wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("failure-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("job-private-pause-iter-info")]
        public global::GaldaLor.Filer.Cluster.Job.JobPrivatePauseIterInfo[] FailureList
        {
            get
            {
                return this.FailureListField;
            }
            set
            {
                this.FailureListField = value;
            }
        }
        
        /// <summary>
        /// Plain string, omitted when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag
        {
            get
            {
                return this.NextTagField;
            }
            set
            {
                this.NextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-failed")]
        public global::System.Nullable<long> NumFailed
        {
            get
            {
                return this.NumFailedField;
            }
            set
            {
                this.NumFailedField = value;
                // Setting the count, even to 0, raises the flag, so num-failed is written.
                this.NumFailedSpecified = true;
            }
        }
        
        /// <summary>
        /// Presence switch read by XmlSerializer. Excluded from the XML by XmlIgnore.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumFailedSpecified
        {
            get
            {
                return this.NumFailedFieldField;
            }
            set
            {
                this.NumFailedFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-succeeded")]
        public global::System.Nullable<long> NumSucceeded
        {
            get
            {
                return this.NumSucceededField;
            }
            set
            {
                this.NumSucceededField = value;
                // Same rule as NumFailed for num-succeeded.
                this.NumSucceededSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumSucceededSpecified
        {
            get
            {
                return this.NumSucceededFieldField;
            }
            set
            {
                this.NumSucceededFieldField = value;
            }
        }
        
        /// <summary>
        /// Uses the same item element name as FailureList; only the success-list wrapper tells the
        /// two apart.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("job-private-pause-iter-info")]
        [System.Xml.Serialization.XmlArrayAttribute("success-list")]
        public global::GaldaLor.Filer.Cluster.Job.JobPrivatePauseIterInfo[] SuccessList
        {
            get
            {
                return this.SuccessListField;
            }
            set
            {
                this.SuccessListField = value;
            }
        }
    }
}
