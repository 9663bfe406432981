/*
 * Holds one aggregate's name and available space, mapped by the XML serializer to a
 * vserver-aggr-info element through its two properties.
 */
namespace GaldaLor.Filer.Vserver.Vserver
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	/// VserverAggrInfo
	///</summary>
	[XmlRoot("vserver-aggr-info")]
	public partial class VserverAggrInfo : NaSerializable
	{
		/// <summary>
		/// A plain decimal with no Specified flag, so the serializer always writes this element, as
		/// 0 when it was never set.
		/// </summary>
		private decimal AggrAvailsizeField;
		private string AggrNameField;
		#region Public Properties
		/// <summary>
		///Aggr available space in bytes.
		///</summary>
		[XmlElement("aggr-availsize")]
		public decimal AggrAvailsize
		{
			get { return this.AggrAvailsizeField; }
			set { this.AggrAvailsizeField = value; }
		}
		
		/// <summary>
		///Aggr name.
		///</summary>
		[XmlElement("aggr-name")]
		public string AggrName
		{
			get { return this.AggrNameField; }
			set { this.AggrNameField = value; }
		}

		#endregion
	}
}
