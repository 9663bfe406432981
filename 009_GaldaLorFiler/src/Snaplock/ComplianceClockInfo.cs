/*
 * Serializable compliance-clock-info record holding a formatted string and a decimal value, each
 * read from its own element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snaplock
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("compliance-clock-info")]
	public partial class ComplianceClockInfo : NaSerializable
	{
		/// <summary>
		/// Not derived from SnaplockComplianceClock; the two are set independently and can
		/// disagree.
		/// </summary>
		private string FormattedSnaplockComplianceClockField;
		private Nullable<decimal> SnaplockComplianceClockField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnaplockComplianceClockSpecified;
		
		[global::System.Xml.Serialization.XmlElementAttribute("formatted-snaplock-compliance-clock")]
		public string FormattedSnaplockComplianceClock
		{
			get { return this.FormattedSnaplockComplianceClockField; }
			set { this.FormattedSnaplockComplianceClockField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("snaplock-compliance-clock")]
		public Nullable<decimal> SnaplockComplianceClock	
		{
			get { return this.SnaplockComplianceClockField; }
			// Setting a value, even null, marks SnaplockComplianceClockSpecified true, so
			// XmlSerializer no longer skips the element.
			set { this.SnaplockComplianceClockField = value; this.SnaplockComplianceClockSpecified = true; }
		}
	}
}
