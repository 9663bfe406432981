/*
 * Holds the parsed results element of a snapmirror-resync reply, filled by XmlSerializer through
 * these properties. The job id and error code are nullable values whose Specified flags become
 * true when their setters run during deserialization. A caller can therefore tell a missing
 * element, with a null value and a false flag, from one that was present.
 */
namespace GaldaLor.Filer.Cluster.Snapmirror {
    using global::System.Xml.Serialization;


    [XmlRoot("results")]
    public partial class SnapmirrorResyncResult : GaldaLor.ApiResult {
      private long? ResultErrorCodeField;
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
      private string ResultErrorMessageField;
      /// <summary>
      /// The job id is read as a decimal rather than an integer type, so values beyond the long
      /// range still fit.
      /// </summary>
      private decimal? ResultJobidField;
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
      private string ResultOperationIdField;
      /// <summary>
      /// Status is kept as raw text; no mapping to fixed values is done here.
      /// </summary>
      private string ResultStatusField;
      [XmlElement("result-error-code")]
      public long? ResultErrorCode {
          get{return  this.ResultErrorCodeField; }
          set{this.ResultErrorCodeField = value;  ResultErrorCodeSpecified = true;}
      }
      [XmlElement("result-error-message")]
      public string ResultErrorMessage {
          get{return  this.ResultErrorMessageField; }
          set{this.ResultErrorMessageField = value;  }
      }
      [XmlElement("result-jobid")]
      public decimal? ResultJobid {
          get{return  this.ResultJobidField; }
          set{this.ResultJobidField = value;  ResultJobidSpecified = true;}
      }
      [XmlElement("result-operation-id")]
      public string ResultOperationId {
          get{return  this.ResultOperationIdField; }
          set{this.ResultOperationIdField = value;  }
      }
      [XmlElement("result-status")]
      public string ResultStatus {
          get{return  this.ResultStatusField; }
          set{this.ResultStatusField = value;  }
      }
    }
}
