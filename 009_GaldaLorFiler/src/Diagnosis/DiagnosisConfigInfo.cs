/*
 * Maps a diagnosis-config-info element onto eleven properties for XmlSerializer. Nine are plain
 * string elements. Resources and Subsystem are string arrays, each wrapped in a container element
 * with one child per entry. None carries a Specified flag. A null value or array is left out when
 * written, and an absent element leaves the property null when read.
 */
using System;

namespace GaldaLor.Filer.Diagnosis {
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("diagnosis-config-info")]
  public partial class DiagnosisConfigInfo : NaSerializable {
	 /// <summary>
	 /// XmlSerializer reads and writes the public properties, not these private fields directly.
	 /// </summary>
	 private global::System.String AggregatorField;
	 private global::System.String ContextField;
	 private global::System.String HealthField;
	 private global::System.String InitStateField;
	 private global::System.String MonVersionField;
	 private global::System.String MonitorField;
	 private global::System.String NodeField;
	 private global::System.String PolVersionField;
	 private global::System.String[] ResourcesField;
	 /// <summary>
	 /// SubPolVersions is a single string, not an array, despite the plural. Whatever text the
	 /// element holds is kept as one value.
	 /// </summary>
	 private global::System.String SubPolVersionsField;
	 private global::System.String[] SubsystemField;

	 [System.Xml.Serialization.XmlElementAttribute("aggregator")]
        public System.String Aggregator {
            get {
              return this.AggregatorField;
            }
            set {
              this.AggregatorField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("context")]
        public System.String Context {
            get {
              return this.ContextField;
            }
            set {
              this.ContextField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("health")]
        public System.String Health {
            get {
              return this.HealthField;
            }
            set {
              this.HealthField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("init-state")]
        public System.String InitState {
            get {
              return this.InitStateField;
            }
            set {
              this.InitStateField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("mon-version")]
        public System.String MonVersion {
            get {
              return this.MonVersionField;
            }
            set {
              this.MonVersionField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("monitor")]
        public System.String Monitor {
            get {
              return this.MonitorField;
            }
            set {
              this.MonitorField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("node")]
        public System.String Node {
            get {
              return this.NodeField;
            }
            set {
              this.NodeField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("pol-version")]
        public System.String PolVersion {
            get {
              return this.PolVersionField;
            }
            set {
              this.PolVersionField = value;
            }
        }

	 /// <summary>
	 /// An array of two entries is serialized as
	 /// &lt;resources&gt;&lt;string&gt;a&lt;/string&gt;&lt;string&gt;b&lt;/string&gt;&lt;/resources&gt;.
	 /// An empty array yields an empty resources element.
	 /// </summary>
	 [System.Xml.Serialization.XmlArrayAttribute("resources")]
	 [System.Xml.Serialization.XmlArrayItemAttribute("string")]
        public System.String[] Resources {
            get {
              return this.ResourcesField;
            }
            set {
              this.ResourcesField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("sub-pol-versions")]
        public System.String SubPolVersions {
            get {
              return this.SubPolVersionsField;
            }
            set {
              this.SubPolVersionsField = value;
            }
        }

	 /// <summary>
	 /// Items use the hm-subsystem name rather than string. An array of three writes three
	 /// hm-subsystem elements inside one subsystem element. Children named string here would not be
	 /// read into this array.
	 /// </summary>
	 [System.Xml.Serialization.XmlArrayAttribute("subsystem")]
	 [System.Xml.Serialization.XmlArrayItemAttribute("hm-subsystem")]
        public System.String[] Subsystem {
            get {
              return this.SubsystemField;
            }
            set {
              this.SubsystemField = value;
            }
        }  }
}
