using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{
	/// <summary>Return information after a vol-offline operation about whether the volume is in transition mode.
	/// </summary>
	[XmlRoot("transition-info")]
	public partial class TransitionInfo : NaSerializable
	{
		private string TransitionStateField;
		private bool? TransitionedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TransitionedSpecified;
	
		/// <summary>
		///  The transition mode of a volume being taken offline.
		///  Possible values: &lt;transition_disabled&gt;, &lt;volume_transition_enabled&gt;,
		///  &lt;aggregate_transition_enabled&gt;. Type: String <br />
		///  
		/// </summary>
		[XmlElement("transition-state")]
		public string TransitionState
		{
			get
			{
				return TransitionStateField;
			}
			set
			{
				// One of transition_disabled, volume_transition_enabled or
				// aggregate_transition_enabled.
				TransitionStateField = value;
			}
		}		
		/// <summary>
		///   Indicates if the volume is in transitioned mode when a volume is being
		///  taken offline. Type: Boolean <br />
		///  
		/// </summary>
		[XmlElement("transitioned")]
		public bool? Transitioned
		{
			get
			{
				return TransitionedField;
			}
			set
			{
				TransitionedField = value;
				// Assigning marks the flag as specified, so even null is sent.
				TransitionedSpecified = true;
			}
		}
	}
}
