namespace GaldaLor.Filer.Cg
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("cg-commit")]
    public class CgCommit : NaApi<CgCommitResult>
    {
        #region Fields

        #region CgId

        /// <summary>
        /// Must be the handle that cg-start returned for the same transaction. Committing finishes
        /// the phase that cg-start opened.
        /// </summary>
        private long? CgIdField;

        /// <summary>
        /// <para>Handle that identifies the pre-commit phase of a CG
        /// transaction identified by a call to
        /// cg-start.</para>
        /// </summary>
        [XmlElement("cg-id")]
        public long? CgId
        {
            get
            {
                return this.CgIdField;
            }
            set
            {
                this.CgIdField = value;
            }
        }

        #endregion

        #endregion

        #region API methods


        #endregion
    }
}
