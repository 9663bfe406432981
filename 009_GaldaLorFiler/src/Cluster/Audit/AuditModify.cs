namespace GaldaLor.Filer.Cluster.Audit {
using System;
using global::System.Xml;
using global::System.Xml.Serialization;


/// <summary>
///Binds the access interface to the function(s) to be audited.
/// <p>
///Build Version: ontap-Multi/9.0.0.0
/// </summary>

[XmlRoot("audit-modify") ]
///ONTAPI version 1.16
public partial class AuditModify : NaApi<AuditModifyResult>  {
	private bool? CliGetField;
	[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CliGetSpecified;
	private bool? CliSetField;
	[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CliSetSpecified;
	private bool? HttpGetField;
	[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HttpGetSpecified;
	private bool? HttpSetField;
	[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HttpSetSpecified;
	private bool? OntapiGetField;
	[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OntapiGetSpecified;
	private bool? OntapiSetField;
	[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OntapiSetSpecified;
	private bool? SnmpGetField;
	[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnmpGetSpecified;
	private bool? SnmpSetField;
	[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnmpSetSpecified;





	///CLI-get flag is not being used. retained for compatibility
	///Default value: false
	///
	///Indicates whether auditing is required for functions for CLI-get
	[XmlElement("cli-get")]
	public bool? CliGet {
    	get {
        	return this.CliGetField;
        }
        set {
        	this.CliGetField = value;
        	// The get flags are kept for compatibility only. Assigning one still sends it, because
        	// every assignment raises the Specified flag.
        	this.CliGetSpecified = true;
      	}
  	}	




	///Determines whether set operations of functions done by CLI is to be audited. Use audit-destinations-modify
	///to set audit destinations.
	///Default value: false
	[XmlElement("cli-set")]
	public bool? CliSet {
    	get {
        	return this.CliSetField;
        }
        set {
        	this.CliSetField = value;
        	// Per naerr-12400, exactly one interface among cli, http, snmp and ontapi should be
        	// true in a request. Multiple interfaces cannot be combined, so leave the others
        	// unassigned or false.
        	this.CliSetSpecified = true;
      	}
  	}	




	///HTTP-get flag is not used. retained for compatibility
	///Default value: false
	///Indicates whether auditing is required for functions for HTTP-get
	[XmlElement("http-get")]
	public bool? HttpGet {
    	get {
        	return this.HttpGetField;
        }
        set {
        	this.HttpGetField = value;
        	this.HttpGetSpecified = true;
      	}
  	}	




	/// <summary>
	///Determines whether set operations of functions done by HTTP  to be audited
	/// </summary>
	[XmlElement("http-set")]
	public bool? HttpSet {
    	get {
        	return this.HttpSetField;
        }
        set {
        	this.HttpSetField = value;
        	// Assigning false differs from leaving the property alone. False is written out as
        	// http-set false, while an untouched property omits the element.
        	this.HttpSetSpecified = true;
      	}
  	}	




	///ONTAPI-get flag is not used. retained for compatibility
	///Default value: false
	///Indicates whether auditing is required for functions for ONTAPI-get
	[XmlElement("ontapi-get")]
	public bool? OntapiGet {
    	get {
        	return this.OntapiGetField;
        }
        set {
        	this.OntapiGetField = value;
        	this.OntapiGetSpecified = true;
      	}
  	}	




	/// <summary>
	///Determines whether set operations of functions done by management SDK are to be audited.
	/// </summary>
	[XmlElement("ontapi-set")]
	public bool? OntapiSet {
    	get {
        	return this.OntapiSetField;
        }
        set {
        	this.OntapiSetField = value;
        	// Only the set flags are described as affecting auditing; the matching get flags are
        	// documented as unused.
        	this.OntapiSetSpecified = true;
      	}
  	}	




	/// <summary>
	///SNMP-get flag is not used. retained for compatibility
	///Indicates whether auditing is required for functions for SNMP-get
	///Default value: false
	/// </summary>
	[XmlElement("snmp-get")]
	public bool? SnmpGet {
    	get {
        	return this.SnmpGetField;
        }
        set {
        	this.SnmpGetField = value;
        	this.SnmpGetSpecified = true;
      	}
  	}	




	/// <summary>
	///Indicates whether set operations of functions done by SNMP are to be audited
	///Default value: false
	/// </summary>
	[XmlElement("snmp-set")]
	public bool? SnmpSet {
    	get {
        	return this.SnmpSetField;
        }
        set {
        	this.SnmpSetField = value;
        	// A request in which none of cli, http, snmp or ontapi is true falls under
        	// naerr-12400.
        	this.SnmpSetSpecified = true;
      	}
  	}	


}

///ONTAP API AuditModify supports response type as one of the following
///Possible reason codes:
///naerr-12400-audit-set-all-failed
///Either cli or http or snmp or ontapi should be specified as true.
///Exactly one of cli, http, snmp, ontapi should be specified in the query
///as true.
///Check the query provided.
///Exactly one of http or snmp or ontapi should be given as true. Multiple audit interfaces cannot be combined.
///
///naerr-12401-audit-query-invalid
///Invalid query.
///Query provided was invalid.
///
///naerr-12403-audit-config-missing
///Audit configuration file /etc/audit_cfg is missing.
///Audit configuration file is missing.
///
///naerr-12404-audit-config-write-failed
///Failed to write to the audit configuration file.
///Failed to write to the audit configuration file.
///
///naerr-12415-component-initializing
///Audit is initializing.
///Audit command is rejected because the module is initializing.
///
///naerr-12419-audit-on-demand-disabled
///Audit On Demand is disabled
///naerr-12211-id-not-found
///Could not find an owner for the object
///
[XmlRoot("results")]
public class AuditModifyResult : ApiResult{
}

}
