using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;


namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
    using System = global::System;
    /// <summary>
    /// Log entry tied to a local node and a remote node. Both names are plain strings with no
    /// Specified flag.
    /// </summary>
    [XmlRoot("service-processor-log-info")]
    public class ServiceProcessorLogInfo: NaSerializable
{
///<summary>
///
///<para>Node name </para>
///
///</summary>
[XmlElement("node")]
public string Node
{
get { return this.NodeField;}
set { this.NodeField = value; }
}
/// <summary>
/// Provides storage for the <see cref="Node" /> property.
/// </summary>
private string NodeField;




///<summary>
///
///<para>Remote node name </para>
///
///</summary>
[XmlElement("remote-node")]
public string RemoteNode
{
get { return this.RemoteNodeField;}
set { this.RemoteNodeField = value; }
}
/// <summary>
/// Provides storage for the <see cref="RemoteNode" /> property.
/// </summary>
private string RemoteNodeField;




///<summary>
///
///<para>Sequence list </para>
///
///</summary>
[XmlArray("seqlist")]
[XmlArrayItem("integer")]
public long[] Seqlist
{
get { return this.SeqlistField;}
set { this.SeqlistField = value; this.SeqlistSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="Seqlist" /> property.
/// </summary>
private long[] SeqlistField;

/// <summary>
/// Specifies whether the <see cref="Seqlist" property specified.
/// </summary>
[XmlIgnore]
private bool SeqlistSpecified;



/// <summary>
/// Initializes a new instance of the <see cref="ServiceProcessorLogInfo" /> class.
/// </summary>
public ServiceProcessorLogInfo()
{
}        
	}
}
