using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Nfs
{
    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// <para>See also: <a href="https://library.galdalor.com/ecmdocs/ECMP1217257/html/man1/na_nfs-exportfs-list-rules.1.html">na_nfs-exportfs-list-rules</a></para>
    /// </summary>
    [XmlRoot("nfs-exportfs-list-rules")]
    public partial class NfsExportfsListRules : NaApi<NfsExportfsListRulesResult>
    {
        private string PathnameField;
        private Nullable<bool> PersistentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PersistentSpecified;
        /// <summary>
        /// <para>Set this element to the pathname of an exported volume
        /// or qtree for which to list rules. If pathname isn't provided,
        /// all volumes and qtrees exported to clients are listed.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("pathname")]        
        public string Pathname
        {
            // Null leaves pathname out of the request, which lists every exported volume and
            // qtree, not just one.
            get { return this.PathnameField; }
            set { this.PathnameField = value; }
        }

        /// <summary>
        /// <para>If set to "true", the output is generated from the
        /// on-disk export rules.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("persistent")]        
        public Nullable<bool> Persistent
        {
            // Null omits the element, while false still sends persistent with the value false.
            // Only true asks for the on-disk rules.
            get { return this.PersistentField; }
            set { this.PersistentField = value; PersistentSpecified = true; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public NfsExportfsListRules() : base() {}
    }

    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// </summary>
    [XmlRoot("results")]
    public partial class NfsExportfsListRulesResult : ApiResult
    {
        private Filer.Vserver.Nfs.ExportsRuleInfo[] RulesField;
        /// <summary>
        /// <para>Information about the volumes and/or qtrees exported
        /// to clients.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>optional</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlArray("rules")]
        [XmlArrayItem("exports-rule-info")]        
        public Filer.Vserver.Nfs.ExportsRuleInfo[] Rules
        {
            // The wrapper is rules with one exports-rule-info per entry. It is marked as returned
            // optionally, so expect null.
            get { return this.RulesField; }
            set { this.RulesField = value; }
        }

        /// <summary>
        /// XmlSerializer calls this constructor when reading the response.
        /// </summary>
        public NfsExportfsListRulesResult() : base() {}
    }

    /// <summary>
    /// <para>Information about a host used to specify an export permission</para>
    /// </summary>
    [XmlRoot("exports-hostname-info")]
    public partial class ExportsHostnameInfo : NaSerializable
    {
        private Nullable<bool> AllHostsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllHostsSpecified;
        private string NameField;
        private Nullable<bool> NegateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NegateSpecified;
        /// <summary>
        /// <para>If "true", the hostname is an all-hosts specifier for
        /// an IP address. All hosts with addresses matching this
        /// hostname's IP address are allowed, independent of the hostname
        /// registered on the host.</para>
        /// </summary>
        [XmlElement("all-hosts")]        
        public Nullable<bool> AllHosts
        {
            // True makes the entry match every host sharing this name's IP address, whatever
            // hostname those hosts register.
            get { return this.AllHostsField; }
            set { this.AllHostsField = value; AllHostsSpecified = true; }
        }

        /// <summary>
        /// <para>Specifies the NFS client host or host list to which
        /// the export is made. Can be an Internet Protocol (IP) address
        /// hostname. DNS and yellow pages names are also acceptable.
        /// If you use netgroups, precede the netgroup name with @.</para>
        /// </summary>
        [XmlElement("name")]        
        public string Name
        {
            // An IP address, hostname, DNS or yellow pages name; prefix a netgroup name with @, as
            // in @eng.
            get { return this.NameField; }
            set { this.NameField = value; }
        }

        /// <summary>
        /// <para>If the value of the negate element is "true", this
        /// hostname isn't exported to.  The default value is false.</para>
        /// </summary>
        [XmlElement("negate")]        
        public Nullable<bool> Negate
        {
            // True excludes this host from the export. The default is false, and null omits the
            // element.
            get { return this.NegateField; }
            set { this.NegateField = value; NegateSpecified = true; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public ExportsHostnameInfo() : base() {}
    }
}
