using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Net
{
    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// <para>See also: <a href="https://library.galdalor.com/ecmdocs/ECMP1217257/html/man1/na_net-routes-create.1.html">na_net-routes-create</a></para>
    /// </summary>
    [XmlRoot("net-routes-create")]
    public partial class NetRoutesCreate : NaApi<NetRoutesCreateResult>
    {
        private string DestinationField;
        private string GatewayField;
        private Nullable<long> MetricField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MetricSpecified;
        private Nullable<bool> ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        /// <summary>
        /// <para>Destination of network traffic.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>true</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("destination")]        
        public string Destination
        {
            // Required, along with Gateway; null is not rejected here.
            get { return this.DestinationField; }
            set { this.DestinationField = value; }
        }

        /// <summary>
        /// <para>Gateway through which the traffic is routed.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>true</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("gateway")]        
        public string Gateway
        {
            // The gateway the traffic to Destination is sent through.
            get { return this.GatewayField; }
            set { this.GatewayField = value; }
        }

        /// <summary>
        /// <para>Number of network hops to use this route, minimum 1.
        /// If not specified, the API will use 1.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("metric")]        
        public Nullable<long> Metric
        {
            // Minimum 1; leaving it unset gives the same hop count of 1 as setting 1 explicitly.
            get { return this.MetricField; }
            set { this.MetricField = value; MetricSpecified = true; }
        }

        /// <summary>
        /// <para>If true, return attributes of the newly created
        /// route in the API response.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("return-record")]        
        public Nullable<bool> ReturnRecord
        {
            // Only when true does the response carry the new route in Result; null or false leaves
            // Result empty.
            get { return this.ReturnRecordField; }
            set { this.ReturnRecordField = value; ReturnRecordSpecified = true; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public NetRoutesCreate() : base() {}
    }

    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// </summary>
    [XmlRoot("results")]
    public partial class NetRoutesCreateResult : ApiResult
    {
        private Filer.Vserver.Net.NetVsRoutesInfo ResultField;
        /// <summary>
        /// <para>Attributes of the newly created route.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>optional</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("result")]        
        public Filer.Vserver.Net.NetVsRoutesInfo Result
        {
            // Filled only when ReturnRecord was true in the request; null otherwise.
            get { return this.ResultField; }
            set { this.ResultField = value; }
        }

        /// <summary>
        /// XmlSerializer calls this constructor when reading the response.
        /// </summary>
        public NetRoutesCreateResult() : base() {}
    }
}
