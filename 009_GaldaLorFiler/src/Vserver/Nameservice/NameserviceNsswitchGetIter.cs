/*
 * Describes the request written as a nameservice-nsswitch-get-iter element and ties it, through
 * NaApi, to NameserviceNsswitchGetIterResult. The XmlSerializer turns each property into one child
 * element. Two properties share the NamserviceNsswitchConfigInfo type: one is written as
 * desired-attributes and the other as query, and each is nested as a whole object. MaxRecords uses
 * the Specified pattern, so its element is sent only after its setter has run. The reference-typed
 * properties are left out while null.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Nameservice
{
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("nameservice-nsswitch-get-iter")]
    public partial class NameserviceNsswitchGetIter : GaldaLor.NaApi<Filer.Vserver.Nameservice.NameserviceNsswitchGetIterResult>
    {
        private GaldaLor.Filer.Vserver.Nameservice.NamserviceNsswitchConfigInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML itself. The serializer treats it as the switch
        /// for max-records. The MaxRecords setter turns it on even when given null, and nothing
        /// turns it back off, so clear it by hand to drop the element again.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Vserver.Nameservice.NamserviceNsswitchConfigInfo QueryField;
        private string TagField;
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Vserver.Nameservice.NamserviceNsswitchConfigInfo DesiredAttributes
        {
            get
            {
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords
        {
            get
            {
                return this.MaxRecordsField;
            }
            set
            {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Vserver.Nameservice.NamserviceNsswitchConfigInfo Query
        {
            get
            {
                return this.QueryField;
            }
            set
            {
                this.QueryField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag
        {
            get
            {
                return this.TagField;
            }
            set
            {
                this.TagField = value;
            }
        }
    }
}
