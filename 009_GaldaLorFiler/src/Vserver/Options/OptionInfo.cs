namespace GaldaLor.Filer.Vserver.Options
{
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;


    /// <summary>
    /// This root name applies only when the class is serialized on its own. When it is nested, as
    /// OptionsModifyIterInfo.OptionsKey, the element is named "options-key" by that property's
    /// attribute. Every member is a string, so integer and boolean options arrive as text for the
    /// caller to convert according to DataType. An empty default-value element comes back as an
    /// empty string, not null.
    /// </summary>
    [XmlRoot("option-info")]
    public class OptionInfo : NaSerializable
    {

        /// <summary>
        /// <para>[Required member of 'option-info'] Possible values are none,
        /// unique, same</para>
        /// </summary>
        [XmlElement("cluster-constraint")]
        public string ClusterConstraint { get; set; }

        /// <summary>
        /// <para>[Required member of 'option-info'] Name of the Data Type for
        /// the option value Possible values are integer, boolean,
        /// string</para>
        /// </summary>
        [XmlElement("data-type")]
        public string DataType { get; set; }

        /// <summary>
        /// <para>Default value for this option; an empty element will be returned
        /// if there is no default option.</para>
        /// </summary>
        [XmlElement("default-value")]
        public string DefaultValue { get; set; }

        /// <summary>
        /// <para>[Optional/not required]A brief description of this option.</para>
        /// </summary>
        [XmlElement("description")]
        public string Description { get; set; }
        
        /// <summary>
        /// <para>[Required member of 'option-info'] Name of the option.</para>
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }
        
        /// <summary>
        /// <para>[Required member of 'option-info'] The lowest privilege level that
        /// can access this option; for available privilege levels, see the
        /// na_cli-priv-set(1) man page.	Possible values are advanced,
        /// basic, diagnostic</para>
        /// </summary>
        [XmlElement("priv-level")]
        public string PrivLevel { get; set; }
        
        /// <summary>
        /// <para>[Required member of 'option-info'] Value assigned to this option.</para>
        /// </summary>
        [XmlElement("value")]
        public string Value { get; set; }
        
        /// <summary>
        /// <para>[Required member of 'option-info'] Vserver on which this option resides.</para>
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver { get; set; }
    }
}
