namespace GaldaLor.Filer.Lun
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Get arbitrary attributes associated with LUN. LUN attributes
    ///      are used by host-side management software packages to store
    ///      metadata
    /// <para>Element List: <list type="bullet">
    /// <item>string value</item>
    /// </list></para>
    /// </summary>
    
    [XmlRoot("results")]
    public partial class LunGetAttributeResult: ApiResult
    {
        private string ValueField;
        /// <summary>
        ///Value of attribute
        ///</summary>
        
        [XmlElement("value")]
        public string Value
        {
            // The attribute value is opaque metadata stored by host-side software, so it is
            // returned as a raw string.
            get { return ValueField; }
            set { ValueField = value; }
        }
    }
}
