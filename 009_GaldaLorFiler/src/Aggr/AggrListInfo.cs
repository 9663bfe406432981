namespace GaldaLor.Filer.Aggr
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("aggr-list-info")]
    public partial class AggrListInfo : NaApi<AggrListInfoResult>
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;
        #region Fields

        #region Aggregate

        /// <summary>
        /// A null value leaves out the aggregate element, and according to its description every
        /// existing aggregate is then listed.
        /// </summary>
        private string AggregateField;

        /// <summary>
        /// <para>The aggregate you want to see the information about.
        /// If not specified will print all the existing
        /// aggregates.</para>
        /// </summary>
        [XmlElement("aggregate")]
        public string Aggregate
        {
            get
            {
                return this.AggregateField;
            }
            set
            {
                this.AggregateField = value;
            }
        }

        #endregion

        #region FilterAttrs

        /// <summary>
        /// FilterAttrs narrows which attributes come back for each aggregate.
        /// </summary>
        private FilterAttrsInfo FilterAttrsField;

        /// <summary>
        /// <para>Can limit the information returned to just the
        /// specified attributes</para>
        /// </summary>
        [XmlElement("filter-attrs")]
        public FilterAttrsInfo FilterAttrs
        {
            get
            {
                return this.FilterAttrsField;
            }
            set
            {
                this.FilterAttrsField = value;
            }
        }

        #endregion

        #region Verbose

        private bool? VerboseField;

        /// <summary>
        /// <para>If set to false will not print some fields</para>
        /// </summary>
        [XmlElement("verbose")]
        public bool? Verbose
        {
            get
            {
                return this.VerboseField;
            }
            set
            {
                this.VerboseField = value;
                // Verbose is sent only after assignment. Setting it false drops some fields from
                // each entry in the reply.
                this.VerboseSpecified = true;
            }
        }

        #endregion

        #endregion

        #region API methods


        #endregion
    }
}
