namespace GaldaLor.Filer.Net
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Retrieves persistent network configuration
    /// <para>Element List: <list type="bullet">
    /// <item>NetConfigInfo net-config-info</item>
    /// </list></para>
    /// </summary>
    
    [XmlRoot("results")]
    public partial class NetConfigGetPersistentResult: ApiResult
    {
        private NetConfigInfo NetConfigInfoField;
        /// <summary>
        ///Network info struct
        ///</summary>
        
        [XmlElement("net-config-info")]
        public NetConfigInfo NetConfigInfo
        {
            // This holds the persistent configuration as a single structure rather than a list,
            // and it stays null if the element is missing.
            get { return NetConfigInfoField; }
            set { NetConfigInfoField = value; }
        }
    }
}
