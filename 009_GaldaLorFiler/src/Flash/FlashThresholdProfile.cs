/*
 * Maps a flash-threshold-profile element: a profile name string and an array of FlashThreshold
 * entries.
 */
using System;

namespace GaldaLor.Filer.Flash {
    using System = global::System;
    using GaldaLor.Filer.Flash;
  [System.Xml.Serialization.XmlRootAttribute("flash-threshold-profile")]
  public partial class FlashThresholdProfile : NaSerializable {
	 private GaldaLor.Filer.Flash.FlashThreshold[] FlashThresholdField;
	 private global::System.String ProfileField;

	 /// <summary>
	 /// The wrapper and its items share the name flash-threshold, so the XML reads
	 /// &lt;flash-threshold&gt;&lt;flash-threshold&gt;…&lt;/flash-threshold&gt;&lt;/flash-threshold&gt;.
	 /// Each inner element becomes one array entry.
	 /// </summary>
	 [System.Xml.Serialization.XmlArrayAttribute("flash-threshold")]
	 [System.Xml.Serialization.XmlArrayItemAttribute("flash-threshold")]
        public GaldaLor.Filer.Flash.FlashThreshold[] FlashThreshold {
            get {
              return this.FlashThresholdField;
            }
            set {
              this.FlashThresholdField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("profile")]
        public System.String Profile {
            get {
              return this.ProfileField;
            }
            set {
              this.ProfileField = value;
            }
        }  }
}
