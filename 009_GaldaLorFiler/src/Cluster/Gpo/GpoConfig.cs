using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Gpo
{

    
    /// <summary>
	/// This type contains GPO configuration information for a specified vserver.
	/// </summary>
	[XmlRoot("gpo-config")]
	public partial class GpoConfig : NaSerializable
    {
        private bool IsGpoEnabledField;
        private string VserverField;

		/// <summary XmlName="is-gpo-enabled">
		/// Value stating GPO configuration.
		/// </summary>
        [XmlElement("is-gpo-enabled")]
        public bool IsGpoEnabled {
            // Non-nullable with no specified flag, so a reply without this element reads as false,
            // the same as GPO being disabled.
            get { 
                return IsGpoEnabledField; 
            } 
            set { 
                IsGpoEnabledField = value; 
            }
        }

		/// <summary XmlName="vserver">
		/// This field specifies the owning vserver. It is used to list GPO configuration
		/// information for a particular vserver.
		/// </summary>
		[XmlElement("vserver")]
		public string Vserver {
			get {
				return VserverField ;
			}
			set { 
				VserverField = value; 
			} 
		}

	}
}
