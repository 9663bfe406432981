/*
 * Serializable shelf-bay-info record that pairs a bay count with a bay-list wrapper of bay-info
 * items.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Ses
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("shelf-bay-info")]
	public partial class ShelfBayInfo : NaSerializable
	{
		private Nullable<int> BayCountField;
		/// <summary>
		/// Raised by the BayCount setter and by XmlSerializer when it reads bay-count. Nothing here
		/// checks that the count matches BayList.Length.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BayCountSpecified;
		private GaldaLor.Filer.Ses.BayInfo[] BayListField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("bay-count")]
		public Nullable<int> BayCount	
		{
			get { return this.BayCountField; }
			set { this.BayCountField = value; this.BayCountSpecified = true; }
		}
		
		[global::System.Xml.Serialization.XmlArrayAttribute("bay-list")]
		[global::System.Xml.Serialization.XmlArrayItemAttribute("bay-info")]
		public GaldaLor.Filer.Ses.BayInfo[] BayList
		{
			get { return this.BayListField; }
			set { this.BayListField = value; }
		}
	}
}
