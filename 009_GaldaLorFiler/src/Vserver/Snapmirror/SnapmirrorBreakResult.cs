/*
 * Reply model for snapmirror-break, deserialized from a results root into an ApiResult subclass
 * that holds one optional string, result-operation-id.
 */
namespace GaldaLor.Filer.Vserver.Snapmirror
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;

    /// <summary>
    /// Results object of snapmirror-break API
    /// </summary>
	[XmlRoot("results")]
	public partial class SnapmirrorBreakResult : ApiResult
	{
        /// <summary>
        /// Stays null when the reply carries no result-operation-id element.
        /// </summary>
        private string ResultOperationIdField;

        /// <summary>
        ///Attribute: result-operation-id
        /// </summary>
        [XmlElement("result-operation-id")]
        public string ResultOperationId
        {
            get { return this.ResultOperationIdField; }
            set { this.ResultOperationIdField = value; }
        }


	}
}
