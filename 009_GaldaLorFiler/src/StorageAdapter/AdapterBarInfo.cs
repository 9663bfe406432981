/*
 * Serializable adapter-bar-info record with a base, a size and a type string, each read from its
 * own element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.StorageAdapter
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("adapter-bar-info")]
	public partial class AdapterBarInfo : NaSerializable
	{
		/// <summary>
		/// Base and size are stored separately; no end address is computed from them, and neither
		/// has a Specified flag.
		/// </summary>
		private Nullable<long> BarBaseField;
		private Nullable<long> BarSizeField;
		private string BarTypeField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("bar-base")]
		public Nullable<long> BarBase	
		{
			get { return this.BarBaseField; }
			set { this.BarBaseField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("bar-size")]
		public Nullable<long> BarSize	
		{
			get { return this.BarSizeField; }
			set { this.BarSizeField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("bar-type")]
		public string BarType
		{
			get { return this.BarTypeField; }
			set { this.BarTypeField = value; }
		}
	}
}
