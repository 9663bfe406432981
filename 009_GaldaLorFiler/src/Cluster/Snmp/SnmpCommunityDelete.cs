/*
 * Sends snmp-community-delete carrying a community string and an access-control value, both free
 * text with no checks here. Either one left null is omitted from the XML.
 */
namespace GaldaLor.Filer.Cluster.Snmp {
    using global::System.Xml.Serialization;


    [XmlRoot("snmp-community-delete")]
    public partial class SnmpCommunityDelete : NaApi<SnmpCommunityDeleteResult> {
      private string AccessControlField;
      private string CommunityField;
      [XmlElement("access-control")]
      public string AccessControl {
          get{return  this.AccessControlField; }
          set{this.AccessControlField = value;  }
      }
      [XmlElement("community")]
      public string Community {
          get{return  this.CommunityField; }
          set{this.CommunityField = value;  }
      }
    }
}
