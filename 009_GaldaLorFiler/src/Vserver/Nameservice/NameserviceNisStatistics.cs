/*
 * Holds one set of NIS lookup statistics, mapped element by element from XML rooted at
 * nameservice-nis-statistics through the NaSerializable base. Every property only stores and
 * returns its backing field. No value is derived, so AvgRtt is kept exactly as received and is
 * never recalculated from TotalRtt and Lookups.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Nameservice
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>Required for operation without ONTAPI_XML_* descriptors</p>
    /// </summary>
[System.Xml.Serialization.XmlRootAttribute("nameservice-nis-statistics")]
public partial class NameserviceNisStatistics : global::GaldaLor.NaSerializable
{
    /// <summary>
    /// The counters are non-nullable decimals with no Specified flags. Each starts at 0, and
    /// XmlSerializer always writes it. If the reply has no avg-rtt element, AvgRtt stays 0, the
    /// same as a reported zero.
    /// </summary>
    private decimal AvgRttField;
    private decimal LookupsField;
    private decimal MaxRttField;
    private decimal MinRttField;
    /// <summary>
    /// Node, Server and Vserver stay null until set, and a null string is left out of serialized
    /// output.
    /// </summary>
    private string NodeField;
    private decimal NumEntryNotFoundField;
    private decimal NumRtxField;
    private string ServerField;
    private decimal TotalRttField;
    private string VserverField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("avg-rtt")]
    public decimal AvgRtt
    {
        // AvgRtt is not checked against MinRtt or MaxRtt; the setter takes any decimal as given.
        get { return this.AvgRttField; }
        set { this.AvgRttField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("lookups")]
    public decimal Lookups
    {
        get { return this.LookupsField; }
        set { this.LookupsField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("max-rtt")]
    public decimal MaxRtt
    {
        get { return this.MaxRttField; }
        set { this.MaxRttField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("min-rtt")]
    public decimal MinRtt
    {
        get { return this.MinRttField; }
        set { this.MinRttField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("node")]
    public string Node
    {
        get { return this.NodeField; }
        set { this.NodeField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("num-entry-not-found")]
    public decimal NumEntryNotFound
    {
        get { return this.NumEntryNotFoundField; }
        set { this.NumEntryNotFoundField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("num-rtx")]
    public decimal NumRtx
    {
        get { return this.NumRtxField; }
        set { this.NumRtxField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("server")]
    public string Server
    {
        get { return this.ServerField; }
        set { this.ServerField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("total-rtt")]
    public decimal TotalRtt
    {
        get { return this.TotalRttField; }
        set { this.TotalRttField = value; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("vserver")]
    public string Vserver
    {
        get { return this.VserverField; }
        set { this.VserverField = value; }
    }
}
}
