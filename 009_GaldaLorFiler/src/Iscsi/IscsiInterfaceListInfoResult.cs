namespace GaldaLor.Filer.Iscsi
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Get interface information.
    /// <para>Element List: <list type="bullet">
    /// <item>IscsiInterfaceListEntryInfo[] iscsi-interface-list-entries</item>
    /// </list></para>
    /// </summary>
    
    [XmlRoot("results")]
    public partial class IscsiInterfaceListInfoResult: ApiResult
    {
        private IscsiInterfaceListEntryInfo[] IscsiInterfaceListEntriesField;
        /// <summary>
        ///List of iSCSI interface entries in Data ONTAP.
        ///</summary>
        
        [XmlArray("iscsi-interface-list-entries")]
        [XmlArrayItem("iscsi-interface-list-entry-info")]
        public IscsiInterfaceListEntryInfo[] IscsiInterfaceListEntries
        {
            // This holds one entry per interface, or only the named one when InterfaceName was set
            // in the request. Each entry is read from iscsi-interface-list-entry-info.
            get { return IscsiInterfaceListEntriesField; }
            set { IscsiInterfaceListEntriesField = value; }
        }
    }
}
