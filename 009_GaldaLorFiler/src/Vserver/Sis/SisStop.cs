/*
 * Request model for sis-stop, serialized under the sis-stop root with two optional children,
 * all-operations and path; its reply type SisStopResult adds no members of its own.
 */
namespace GaldaLor.Filer.Vserver.Sis
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
    
    
    /// <summary>
    ///[ZAPI] sis-stop API
    /// </summary>
    [XmlRoot("sis-stop")]
    public partial class SisStop : NaApi<SisStopResult>
    {
        private Nullable<bool> AllOperationsField;
        /// <summary>
        /// Gates all-operations on output and stays false until the setter runs, so a new request
        /// omits the element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllOperationsSpecified;
        private string PathField;

        /// <summary>
        ///Attribute: all-operations
        /// </summary>
        [XmlElement("all-operations")]
        public Nullable<bool> AllOperations
        {
            get { return this.AllOperationsField; }
            set
            {
                this.AllOperationsField = value;
                // The flag is raised even when the assigned value is null.
                this.AllOperationsSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: path
        /// </summary>
        [XmlElement("path")]
        public string Path
        {
            get { return this.PathField; }
            set { this.PathField = value; }
        }


	}


}
