using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Perf
{
    /// <summary>
    /// <para>Information about individual performance counter</para>
    /// </summary>
    [XmlRoot("counter-data")]
    public partial class CounterData : NaSerializable
    {
        private string NameField;
        private string ValueField;
        /// <summary>
        /// <para>Name of the performance counter</para>
        /// </summary>
        [XmlElement("name")]        
        public string Name
        {
            get { return this.NameField; }
            set { this.NameField = value; }
        }

        /// <summary>
        /// <para>value of the counter corresponding to the
        /// countername.</para>
        /// </summary>
        [XmlElement("value")]        
        public string Value
        {
            // Kept as text even for numeric counters, so callers must parse it and handle values
            // that are not numbers.
            get { return this.ValueField; }
            set { this.ValueField = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public CounterData() : base() {}
    }
}
