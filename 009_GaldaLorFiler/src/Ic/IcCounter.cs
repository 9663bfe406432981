namespace GaldaLor.Filer.Ic
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Describes an interconnect counter. (type ic_counter_info)
    ///<para>Element List: </para><list type="bullet">
    /// <item>string counter_name</item>
    /// <item>decimal counter_value</item>
    /// </list>
    /// </summary>
    
    [XmlRoot("ic-counter")]
    public partial class IcCounter: NaSerializable
    {
        private string CounterNameField;
        private decimal? CounterValueField;
        [XmlElement("counter-name")]
        public string CounterName
        {
            get { return CounterNameField; }
            set { CounterNameField = value; }
        }
        [XmlElement("counter-value")]
        public decimal? CounterValue
        {
            // decimal? keeps large counter values exact, and it stays null when counter-value is
            // absent from the reply.
            get { return CounterValueField; }
            set { CounterValueField = value; }
        }
    }
}
