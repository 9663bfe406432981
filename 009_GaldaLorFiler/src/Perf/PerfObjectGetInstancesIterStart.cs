namespace GaldaLor.Filer.Perf
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Start a iterator context. An iterator is used to retrieve multiple instances of an object and each instance may contain multiple counters. The iterator will have an associated tag which can be used to &apos;walk&apos;  thru/navigate to the individual records returned by the iterator. Once the client is finished, they should call perf-object-get-instances-iter-end. An iterator with records that have never been retrieved can also be ended, so that the memory it uses will be reclaimed.
    ///</summary>
    
    [XmlRoot("perf-object-get-instances-iter-start")]
    public partial class PerfObjectGetInstancesIterStart: NaApi<PerfObjectGetInstancesIterStartResult>
    {
        private string[] CountersField;
        private string[] InstancesField;
        private string ObjectnameField;
        /// <summary>
        ///Performance Counters to be retrieved in this context. If left unset, all counters will be returned.
        /// the property is bounded by the object&apos;s 
        /// header-details.counter-set-details.max-vol-count.
        /// Defaults to all.
        /// 
        ///</summary>
        
        [XmlArray("counters")]
        [XmlArrayItem("counter")]
        public string[] Counters
        {
            // Leaving Counters null omits the counters element, meaning all counters. An empty
            // array would still write an empty counters element.
            get { return CountersField; }
            set { CountersField = value; }
        }
        /// <summary>
        ///A list of one or more instances for retrieval. 
        /// An instance is identified by its name.
        /// Defaults to all.
        ///</summary>
        
        [XmlArray("instances")]
        [XmlArrayItem("instance")]
        public string[] Instances
        {
            // Instances behave the same way. Null means all instances, and each name is written as
            // its own instance child element.
            get { return InstancesField; }
            set { InstancesField = value; }
        }
        /// <summary>
        ///Name of the performance object. 
        /// To obtain a listing of valid objects, call 
        /// perf-object-list-info.
        ///</summary>
        
        [XmlElement("objectname")]
        public string Objectname
        {
            get { return ObjectnameField; }
            set { ObjectnameField = value; }
        }
    }
}
