/*
 * Request that creates a symbolic link at Path pointing to Symlink; the reply is the empty
 * FileCreateSymlinkResult.
 */
namespace GaldaLor.Filer.File
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("file-create-symlink")]
    public class FileCreateSymlink : NaApi<FileCreateSymlinkResult>
    {
        #region Fields

        #region Path

        /// <summary>
        /// Where the link itself is made; its summary asks for an absolute path, which nothing here
        /// enforces.
        /// </summary>
        private string PathField;

        /// <summary>
        /// <para>An absolute path to the symlink
        /// </para>
        /// </summary>
        [XmlElement("path")]
        public string Path
        {
            get
            {
                return this.PathField;
            }
            set
            {
                this.PathField = value;
            }
        }

        #endregion

        #region Symlink

        /// <summary>
        /// The target the link points at, also absolute per its summary; swapping Path and Symlink
        /// would place the link at the target's location instead.
        /// </summary>
        private string SymlinkField;

        /// <summary>
        /// <para>An absolute path to the final node of the chain</para>
        /// </summary>
        [XmlElement("symlink")]
        public string Symlink
        {
            get
            {
                return this.SymlinkField;
            }
            set
            {
                this.SymlinkField = value;
            }
        }

        #endregion

        #endregion

        #region API methods


        #endregion
    }
}
