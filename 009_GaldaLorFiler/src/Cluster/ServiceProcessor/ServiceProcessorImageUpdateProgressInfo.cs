namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// <nodietag name="service-processor-image-update-progress-infoType"><subsys>SystemInfo</subsys></nodietag>
    /// <para>The following structure is the report of a progress of an image
    /// update or an autoimage update operation in a node.</para>
    /// </summary>
    [XmlRootAttribute("service-processor-image-update-progress-info")]
    public partial class ServiceProcessorImageUpdateProgressInfo : NaSerializable
    {
        private global::System.Int32 EndTimeField;
        private global::System.Nullable<global::System.Boolean> IsInProgressField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsInProgressSpecified;
        private global::System.String NodeField;
        private global::System.Nullable<global::System.Int32> PercentDoneField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentDoneSpecified;
        private global::System.Int32 StartTimeField;
        /// <summary>
        /// Operation end time. This is a time, expressed in "seconds-since-epoch",
        /// since the service-processor-image-update operation was terminated or completed.
        /// This field is valid only when "is-in-progress"
        /// is set to &lt;false&gt;.
        /// </summary>
        [XmlElement("end-time")]
        public System.Int32 EndTime
        {
            // EndTime is a plain Int32, not nullable, so an unset value reads as 0 rather than
            // null. Check IsInProgress before using it.
            get { return this.EndTimeField; }
            set { this.EndTimeField = value; }
        }

        /// <summary>
        /// Whether the service-processor-image-update operation is
        /// currently in progress.
        /// </summary>
        [XmlElement("is-in-progress")]
        public System.Nullable<System.Boolean> IsInProgress
        {
            get { return this.IsInProgressField; }
            // Assigning, even null, sets IsInProgressSpecified, which decides whether
            // is-in-progress is written.
            set { this.IsInProgressField = value; this.IsInProgressSpecified = true; }
        }

        /// <summary>
        /// Name of the node that the service-processor is running on.
        /// </summary>
        [XmlElement("node")]
        public System.String Node
        {
            get { return this.NodeField; }
            set { this.NodeField = value; }
        }

        /// <summary>
        /// The approximate percent of the operation that has
        /// been completed, between 0 and 100. This field is valid
        /// only between five and 95. Values 0, 100, and everything between
        /// 95 and 100 and everything between 0 and 5 are not valid. 
        /// </summary>
        [XmlElement("percent-done")]
        public System.Nullable<System.Int32> PercentDone
        {
            // The setter also sets PercentDoneSpecified. No range check runs here, so readings
            // outside the valid band reach callers unchanged.
            get { return this.PercentDoneField; }
            set { this.PercentDoneField = value; this.PercentDoneSpecified = true; }
        }

        /// <summary>
        /// Operation start time. This is a time, expressed in "seconds-since-epoch", 
        /// when the service-processor-image-update operation was
        /// initiated.
        /// </summary>
        [XmlElement("start-time")]
        public System.Int32 StartTime
        {
            // Like EndTime, an unset StartTime reads as 0. Elapsed seconds are EndTime minus
            // StartTime: a start of 1000 and an end of 1090 give 90.
            get { return this.StartTimeField; }
            set { this.StartTimeField = value; }
        }

        /// <summary>
        /// Public parameterless constructor needed by XmlSerializer.
        /// </summary>
        public ServiceProcessorImageUpdateProgressInfo()
        {
        }
    }
}
