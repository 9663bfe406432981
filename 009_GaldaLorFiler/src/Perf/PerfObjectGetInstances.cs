using System.Xml.Serialization;


namespace GaldaLor.Filer.Perf {
    /// <summary>
    /// Gets list of instances (objects) of a performance object along with the
    /// performance data for the specified counters of the specified instances (objects).
    /// </summary>
    [XmlRoot("perf-object-get-instances")]
    public partial class PerfObjectGetInstances : NaApi<PerfObjectGetInstancesResult> {
        
        
        /// <summary>
        /// Name of the performance object to query. A null value leaves &lt;objectname&gt; out of
        /// the request.
        /// </summary>
        private string ObjectnameField;
        
        /// <summary>
        /// Name of the performance object to get data for. Note: Special
        /// characters specific to XML must be escaped using XML rules.
        /// </summary>
        [XmlElement("objectname")]
        public string Objectname {
            get {
                return this.ObjectnameField;
            }
            set {
                this.ObjectnameField = value;
            }
        }

        /// <summary>
        /// A null array leaves out &lt;instances&gt;, but an empty array sends an empty wrapper,
        /// which asks for every instance. {"a","b"} is sent as
        /// &lt;instances&gt;&lt;instance&gt;a&lt;/instance&gt;&lt;instance&gt;b&lt;/instance&gt;&lt;/instances&gt;.
        /// </summary>
        private string[] InstancesField;
        
        /// <summary>
        /// Performance object instance names (objects) to get data for. It is
        /// ignored if &lt;uuid&gt; is specified. An empty list will fetch data
        /// for all instances (objects). Note: Special characters specific to XML
        /// must be escaped using XML rules.
        /// </summary>
        [XmlArray("instances")]
        [XmlArrayItem("instance")]
        public string[] Instances {
            get {
                return this.InstancesField;
            }
            set {
                this.InstancesField = value;
            }
        }
        
        /// <summary>
        /// Null and empty behave as for Instances: an empty array asks for every counter of the
        /// object.
        /// </summary>
        private string[] CountersField;
        
        /// <summary>
        /// Names of the performance counters to get the data for. An empty list
        /// will fetch data for all counters defined for the performance object.
        /// Note: Special characters specific to XML must be escaped using XML
        /// rules.
        /// </summary>
        [XmlArray("counters")]
        [XmlArrayItem("counter")]
        public string[] Counters {
            get {
                return this.CountersField;
            }
            set {
                this.CountersField = value;
            }
        }
    }
}
