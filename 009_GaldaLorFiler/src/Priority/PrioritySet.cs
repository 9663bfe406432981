/*
 * Request written as a priority-set element with three optional settings. The two numeric settings
 * each pair with a public Specified flag that XmlSerializer checks before writing the element.
 * Their setters raise those flags, so assigning through a property is what opts a value in.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Priority
{
	[global::System.Xml.Serialization.XmlRootAttribute("priority-set")]
	public partial class PrioritySet : NaApi <GaldaLor.Filer.Priority.PrioritySetResult >
	{
		private Nullable<long> IoConcurrencyField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IoConcurrencySpecified;
		private string NvlogCpCompletionField;
		private Nullable<int> NvlogCpThresholdField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NvlogCpThresholdSpecified;
		
		[global::System.Xml.Serialization.XmlElementAttribute("io-concurrency")]
		public Nullable<long> IoConcurrency	
		{
			get { return this.IoConcurrencyField; }
			// Assigning null here still sets IoConcurrencySpecified to true; clearing the flag
			// takes a direct write to the field.
			set { this.IoConcurrencyField = value; this.IoConcurrencySpecified = true; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("nvlog-cp-completion")]
		public string NvlogCpCompletion
		{
			get { return this.NvlogCpCompletionField; }
			set { this.NvlogCpCompletionField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("nvlog-cp-threshold")]
		public Nullable<int> NvlogCpThreshold	
		{
			get { return this.NvlogCpThresholdField; }
			set { this.NvlogCpThresholdField = value; this.NvlogCpThresholdSpecified = true; }
		}
	}
}
