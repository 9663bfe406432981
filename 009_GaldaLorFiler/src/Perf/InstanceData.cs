namespace GaldaLor.Filer.Perf
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Data which pertains to a particular instance (type perf_instance_data)
    ///<para>Element List: </para><list type="bullet">
    /// <item>CounterData[] counters</item>
    /// <item>string name</item>
    /// </list>
    /// </summary>
    
    [XmlRoot("instance-data")]
    public partial class InstanceData: NaSerializable
    {
        private CounterData[] CountersField;
        private string NameField;
        /// <summary>
        /// Each counter-data child becomes one CounterData, and Name identifies the instance those
        /// counters belong to.
        /// </summary>
        [XmlArray("counters")]
        [XmlArrayItem("counter-data")]
        public CounterData[] Counters
        {
            get { return CountersField; }
            set { CountersField = value; }
        }
        [XmlElement("name")]
        public string Name
        {
            get { return NameField; }
            set { NameField = value; }
        }
    }
}
