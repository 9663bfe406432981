namespace GaldaLor.Filer.Cluster.Cf {
using System;
using global::System.Xml;
using global::System.Xml.Serialization;


/// <summary>
///    Giveback related information
/// </summary>
[XmlRoot("giveback-related-info")]
public partial class GivebackRelatedInfo : NaSerializable{
	private string GivebackFailureReasonField;
	private string GivebackModuleField;
	private string GivebackStateField;

	//Constructor
	public GivebackRelatedInfo() {}






	/// <summary>
	///Additional information on why giveback failed.
	/// </summary>
	[XmlElement("giveback-failure-reason")]
	public string GivebackFailureReason {
    	get {
        	return this.GivebackFailureReasonField;
        }
        set {
        	// This is free-form text, not one of the listed states; GivebackState carries the
        	// state value.
        	this.GivebackFailureReasonField = value;
      	}
  	}	




	/// <summary>
	///The module initiating the giveback
	/// </summary>
	[XmlElement("giveback-module")]
	public string GivebackModule {
    	// A null value in a response means no giveback-module element was returned.
    	get {
        	return this.GivebackModuleField;
        }
        set {
        	this.GivebackModuleField = value;
      	}
  	}	



	///Current giveback state
	///&lt;p&gt;
	///Possible giveback state values:&lt;br&gt;
	///&lt;ol&gt;
	///&lt;li&gt;&quot;unknown&quot; &lt;br&gt;State is unknown or indeterminate&lt;br&gt;&lt;/li&gt;
	/// &lt;li&gt;&quot;aggregate_relocation&quot; &lt;br&gt;Aggreagte relocation has been in progress&lt;br&gt;&lt;/li&gt;
	///&lt;li&gt;&quot;am_quiesce&quot; &lt;br&gt;Agent Modules notification has been in progress. 
	///The Agent Modules need to cease I/O on disks&lt;br&gt;&lt;/li&gt;
	///&lt;li&gt;&quot;boot_aggr_reloc&quot; &lt;br&gt;Boot aggregate relocation has been in progress&lt;br&gt;&lt;/li&gt;
	///&lt;li&gt;&quot;cleartp&quot;  &lt;br&gt;Takpeover states for all takeover modules, aborting takeover,
	///enabling HA interconnect and storage enabled, and deleting the 
	///pseudoregistrations are being finalized&lt;br&gt;&lt;/li&gt;
	///&lt;li&gt;&quot;complete&quot;   &lt;br&gt;Giveback has been completed&lt;br&gt;&lt;/li&gt;
	///&lt;li&gt;&quot;connect tho&quot;    &lt;br&gt;HA interconnect is transfering information between
	///nodes&lt;br&gt;&lt;/li&gt;
	///&lt;li&gt;&quot;disable am&quot;   &lt;br&gt;Disabling storage by taking settings from
	///capturing&lt;br&gt;&lt;/li&gt;
	///&lt;li&gt;&quot;disable ha tho&quot;    &lt;br&gt;HA interconnect is being disabled&lt;br&gt;&lt;/li&gt;
	///&lt;li&gt;&quot;error&quot;     &lt;br&gt;Giveback encountered an error&lt;br&gt;&lt;/li&gt;
	///&lt;li&gt;&quot;fast_complete&quot;  &lt;br&gt;Quickly completing the giveback process&lt;br&gt;&lt;/li&gt;
	///&lt;li&gt;&quot;give_partner_startup&quot;  &lt;br&gt;Hand partner back its writable pages 
	///in-swap and direct it to boot up&lt;br&gt;&lt;/li&gt;
	///&lt;li&gt;&quot;initialize&quot;    &lt;br&gt;Checking takover conditions, checking cluster conditions, 
	///checkingaggregate relocation conditions, and other 
	///preparations&lt;br&gt;&lt;/li&gt;
	///&lt;li&gt;&quot;revert_ndu&quot;   &lt;br&gt;Revert ndu configuration&lt;br&gt;&lt;/li&gt;
	///&lt;li&gt;&quot;transfer_data&quot;   &lt;br&gt;Capturing giveback data&lt;br&gt;&lt;/li&gt;
	///&lt;li&gt;&quot;wait_aggr_reloc&quot;   &lt;br&gt;Waiting for aggregate relocation to complete&lt;br&gt;&lt;/li&gt;
	///&lt;li&gt;&quot;wait_for_clients&quot;  &lt;br&gt;Waiting for clients to be disconnected before aborting takeover&lt;br&gt;&lt;/li&gt;
	///&lt;li&gt;&quot;wait_quiesce&quot;   &lt;br&gt;Waiting for Agent Modules to cease I/O on disks&lt;br&gt;&lt;/li&gt;
	///&lt;li&gt;&quot;wait_for_cluster&quot;  &lt;br&gt;Waiting for storage giveback by cluster module&lt;br&gt;&lt;/li&gt;
	///&lt;li&gt;&quot;wait partner&quot;   &lt;br&gt;Waiting for partner to respond by sending file system information
	///before returning control&lt;br&gt;&lt;/li&gt;
	///&lt;/ol&gt;
	/// Default: null
	///  Range: 
	///
	[XmlElement("giveback-state")]
	public string GivebackState {
    	// The comment above is HTML-escaped text, so each state name sits between &quot; entities.
    	get {
        	return this.GivebackStateField;
        }
        set {
        	// The state is kept as a string, not an enum, so a value outside the list deserializes
        	// without error. Compare against the listed literals exactly. Some names use spaces,
        	// such as connect tho, disable am and wait partner, while others use underscores, such
        	// as wait_for_clients. Null means no giveback-state element was present.
        	this.GivebackStateField = value;
      	}
  	}	


}
}
