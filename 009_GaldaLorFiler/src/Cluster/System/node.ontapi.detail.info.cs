/*
 * Carries one node's API version details, mapping the major-version, minor-version, node-name and
 * node-uuid elements to properties over private backing fields. Version numbers are nullable ints,
 * so an absent element leaves null rather than 0. None of the four members has a Specified flag.
 */
using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.System
{
    [XmlRoot("node-ontapi-detail-info")]
    public partial class NodeOntapiDetailInfo : NaSerializable
    {
        /// <summary>
        /// Held as int, so a version element with fractional or non-numeric text would fail to
        /// parse.
        /// </summary>
        private int? MajorVersionField;
        private int? MinorVersionField;
        private string NodeNameField;
        private string NodeUuidField;

        /// <summary>
        /// <para>Major Version</para>
        /// </summary>

        [XmlElement("major-version")]
        public int? MajorVersion {
            get { return MajorVersionField; }
            set { MajorVersionField = value; }
        }
        
        /// <summary>
        /// <para>Minor Version</para>
        /// </summary>

        [XmlElement("minor-version")]
        public int? MinorVersion {
            get { return MinorVersionField; }
            set { MinorVersionField = value; }
        }
        
        /// <summary>
        /// <para>Name of the node</para>
        /// </summary>

        [XmlElement("node-name")]
        public string NodeName {
            get { return NodeNameField; }
            set { NodeNameField = value; }
        }
        
        /// <summary>
        /// <para>UUID of the node</para>
        /// </summary>

        [XmlElement("node-uuid")]
        public string NodeUuid {
            get { return NodeUuidField; }
            set { NodeUuidField = value; }
        }
        
    }
}
