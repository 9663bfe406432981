namespace GaldaLor.Filer.Qtree
{
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using global::System.Net.Security;

    /// <summary>
    ///List the qtrees on a Vserver or volume. This API can be used to fully or partially iterate over the qtrees owned by an admin Vserver or a data Vserver. A fully iterated view is returned in the form of a list of qtree attributes. The records returned optionally include a summary of the records. This summary's contents depend on the information queried, and this API populates the summary for achieving optimizations in the underlying implementation.
    ///Using this API you can request a list of the qtree attributes owned by a Vserver. Requests may fetch a fully or partially iterated view of the qtrees, and this iteration may be either bounded by count or not. Bounded iteration returns a fixed number of entries, and when a zero or negative count is specified, it is interpreted as an unbounded request and the qtrees is streamed back to the caller.
    ///The number of entries that can be requested is optionally bounded using the maximum parameter, and as such, a maximum of zero or a negative value is taken to mean an unbounded request and the entire qtrees is streamed back in the API response.
    ///The qtree entries returned are sorted by qtree name.
    ///To complete a fully iterated request, the loop must be terminated at the caller either upon receipt of the following two conditions in the response of the API: records is 0 and the next-tag is empty.
    ///If the maximum requested number of qtrees is 0 or negative, the API fetches a streamed iteration of the entire set, and that indicates that the end of iteration has been reached if next-tag is empty.
    /// <field name="Maximum">
    ///<para>
    ///The maximum number of qtrees to return. If this field
    ///is not specified, a value of 0xFFFFFFFF is assumed.
    ///</para>
    ///</field>
    /// <field name="MaximumSpecified">
    ///<para>
    ///The maximum number of qtrees to return. If this field
    ///is not specified, a value of 0xFFFFFFFF is assumed.
    ///</para>
    ///<para>Qualifiers: optional, non-negative</para>
    ///<para>Added in GaldaLor Data ONTAP 8.2</para>
    ///</field>
    /// <field name="TagField">
    ///<para>
    ///Tag value from a previous iteration of this API. If not
    ///specified, the next call begins at the first matching
    ///record.
    ///</para>
    ///</field>
    ///<remarks>
    ///Using this API you can request a list of the qtree attributes owned by a Vserver. Requests may fetch a fully or partially iterated view of the qtrees, and this iteration may be either bounded by count or not. Bounded iteration returns a fixed number of entries, and when a zero or negative count is specified, it is interpreted as an unbounded request and the qtrees is streamed back to the caller.
    ///The number of entries that can be requested is optionally bounded using the maximum parameter, and as such, a maximum of zero or a negative value is taken to mean an unbounded request and the entire qtrees is streamed back in the API response.
    ///The qtree entries returned are sorted by qtree name.
    ///To complete a fully iterated request, the loop must be terminated at the caller either upon receipt of the following two conditions in the response of the API: records is 0 and the next-tag is empty.
    ///If the maximum requested number of qtrees is 0 or negative, the API fetches a streamed iteration of the entire set, and that indicates that the end of iteration has been reached if next-tag is empty.
    ///</remarks>
    [XmlRoot("qtree-list-iter-next")]
    public partial class QtreeListIterNext : NaApi<QtreeListIterNextResult> {
        private Nullable<long> MaximumField;
        private string TagField;
    
        ///<summary>
        ///<para>
        ///The maximum number of qtrees to return. If this field
        ///is not specified, a value of 0xFFFFFFFF is assumed.
        ///</para>
        ///</summary>
        [XmlElement("maximum")]
        public Nullable<long> Maximum {
        // Null leaves the maximum element out of the request, so the documented default of
        // 0xFFFFFFFF applies; that is 4294967295 entries, which a long holds without overflow.
        get {
            return this.MaximumField;
        }
        // Zero or a negative value asks for an unbounded, streamed listing, not an empty one. Use
        // a positive number to get bounded pages.
        set {
            this.MaximumField = value;
        }
        }
    
        ///<summary>
        ///<para>
        ///Tag value from a previous iteration of this API. If not
        ///specified, the next call begins at the first matching
        ///record.
        ///</para>
        ///</summary>
        [XmlElement("tag")]
        public string Tag {
        // Copy in the tag from the previous reply before each further call.
        get {
            return this.TagField;
        }
        // Leaving the tag null starts again at the first matching record, so a loop that never
        // updates it keeps fetching the same first page.
        set {
            this.TagField = value;
        }
        }
    }

    /// <summary>
    ///The error code that was returned.
    /// <field name="Code">
    ///<para>
    ///The error code that was returned.
    ///</para>
    ///</field>
    /// <field name="Qtrees">
    ///<para>
    ///<para>List of Attributes for a qtrees being returned by the iterator.</para>
    ///</para>
    ///</field>
    /// <field name="Records">
    ///<para>
    ///Number of objects that have been returned in the records list
    ///</para>
    ///</field>
    /// <field name="ReasonField">
    ///<para>
    ///Not valid for suppressed responses.
    ///The reason for the API failure, if known.
    ///</para>
    ///</field>
    /// <field name="StatusField">
    ///<para>
    ///Not valid for suppressed responses.
    ///Whether the API failed or succeeded.
    ///</para>
    ///</field>
    [XmlRoot("results")]
    public partial class QtreeListIterNextResult : ApiResult {
        private QtreeInfo[] QtreesField;
        private Nullable<long> RecordsField;
    
        ///<summary>
        ///<para>List of Attributes for a qtrees being returned by the iterator.</para>
        ///</summary>
        [XmlArrayItem("qtree-info")]
        [XmlArray("qtrees")]
        public QtreeInfo[] Qtrees {
        // Null when the reply has no qtrees element, and a zero-length array when the wrapper is
        // empty. Check for null before reading Length.
        get {
            return this.QtreesField;
        }
        set {
            this.QtreesField = value;
        }
        }
    
        ///<summary>
        ///<para>
        ///Number of objects that have been returned in the records list
        ///</para>
        ///</summary>
        [XmlElement("records")]
        public Nullable<long> Records {
        // Counts only the entries in this reply, e.g. 3 for a page of three qtrees, not a running
        // total. Null means the element was absent, which is not the same as a reply of 0.
        get {
            return this.RecordsField;
        }
        set {
            this.RecordsField = value;
        }
        }
    }
}
