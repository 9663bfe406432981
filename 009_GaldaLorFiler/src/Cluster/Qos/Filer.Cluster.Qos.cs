namespace GaldaLor.Filer.Cluster.Qos
{
   using global::System.Xml;
   using global::System.Xml.Serialization;
   using GaldaLor;

   /// <summary>
   /// <para>
   /// Returns a list of the workload attributes. A workload is a management object that represents
   /// the amount of system resources consumed by I/O operations issued to FlexVol volumes.
   /// </para>
   /// </summary>
   [XmlRoot("qos-workload-get")]
   public partial class QosWorkloadGet: NaApi<QosWorkloadGetResult>
   {
       private QosWorkloadInfo DesiredAttributesField;
       private string WorkloadNameField;
       /// <summary>
       /// <para>
       /// Specifies the attributes that should be returned as output of this API. Each attribute
       /// specified here, is returned in the output table.
       /// </para>
       /// </summary>
       [XmlElement("desired-attributes")]
       public QosWorkloadInfo DesiredAttributes
       {
           // Only the QosWorkloadInfo fields set here are returned.
           get { return this.DesiredAttributesField; }
           set{ this.DesiredAttributesField = value;}
       }
       /// <summary>
       /// <para>
       /// The name of the workload for which attributes are retrieved.
       /// </para>
       /// </summary>
       [XmlElement("workload-name")]
       public string WorkloadName
       {
           // Names the single workload to fetch. The result holds one record, not a list.
           get { return this.WorkloadNameField; }
           set{ this.WorkloadNameField = value;}
       }
   }

   [XmlRoot("results")]
   public partial class QosWorkloadGetResult : ApiResult
   {
       private QosWorkloadInfo AttributesField;
       /// <summary>
       /// <para>
       /// The workload-list-info attributes of the workload.
       /// </para>
       /// </summary>
       [XmlElement("attributes")]
       public QosWorkloadInfo Attributes
       {
           // A single record, since this is a get by name, not an iterating call.
           get { return this.AttributesField; }
           set{ this.AttributesField = value;}
       }
   }

   /// <summary>
   /// <para>
   /// Modifies a read-ahead system resource control to use new settings. All settings, except
   /// for read-ahead flag, are optional and if not specified, the existing values are not modified.
   /// A read-ahead resource control must be enabled. You must use a tag to allow the API
   /// to continue after reaching the maximum number of records it will process in one API call.
   /// Do not specify a filter unless you mean to match all objects with the filter.
   /// </para>
   /// </summary>
   [XmlRoot("qos-settings-read-ahead-modify-iter")]
   public partial class QosSettingsReadAheadModifyIter: NaApi<QosSettingsReadAheadModifyIterResult>
   {
       private QosSettingsReadAheadInfo AttributesField;
       private bool? ContinueOnFailureField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
       private long? MaxFailureCountField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
       private long? MaxRecordsField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
       private QosSettingsReadAheadInfo QueryField;
       private bool? ReturnFailureListField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
       private bool? ReturnSuccessListField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
       private string TagField;
       /// <summary>
       /// <para>
       /// For each qos-settings-read-ahead-modify-iter call, specifies the values to assign
       /// to the matched objects. This input element is required to modify objects.
       /// </para>
       /// <para>
       /// Attributes required.
       /// </para>
       /// </summary>
       [XmlElement("attributes")]
       public QosSettingsReadAheadInfo Attributes
       {
           // Required. Only the fields set here are changed. The read-ahead flag must be given,
           // while other unset settings keep their current values.
           get { return this.AttributesField; }
           set{ this.AttributesField = value;}
       }
       /// <summary>
       /// <para>
       /// It enables continuing to process subsequent objects when encountering an error while
       /// processing one object.
       /// </para>
       /// <para>
       /// If this parameter is set, then the API will attempt to process
       /// the subsequent objects even if the processing attempt generated an error with one of the
       /// objects.
       /// </para>
       /// <para>
       /// If this parameter is not set, the API will return immediately when encountering the first
       /// error. Any operations already performed prior to encountering the error will be committed
       /// to the database.
       /// </para>
       /// <para>
       /// Each error is reported in the 'failure-list' output structure.
       /// </para>
       /// </summary>
       [XmlElement("continue-on-failure")]
       public bool? ContinueOnFailure
       {
           // If unset, the call stops at the first error. Changes already made before that error
           // stay committed, with no rollback. If true, later objects are still tried.
           get { return this.ContinueOnFailureField; }
           set{ this.ContinueOnFailureField = value; ContinueOnFailureSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// Sets the maximum number of failures before this routine terminates regardless of the
       /// 'continue-on-failure' element.
       /// </para>
       /// <para>
       /// There is no maximum value for this element, but practically it should not exceed
       /// the number of records returned per API call.
       /// </para>
       /// </summary>
       [XmlElement("max-failure-count")]
       public long? MaxFailureCount
       {
           // Stops processing after this many failures, even when ContinueOnFailure is true. There
           // is no hard maximum, but it is best kept at or below MaxRecords.
           get { return this.MaxFailureCountField; }
           set{ this.MaxFailureCountField = value; MaxFailureCountSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// Maximum number of records to retrieve per-API call. If this input is not specified in the
       /// request, the behavior is equivalent to providing an input of 20. Note that if there are no
       /// records to return, an empty success output element is returned.
       /// </para>
       /// </summary>
       [XmlElement("max-records")]
       public long? MaxRecords
       {
           // Defaults to 20 when unset. For example, 45 matching objects take three calls, each
           // resumed through Tag.
           get { return this.MaxRecordsField; }
           set{ this.MaxRecordsField = value; MaxRecordsSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// The query specifies the selection criteria that match the objects that should receive
       /// modified values.
       /// </para>
       /// </summary>
       [XmlElement("query")]
       public QosSettingsReadAheadInfo Query
       {
           // Selects the objects to modify. Without a filter, everything matches, so every
           // read-ahead setting would be changed.
           get { return this.QueryField; }
           set{ this.QueryField = value;}
       }
       /// <summary>
       /// <para>
       /// If 'true', this tells the API that it is to return the list of objects that could not be
       /// modified to the caller. Returning this list is optional and its default value is 'false'.
       /// </para>
       /// </summary>
       [XmlElement("return-failure-list")]
       public bool? ReturnFailureList
       {
           // If this is false or unset, FailureList comes back unfilled.
           get { return this.ReturnFailureListField; }
           set{ this.ReturnFailureListField = value; ReturnFailureListSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// If 'true', this tells the API that it is to return the list of objects that were
       /// successfully modified to the caller. Returning this list is optional and its default value
       /// is 'false'.
       /// </para>
       /// </summary>
       [XmlElement("return-success-list")]
       public bool? ReturnSuccessList
       {
           // If this is false or unset, SuccessList comes back unfilled.
           get { return this.ReturnSuccessListField; }
           set{ this.ReturnSuccessListField = value; ReturnSuccessListSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// The tag element is used to control the beginning of an API operation.
       /// </para>
       /// </summary>
       [XmlElement("tag")]
       public string Tag
       {
           // A tag is needed to carry on past the records one call can process. Pass the previous
           // NextTag here.
           get { return this.TagField; }
           set{ this.TagField = value;}
       }
   }

   [XmlRoot("results")]
   public partial class QosSettingsReadAheadModifyIterResult : ApiResult
   {
       private QosSettingsReadAheadModifyIterInfo[] FailureListField;
       private string NextTagField;
       private long? NumFailedField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
       private long? NumSucceededField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
       private QosSettingsReadAheadModifyIterInfo[] SuccessListField;
       /// <summary>
       /// <para>
       /// If the 'return-failure-list' element is set to true, the system returns list of objects
       /// that the API failed to modify in this element.
       /// </para>
       /// </summary>
       [XmlArrayItem("qos-settings-read-ahead-modify-iter-info")]
       [XmlArray("failure-list")]
       public QosSettingsReadAheadModifyIterInfo[] FailureList
       {
           // Filled only when ReturnFailureList was true. Items come as
           // qos-settings-read-ahead-modify-iter-info.
           get { return this.FailureListField; }
           set{ this.FailureListField = value;}
       }
       /// <summary>
       /// <para>
       /// The next-tag element indicates where in the list the API stopped returning
       /// it's current results set; the next time the same API is invoked, the list can
       /// continue from where it stopped.
       /// </para>
       /// </summary>
       [XmlElement("next-tag")]
       public string NextTag
       {
           // A value means unprocessed objects remain. Send it back in Tag to continue modifying.
           get { return this.NextTagField; }
           set{ this.NextTagField = value;}
       }
       /// <summary>
       /// <para>
       /// The count of the number of instances that failed to modify in this API iteration.
       /// </para>
       /// </summary>
       [XmlElement("num-failed")]
       public long? NumFailed
       {
           // Counts failures in this call only. It can stay below the true total if
           // MaxFailureCount stopped processing early.
           get { return this.NumFailedField; }
           set{ this.NumFailedField = value; NumFailedSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// The count of the number of instances that were modified successfully.
       /// </para>
       /// </summary>
       [XmlElement("num-succeeded")]
       public long? NumSucceeded
       {
           // Counts only the objects modified in this call, not across all calls.
           get { return this.NumSucceededField; }
           set{ this.NumSucceededField = value; NumSucceededSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// If the 'return-success-list' element is set to true, the system returns the list of objects
       /// that were successfully modified in this element.
       /// </para>
       /// </summary>
       [XmlArrayItem("qos-settings-read-ahead-modify-iter-info")]
       [XmlArray("success-list")]
       public QosSettingsReadAheadModifyIterInfo[] SuccessList
       {
           // Filled only when ReturnSuccessList was true.
           get { return this.SuccessListField; }
           set{ this.SuccessListField = value;}
       }
   }
}
