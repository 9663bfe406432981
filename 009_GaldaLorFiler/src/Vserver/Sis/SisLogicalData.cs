/*
 * Holds two optional decimal values for the sis-logical-data element, a limit and a size, mapped
 * one-to-one onto XML elements with no checks between them.
 */
using System;

namespace GaldaLor.Filer.Vserver.Sis
{
	using System = global::System;
	//The sis-logical-data element
	[System.Xml.Serialization.XmlRoot("sis-logical-data")]
	public partial class SisLogicalData : NaSerializable
	{
		/// <summary>
		/// Null until set; no matching Specified flag exists here, so null alone marks the value as
		/// absent.
		/// </summary>
		private Nullable<decimal> LogicalDataLimitField;
		private Nullable<decimal> LogicalDataSizeField;
		///<summary>
		///The logical-data-limit element
		/// </summary>
		[System.Xml.Serialization.XmlElement("logical-data-limit")]
		public Nullable<decimal> LogicalDataLimit
		{
			get { return LogicalDataLimitField; }
			set { LogicalDataLimitField = value; }
		}

		///<summary>
		///The logical-data-size element
		/// </summary>
		[System.Xml.Serialization.XmlElement("logical-data-size")]
		public Nullable<decimal> LogicalDataSize
		{
			get { return LogicalDataSizeField; }
			// Stored as given; nothing compares the size against the limit.
			set { LogicalDataSizeField = value; }
		}
	}
}
