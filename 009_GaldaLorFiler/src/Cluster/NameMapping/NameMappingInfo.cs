using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.NameMapping
{

    
    /// <summary>
	/// This element is used to return a list of name mapping rules for configured
	/// SVMs. Each entry of this list contains details about a configured name
	/// mapping rule.
	/// </summary>
	[XmlRoot("name-mapping-info")]
	public partial class NameMappingInfo : NaSerializable
    {
		private string DirectionField;
		private string PatternField;
		private int? PositionField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PositionSpecified;
		private string ReplacementField;
		private string VserverField;

		/// <summary XmlName="direction">
		/// This field specifies the direction of the name mapping operation. The
		/// possible values for this field are:
		/// 
		/// <ul> 
		/// <li>krb_unix: for mapping kerberos names to unix names
		/// <li>unix_win: for mapping unix names to windows names
		/// <li>win_unix: for mapping windows names to unix names
		/// </ul>
		/// </summary>
		[XmlElement("direction")]
		public string Direction {
			get {
				return DirectionField ;
			}
			set { 
				DirectionField = value; 
			} 
		}

		/// <summary XmlName="pattern">
		/// Pattern 
		/// </summary>
		[XmlElement("pattern")]
		public string Pattern {
			get {
				return PatternField ;
			}
			set { 
				PatternField = value; 
			} 
		}

		/// <summary XmlName="position">
		/// This field specifies the position of the rule with respect to other
		/// name mapping rules for the same SVM. A lower position value indicates
		/// that this rule will be processed before other rules with a higher
		/// position value. Note that there can be only a maximum of 128 rules for
		/// a particular SVM.
		/// </summary>
		[XmlElement("position")]
		public int? Position {
			get {
				return PositionField ;
			}
			set {
				PositionField = value;
				// Lower values are applied first, so a rule at position 1 is tried before one at
				// position 2. An SVM holds at most 128 rules. Assigning marks the element
				// specified, so an unassigned Position is left out.
				PositionSpecified = true;
			}
		}
		/// <summary XmlName="replacement">
		/// Replacement 
		/// </summary>
		[XmlElement("replacement")]
		public string Replacement {
			get {
				return ReplacementField ;
			}
			set { 
				ReplacementField = value; 
			} 
		}

		/// <summary XmlName="vserver">
		/// The name of the SVM for which the NAME mapping rule will apply. 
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
