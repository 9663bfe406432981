/*
 * Defines an iterative read of SIS policies. SisPolicyGetIter is the request, bound to a
 * sis-policy-get-iter root, and SisPolicyGetIterResult receives the reply under a results root.
 * The reply lists SisPolicyInfo records inside an attributes-list wrapper and adds a next-tag
 * string and a record count. The request uses the same SisPolicyInfo type for both its query and
 * desired-attributes elements.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Sis {
/// <summary>
/// Result of the iterator API that gets the SIS policies.
/// </summary>
[XmlRoot(ElementName="results")]
public class SisPolicyGetIterResult : GaldaLor.ApiResult {
              /// <summary>
              /// An absent attributes-list wrapper leaves the array null, while an empty wrapper
              /// yields an array of length 0; callers must handle both cases.
              /// </summary>
              [XmlArray(ElementName="attributes-list")]
              [XmlArrayItem(ElementName="sis-policy-info")]
              public SisPolicyInfo[] AttributesList {
                  get { return AttributesListField; }
                  set { AttributesListField = value; }
              }
              private SisPolicyInfo[] AttributesListField;
              [XmlElement(ElementName="next-tag")]
              public string NextTag {
                  get { return NextTagField; }
                  set { NextTagField = value; }
              }
              private string NextTagField;
              /// <summary>
              /// NumRecords has no Specified flag and is not checked against the length of
              /// AttributesList.
              /// </summary>
              [XmlElement(ElementName="num-records")]
              public long? NumRecords {
                  get { return NumRecordsField; }
                  set { NumRecordsField = value; }
              }
              private long? NumRecordsField;
}

/// <summary>
/// Iterator API to get the SIS policies.
/// </summary>
[XmlRoot(ElementName="sis-policy-get-iter")]
public class SisPolicyGetIter : GaldaLor.NaApi<SisPolicyGetIterResult> {
              [XmlElement(ElementName="desired-attributes")]
              public SisPolicyInfo DesiredAttributes {    // type: SisPolicyInfo
                  get { return DesiredAttributesField; }
                  set { DesiredAttributesField = value; }
              }
              private SisPolicyInfo DesiredAttributesField;
              /// <summary>
              /// Assigning MaxRecords, null included, sets MaxRecordsSpecified; Query,
              /// DesiredAttributes and Tag carry no such flag.
              /// </summary>
              [XmlElement(ElementName="max-records")]
              public long? MaxRecords {
                  get { return MaxRecordsField; }
                  set { MaxRecordsField = value; MaxRecordsSpecified = true; }
              }
              private long? MaxRecordsField;
                private bool MaxRecordsSpecified = false;
              [XmlElement(ElementName="query")]
              public SisPolicyInfo Query {    // type: SisPolicyInfo
                  get { return QueryField; }
                  set { QueryField = value; }
              }
              private SisPolicyInfo QueryField;
              /// <summary>
              /// Tag is sent unchanged; any use of a previous reply's NextTag here is up to the
              /// calling code.
              /// </summary>
              [XmlElement(ElementName="tag")]
              public string Tag {
                  get { return TagField; }
                  set { TagField = value; }
              }
              private string TagField;
}
}
