using GaldaLor.Filer.Vserver.Ldap;

namespace GaldaLor.Filer.Vserver.Ldap {
	using System = global::System;

	/// <summary>
	/// Class to use for calling LdapClientSchemaDelete.
	/// This API deletes an LDAP Client Schema.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("ldap-client-schema-delete")]
	public partial class LdapClientSchemaDelete : GaldaLor.NaApi<LdapClientSchemaDeleteResult> {
        private string SchemaField;
        /// <summary>
        /// Name of the schema.<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("schema")]
        public string Schema { 
            // The schema name is the only input and is not marked optional. A null value still
            // leaves the element out.
            get { return SchemaField; }
            set { SchemaField = value; }
        }

	}
}
