/*
 * Models an iterative update of service processor network settings: a request, its reply, and the
 * per-record entry that appears in the reply lists. ServiceProcessorNetworkModifyIter is
 * serialized as its own root element. It carries a query and an attributes record of the same
 * ServiceProcessorNetworkInfo type, plus limits, switches and a tag. The reply is read into
 * ServiceProcessorNetworkModifyIterResult under a results root. That result holds failure and
 * success lists, whose items are ServiceProcessorNetworkModifyIterInfo entries, each pairing an
 * error code and message with the record it refers to.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.ServiceProcessor {
/// <summary>
/// Both result lists use this type for their items. ServiceProcessorKey carries a full
/// ServiceProcessorNetworkInfo record rather than a separate key type.
/// </summary>
[XmlRoot(ElementName="service-processor-network-modify-iter-info")]
public class ServiceProcessorNetworkModifyIterInfo : GaldaLor.NaSerializable {
              /// <summary>
              /// The setter also raises ErrorCodeSpecified, and nothing in the class lowers it
              /// again.
              /// </summary>
              [XmlElement(ElementName="error-code")]
              public long? ErrorCode {
                  get { return ErrorCodeField; }
                  set { ErrorCodeField = value; ErrorCodeSpecified = true; }
              }
              private long? ErrorCodeField;
                private bool ErrorCodeSpecified = false;
              [XmlElement(ElementName="error-message")]
              public string ErrorMessage {
                  get { return ErrorMessageField; }
                  set { ErrorMessageField = value; }
              }
              private string ErrorMessageField;
              [XmlElement(ElementName="service-processor-key")]
              public ServiceProcessorNetworkInfo ServiceProcessorKey {    // type: ServiceProcessorNetworkInfo
                  get { return ServiceProcessorKeyField; }
                  set { ServiceProcessorKeyField = value; }
              }
              private ServiceProcessorNetworkInfo ServiceProcessorKeyField;
}
/// <summary>
/// Result of updating the network configuration of the service processor (SP).
/// </summary>
[XmlRoot(ElementName="results")]
public class ServiceProcessorNetworkModifyIterResult : GaldaLor.ApiResult {
              /// <summary>
              /// The failure-list wrapper holds repeated service-processor-network-modify-iter-info
              /// items. When the reply has no such wrapper the array stays null, so test for null
              /// as well as for length.
              /// </summary>
              [XmlArray(ElementName="failure-list")]
              [XmlArrayItem(ElementName="service-processor-network-modify-iter-info")]
              public ServiceProcessorNetworkModifyIterInfo[] FailureList {
                  get { return FailureListField; }
                  set { FailureListField = value; }
              }
              private ServiceProcessorNetworkModifyIterInfo[] FailureListField;
              [XmlElement(ElementName="next-tag")]
              public string NextTag {
                  get { return NextTagField; }
                  set { NextTagField = value; }
              }
              private string NextTagField;
              /// <summary>
              /// NumFailed and NumSucceeded are separate nullable counts, and nothing here checks
              /// them against the lengths of the two lists; a NumFailed of 3 alongside a null
              /// FailureList is kept as is.
              /// </summary>
              [XmlElement(ElementName="num-failed")]
              public long? NumFailed {
                  get { return NumFailedField; }
                  set { NumFailedField = value; NumFailedSpecified = true; }
              }
              private long? NumFailedField;
                private bool NumFailedSpecified = false;
              [XmlElement(ElementName="num-succeeded")]
              public long? NumSucceeded {
                  get { return NumSucceededField; }
                  set { NumSucceededField = value; NumSucceededSpecified = true; }
              }
              private long? NumSucceededField;
                private bool NumSucceededSpecified = false;
              /// <summary>
              /// SuccessList uses the same item element name as FailureList; the two are told apart
              /// only by their wrapper element.
              /// </summary>
              [XmlArray(ElementName="success-list")]
              [XmlArrayItem(ElementName="service-processor-network-modify-iter-info")]
              public ServiceProcessorNetworkModifyIterInfo[] SuccessList {
                  get { return SuccessListField; }
                  set { SuccessListField = value; }
              }
              private ServiceProcessorNetworkModifyIterInfo[] SuccessListField;
}

/// <summary>
/// Updates the network configuration of the service processor (SP).
/// </summary>
[XmlRoot(ElementName="service-processor-network-modify-iter")]
public class ServiceProcessorNetworkModifyIter : GaldaLor.NaApi<ServiceProcessorNetworkModifyIterResult> {
              /// <summary>
              /// Attributes and Query share the ServiceProcessorNetworkInfo type. Each is written
              /// under its own element name, attributes or query, and a null one is left out of the
              /// request.
              /// </summary>
              [XmlElement(ElementName="attributes")]
              public ServiceProcessorNetworkInfo Attributes {    // type: ServiceProcessorNetworkInfo
                  get { return AttributesField; }
                  set { AttributesField = value; }
              }
              private ServiceProcessorNetworkInfo AttributesField;
              /// <summary>
              /// Each switch and limit below is nullable and, when set, also turns on its matching
              /// private Specified flag, so a value of false or 0 is still recorded as assigned.
              /// </summary>
              [XmlElement(ElementName="continue-on-failure")]
              public bool? ContinueOnFailure {
                  get { return ContinueOnFailureField; }
                  set { ContinueOnFailureField = value; ContinueOnFailureSpecified = true; }
              }
              private bool? ContinueOnFailureField;
                private bool ContinueOnFailureSpecified = false;
              [XmlElement(ElementName="max-failure-count")]
              public long? MaxFailureCount {
                  get { return MaxFailureCountField; }
                  set { MaxFailureCountField = value; MaxFailureCountSpecified = true; }
              }
              private long? MaxFailureCountField;
                private bool MaxFailureCountSpecified = false;
              /// <summary>
              /// MaxRecords accepts any long here, including zero or negative values; no bound is
              /// applied before sending.
              /// </summary>
              [XmlElement(ElementName="max-records")]
              public long? MaxRecords {
                  get { return MaxRecordsField; }
                  set { MaxRecordsField = value; MaxRecordsSpecified = true; }
              }
              private long? MaxRecordsField;
                private bool MaxRecordsSpecified = false;
              [XmlElement(ElementName="query")]
              public ServiceProcessorNetworkInfo Query {    // type: ServiceProcessorNetworkInfo
                  get { return QueryField; }
                  set { QueryField = value; }
              }
              private ServiceProcessorNetworkInfo QueryField;
              [XmlElement(ElementName="return-failure-list")]
              public bool? ReturnFailureList {
                  get { return ReturnFailureListField; }
                  set { ReturnFailureListField = value; ReturnFailureListSpecified = true; }
              }
              private bool? ReturnFailureListField;
                private bool ReturnFailureListSpecified = false;
              [XmlElement(ElementName="return-success-list")]
              public bool? ReturnSuccessList {
                  get { return ReturnSuccessListField; }
                  set { ReturnSuccessListField = value; ReturnSuccessListSpecified = true; }
              }
              private bool? ReturnSuccessListField;
                private bool ReturnSuccessListSpecified = false;
              /// <summary>
              /// Tag is passed as is; nothing here copies the result's NextTag into it.
              /// </summary>
              [XmlElement(ElementName="tag")]
              public string Tag {
                  get { return TagField; }
                  set { TagField = value; }
              }
              private string TagField;
}
}
