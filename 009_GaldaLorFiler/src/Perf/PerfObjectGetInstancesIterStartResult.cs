namespace GaldaLor.Filer.Perf
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Start a iterator context. An iterator is used to retrieve multiple instances of an object and each instance may contain multiple counters. The iterator will have an associated tag which can be used to &apos;walk&apos;  thru/navigate to the individual records returned by the iterator. Once the client is finished, they should call perf-object-get-instances-iter-end. An iterator with records that have never been retrieved can also be ended, so that the memory it uses will be reclaimed.
    /// <para>Element List: <list type="bullet">
    /// <item>int records</item>
    /// <item>string tag</item>
    /// <item>string timestamp</item>
    /// </list></para>
    /// </summary>
    
    [XmlRoot("results")]
    public partial class PerfObjectGetInstancesIterStartResult: ApiResult
    {
        private int? RecordsField;
        private string TagField;
        private string TimestampField;
        /// <summary>
        ///Indicates the total number of records to be fetched 
        ///</summary>
        
        [XmlElement("records")]
        public int? Records
        {
            // Records gives the total for the whole iteration, so it can size a collection before
            // the fetch loop starts.
            get { return RecordsField; }
            set { RecordsField = value; }
        }
        /// <summary>
        ///Returns the tag to fetch next portion of records. If this tag is null then its an indication that all records are already fetched.
        ///
        ///</summary>
        
        [XmlElement("tag")]
        public string Tag
        {
            // Keep this tag for every later fetch and for iter-end. A null tag means all records
            // have already been fetched.
            get { return TagField; }
            set { TagField = value; }
        }
        /// <summary>
        ///This would be startTime at the instance of invoking perf-object-start-iter
        ///</summary>
        
        [XmlElement("timestamp")]
        public string Timestamp
        {
            // The timestamp is kept as the controller's string and is not parsed on this side.
            get { return TimestampField; }
            set { TimestampField = value; }
        }
    }
}
