using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.StorageArray {


/// <summary>
/// Error detail for a storage array.
///
/// * &lt;b&gt;error-id&lt;/b&gt; - Error number.
///
/// * &lt;b&gt;error-text&lt;/b&gt; - Error description.
///
/// * &lt;b&gt;error-type&lt;/b&gt; - Type of error.
/// </summary>
[XmlRoot("storage-array-error-info")]
public partial class StorageArrayErrorInfo : NaSerializable {
private long? ErrorIdField;
private string ErrorTextField;
private string ErrorTypeField;
/// <summary>
/// This setter sets no Specified flag, so only the nullable value records whether error-id was
/// present.
/// </summary>
[XmlElement("error-id")]
public long? ErrorId  {
    get {
        return this.ErrorIdField;
    }
    set {
        this.ErrorIdField = value;
    }
}

[XmlElement("error-text")]
public string ErrorText  {
    get {
        return this.ErrorTextField;
    }
    set {
        this.ErrorTextField = value;
    }
}

[XmlElement("error-type")]
public string ErrorType  {
    get {
        return this.ErrorTypeField;
    }
    set {
        this.ErrorTypeField = value;
    }
}
}

} /// namespace
