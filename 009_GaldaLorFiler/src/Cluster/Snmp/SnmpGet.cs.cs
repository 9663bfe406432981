namespace GaldaLor.Filer.Cluster.Snmp
{
  using GaldaLor;
  using global::System.Xml.Serialization;
  
  
  /// <summary>
  /// Gets the value of the MIB variable asked in real time.  Parameter &lt;object-id&gt; specifies the
  ///             MIB variable for which the value is to be retrieved. Users can specify object id in three different
  ///             formats. One is the name of the OBJECT_ID as per the MIB being used (expected to be loaded using
  ///             &lt;snmp-mib-load&gt; command and present in &lt;mibinfoTable&gt; console-cliTable). This method
  ///             can return only scalar values. &lt;object-id&gt; having three forms,  ie : 
  ///              1. Name of the OBJECT_ID, as listed by &lt;snmp-mib-list&gt;.
  ///              2. Valid numerical value should be the value of ASN.1 object. Eg: &lt;object-id&gt; = 1.3.6.1.2.1.1.1.0
  ///              3. Concatenation of OBJECT_ID  and INDEX. Eg: &lt;object-id&gt;=sysDescr.0
  /// </summary>
  [XmlRoot("snmp-get")]
  public partial class SnmpGet : NaApi<SnmpGetResult> {
    private string ObjectIdField;
    /// <summary>
    /// MIB variable for which the value is to be retrieved
    /// </summary>
    [XmlElement("object-id")]
    public string ObjectId {
      // Sent unchanged. Nothing here checks which of the three object-id forms is used or that a
      // numeric id is well formed.
      get {
        return this.ObjectIdField;
      }
      set {
        this.ObjectIdField = value;
      }
    }
  }
  
  /// <summary>
  /// SnmpGet result object.
  /// </summary>
  [XmlRoot("results")]
  public partial class SnmpGetResult : ApiResult {
    private bool? IsValueHexadecimalField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsValueHexadecimalSpecified;
    private string ValueField;
    /// <summary>
    /// flag indicating whether the value of the MIB variable retured is hexadecimal encoded. If this
    ///         flag is not present or the value is 'false',  &lt;value&gt; is not hex encoded.  If the value is 'true',
    ///         &lt;value&gt; is hex encoded
    /// </summary>
    [XmlElement("is-value-hexadecimal")]
    public bool? IsValueHexadecimal {
      // Null means the element was absent and reads like false. Decode Value as hex only when this
      // is exactly true.
      get {
        return this.IsValueHexadecimalField;
      }
      set {
        this.IsValueHexadecimalField = value;
        this.IsValueHexadecimalSpecified = true;
      }
    }
    
    /// <summary>
    /// Value of the MIB variable asked
    /// </summary>
    [XmlElement("value")]
    public string Value {
      // Holds only a scalar value. A table object-id cannot come back through this string.
      get {
        return this.ValueField;
      }
      set {
        this.ValueField = value;
      }
    }
  }
}
