namespace GaldaLor.Filer.Cluster.System {
using global::System;
using global::System.Collections.Generic;
using global::System.Xml.Serialization;
using global::System.ComponentModel;

/// <summary>
/// Get the Node's Power Attributes.
///
/// 
/// Returns node names that satisfy the given node's query criteria. Unless you specify the desired-attributes element, the API returns the name value pair of each node attribute that is set for each node object returned. Specify only those attributes that you are interested in. When you specify a desired attribute whose value you do not know, specify the attribute element with no content as shown.
///
/// &lt;desired-attributes&gt;
///     &lt;node&gt;&lt;/node&gt;
/// &lt;/desired-attributes&gt;
/// This element specifies the fields to be returned if desired-attributes was not specified.
/// 
/// &lt;node&gt;(type:string)&lt;/node&gt;
/// 
/// </summary>
[XmlRoot("system-node-power-get")]
public class SystemNodePowerGet : GaldaLor.NaApi<SystemNodePowerGetResult> {
    
    /// <summary>
    /// To limit the reply, fill DesiredAttributes with the wanted fields left empty. A null value
    /// omits desired-attributes, and the default field list in the summary then applies.
    /// </summary>
    [XmlElement("desired-attributes")]
    public SystemNodePowerInfo DesiredAttributes {
        get {
            return this.DesiredAttributesField;
        }
        set {
            this.DesiredAttributesField = value;
        }
    }
    private SystemNodePowerInfo DesiredAttributesField;
    
    /// <summary>
    /// Node names the node to query. A null Node omits the element from the request.
    /// </summary>
    [XmlElement("node")]
    public string Node {
        get {
            return this.NodeField;
        }
        set {
            this.NodeField = value;
        }
    }
    private string NodeField;
}
}
