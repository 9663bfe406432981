/*
 * Holds a version number as three separate nullable longs, filled from the "generation", "major"
 * and "minor" children of a "system-version-tuple" element. The parts are independent, and nothing
 * here combines them into a string or compares two tuples.
 */
using System;

namespace GaldaLor.Filer.Cluster.System
{
    /// <summary>
    ///<para></para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("system-version-tuple")]
    public partial class SystemVersionTuple : NaSerializable
    {
        /// <summary>
        /// Each part may be null on its own, so code that orders versions must decide how a missing
        /// part compares before using the value.
        /// </summary>
        private global::System.Nullable<long> GenerationField;
        private global::System.Nullable<long> MajorField;
        private global::System.Nullable<long> MinorField;
        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("generation")]
        public global::System.Nullable<long> Generation
        {
            get
            {
                return this.GenerationField;
            }
            set
            {
                this.GenerationField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("major")]
        public global::System.Nullable<long> Major
        {
            get
            {
                return this.MajorField;
            }
            set
            {
                this.MajorField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("minor")]
        public global::System.Nullable<long> Minor
        {
            get
            {
                // Returns null rather than 0 when the minor element was absent.
                return this.MinorField;
            }
            set
            {
                this.MinorField = value;
            }
        }
    }
}
