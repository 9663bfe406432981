/*
 * Maps an address-info XML element onto two strings and four nullable bools through XmlSerializer
 * attributes. Each nullable bool is paired with a public XmlIgnore'd Specified field, and its
 * setter raises that field. XmlSerializer's naming convention uses the field to decide whether the
 * element is written. So a flag assigned through its property is emitted, and one never assigned
 * is left out. Hostname and IpAddress have no such flag and are simply omitted when null.
 */
using System;

namespace GaldaLor.Filer.Cifs {
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("address-info")]
  public partial class AddressInfo : NaSerializable {
	 private global::System.Nullable<bool> HasNosslField;
	 /// <summary>
	 /// Set true by every assignment to HasNossl, including null. Nothing in this class sets it
	 /// back to false, so clear it directly to omit has-nossl again.
	 /// </summary>
	 [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HasNosslSpecified;
	 private global::System.String HostnameField;
	 private global::System.String IpAddressField;
	 private global::System.Nullable<bool> IsBrokenField;
	 [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsBrokenSpecified;
	 private global::System.Nullable<bool> IsMultihomedField;
	 [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMultihomedSpecified;
	 private global::System.Nullable<bool> IsPrimaryField;
	 [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPrimarySpecified;

	 /// <summary>
	 /// Written as &lt;has-nossl&gt;true&lt;/has-nossl&gt; while HasNosslSpecified is true. On
	 /// reading, XmlSerializer fills both the value and the flag.
	 /// </summary>
	 [System.Xml.Serialization.XmlElementAttribute("has-nossl")]
        public System.Nullable<bool> HasNossl {
            get {
              return this.HasNosslField;
            }
            set {
              this.HasNosslField = value;
	      this.HasNosslSpecified = true;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("hostname")]
        public System.String Hostname {
            get {
              return this.HostnameField;
            }
            set {
              this.HostnameField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("ip-address")]
        public System.String IpAddress {
            get {
              return this.IpAddressField;
            }
            set {
              this.IpAddressField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("is-broken")]
        public System.Nullable<bool> IsBroken {
            get {
              return this.IsBrokenField;
            }
            set {
              this.IsBrokenField = value;
	      this.IsBrokenSpecified = true;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("is-multihomed")]
        public System.Nullable<bool> IsMultihomed {
            get {
              return this.IsMultihomedField;
            }
            set {
              this.IsMultihomedField = value;
	      this.IsMultihomedSpecified = true;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("is-primary")]
        public System.Nullable<bool> IsPrimary {
            get {
              return this.IsPrimaryField;
            }
            set {
              this.IsPrimaryField = value;
	      this.IsPrimarySpecified = true;
            }
        }  }
}
