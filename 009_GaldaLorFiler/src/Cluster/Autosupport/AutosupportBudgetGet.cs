namespace GaldaLor.Filer.Cluster.Autosupport {
using System;
using global::System.Xml;
using global::System.Xml.Serialization;


/// <summary>
///Retrieves the autosupport budget
/// <p>
///Build Version: ontap-Multi/9.0.0.0
/// </summary>

[XmlRoot("autosupport-budget-get") ]
///ONTAPI version 1.16
public partial class AutosupportBudgetGet : NaApi<AutosupportBudgetGetResult>  {
	private string NodeNameField;
	private string SubsystemField;
	private AutosupportBudgetInfo DesiredAttributesField;





	///Identifies the node owner of the budget record
	///&lt;p&gt;
	///Default: value of &lt;code&gt;attributes.node-name&lt;/code&gt;.
	///
	[XmlElement("node-name")]
	public string NodeName {
    	get {
        	return this.NodeNameField;
        }
        set {
        	// A null value omits node-name, and the documented default then takes the node from
        	// attributes.node-name.
        	this.NodeNameField = value;
      	}
  	}	





	/// <summary>
	///Indicates the category that has budget allocations
	/// </summary>
	[XmlElement("subsystem")]
	public string Subsystem {
    	get {
        	return this.SubsystemField;
        }
        set {
        	// Together with NodeName, this selects which budget record comes back in Attributes.
        	this.SubsystemField = value;
      	}
  	}	



	///Specifies the attributes that should be returned
	///
	///This element follows the same structure as the autosupport-budget-info element.
	///
	///The autosupport-budget-info element does not support wild cards
	///for input queries.
	[XmlElement("desired-attributes")]
	public AutosupportBudgetInfo DesiredAttributes {
    	get {
        	return this.DesiredAttributesField;
        }
        set {
        	// This is a template with the shape of autosupport-budget-info. The fields set on it
        	// choose what Attributes holds.
        	this.DesiredAttributesField = value;
      	}
  	}	


}

///ONTAP API AutosupportBudgetGet supports response type as one of the following
///Possible reason codes:
///naerr-02499-asup-budget-get-failed
///Error returned when Autosupport budget retrieval fails
///Autosupport budget retrieval failed due to some transient or permanent system errors.
///Retry the command, if it still fails contact the technical support.
///
///naerr-13020-get-failed
///Specified C-struct could not be found
///Query did not return the intended results.
///One possible reason is that py.zapi.5132 is not on the system. py.zapi.5132 is the autosupport rpm added to DOT 8.3.1
///To resolve the issue, please look for a later 8.3.1 build or later release of DOT.
[XmlRoot("results")]
public partial class AutosupportBudgetGetResult : ApiResult{
	private AutosupportBudgetInfo AttributesField;




	/// <summary>
	///The budget resource utilization details
	/// </summary>
	[XmlElement("attributes")]
	public AutosupportBudgetInfo Attributes {
    	get {
        	return this.AttributesField;
        }
        set {
        	// This holds a single record, not an array. XmlSerializer assigns it only when an
        	// attributes element is present.
        	this.AttributesField = value;
      	}
  	}	
}

}
