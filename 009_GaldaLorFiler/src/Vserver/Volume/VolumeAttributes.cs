/*
 * Aggregate volume-attributes element that groups twenty-three optional sub-objects. Each
 * sub-object is a separate attribute class, written as its own child element such as
 * volume-space-attributes or volume-state-attributes. Every property is a plain get/set over a
 * private field, with no Specified flags and no checks. A group is therefore written only when it
 * is non-null, and it stays null when a reply leaves it out. The class derives from NaSerializable
 * rather than NaApi, so it names no reply type of its own.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Volume;

namespace GaldaLor.Filer.Vserver.Volume
{
	/// <remarks/>
	[XmlRoot("volume-attributes")]
	public partial class VolumeAttributes : NaSerializable
	{
		/// <summary>
		/// Fields and properties follow the alphabetical order of their element names, from
		/// antivirus through vm-align.
		/// </summary>
		private VolumeAntivirusAttributes VolumeAntivirusAttributesField;
		private VolumeAutobalanceAttributes VolumeAutobalanceAttributesField;
		private VolumeAutosizeAttributes VolumeAutosizeAttributesField;
		private VolumeCloneAttributes VolumeCloneAttributesField;
		private VolumeDirectoryAttributes VolumeDirectoryAttributesField;
		private VolumeExportAttributes VolumeExportAttributesField;
		private VolumeFlexcacheAttributes VolumeFlexcacheAttributesField;
		private VolumeHybridCacheAttributes VolumeHybridCacheAttributesField;
		private VolumeIdAttributes VolumeIdAttributesField;
		/// <summary>
		/// Each group is null independently of the others. For example, a reply holding only
		/// volume-id-attributes and volume-space-attributes gives non-null VolumeIdAttributes and
		/// VolumeSpaceAttributes, and the other twenty-one groups stay null.
		/// </summary>
		private VolumeInfinitevolAttributes VolumeInfinitevolAttributesField;
		private VolumeInodeAttributes VolumeInodeAttributesField;
		private VolumeLanguageAttributes VolumeLanguageAttributesField;
		private VolumeMirrorAttributes VolumeMirrorAttributesField;
		private VolumePerformanceAttributes VolumePerformanceAttributesField;
		private VolumeQosAttributes VolumeQosAttributesField;
		private VolumeSecurityAttributes VolumeSecurityAttributesField;
		private VolumeSisAttributes VolumeSisAttributesField;
		/// <summary>
		/// VolumeSnapshotAttributes and VolumeSnapshotAutodeleteAttributes are distinct types
		/// mapped to distinct elements, so setting one leaves the other unchanged.
		/// </summary>
		private VolumeSnapshotAttributes VolumeSnapshotAttributesField;
		private VolumeSnapshotAutodeleteAttributes VolumeSnapshotAutodeleteAttributesField;
		private VolumeSpaceAttributes VolumeSpaceAttributesField;
		private VolumeStateAttributes VolumeStateAttributesField;
		private VolumeTransitionAttributes VolumeTransitionAttributesField;
		/// <summary>
		/// A new group needs its own field and a property tagged with its kebab-case element name.
		/// Without XmlElement, the serializer would use the property name itself as the element
		/// name.
		/// </summary>
		private VolumeVmAlignAttributes VolumeVmAlignAttributesField;
		/// <remarks/>
		[XmlElement("volume-antivirus-attributes")]
		public VolumeAntivirusAttributes VolumeAntivirusAttributes
		{
			// The element name comes from the XmlElement attribute, not the property name, so
			// renaming a property leaves the XML unchanged.
			get
			{
				// Returns the stored reference itself, so changes made through it alter what this
				// object serializes later.
				return this.VolumeAntivirusAttributesField;
			}
			set
			{
			    // Stores the reference without copying or validating it. Assigning null removes
			    // volume-antivirus-attributes from the output.
			    this.VolumeAntivirusAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-autobalance-attributes")]
		public VolumeAutobalanceAttributes VolumeAutobalanceAttributes
		{
			get
			{
				return this.VolumeAutobalanceAttributesField;
			}
			set
			{
			    this.VolumeAutobalanceAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-autosize-attributes")]
		public VolumeAutosizeAttributes VolumeAutosizeAttributes
		{
			get
			{
				return this.VolumeAutosizeAttributesField;
			}
			set
			{
			    this.VolumeAutosizeAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-clone-attributes")]
		public VolumeCloneAttributes VolumeCloneAttributes
		{
			get
			{
				return this.VolumeCloneAttributesField;
			}
			set
			{
			    this.VolumeCloneAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-directory-attributes")]
		public VolumeDirectoryAttributes VolumeDirectoryAttributes
		{
			get
			{
				return this.VolumeDirectoryAttributesField;
			}
			set
			{
			    this.VolumeDirectoryAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-export-attributes")]
		public VolumeExportAttributes VolumeExportAttributes
		{
			get
			{
				return this.VolumeExportAttributesField;
			}
			set
			{
			    this.VolumeExportAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-flexcache-attributes")]
		public VolumeFlexcacheAttributes VolumeFlexcacheAttributes
		{
			get
			{
				return this.VolumeFlexcacheAttributesField;
			}
			set
			{
			    this.VolumeFlexcacheAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-hybrid-cache-attributes")]
		public VolumeHybridCacheAttributes VolumeHybridCacheAttributes
		{
			get
			{
				return this.VolumeHybridCacheAttributesField;
			}
			set
			{
			    this.VolumeHybridCacheAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-id-attributes")]
		public VolumeIdAttributes VolumeIdAttributes
		{
			get
			{
				return this.VolumeIdAttributesField;
			}
			set
			{
			    this.VolumeIdAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-infinitevol-attributes")]
		public VolumeInfinitevolAttributes VolumeInfinitevolAttributes
		{
			get
			{
				return this.VolumeInfinitevolAttributesField;
			}
			set
			{
			    this.VolumeInfinitevolAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-inode-attributes")]
		public VolumeInodeAttributes VolumeInodeAttributes
		{
			get
			{
				return this.VolumeInodeAttributesField;
			}
			set
			{
			    this.VolumeInodeAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-language-attributes")]
		public VolumeLanguageAttributes VolumeLanguageAttributes
		{
			get
			{
				return this.VolumeLanguageAttributesField;
			}
			set
			{
			    this.VolumeLanguageAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-mirror-attributes")]
		public VolumeMirrorAttributes VolumeMirrorAttributes
		{
			get
			{
				return this.VolumeMirrorAttributesField;
			}
			set
			{
			    this.VolumeMirrorAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-performance-attributes")]
		public VolumePerformanceAttributes VolumePerformanceAttributes
		{
			get
			{
				return this.VolumePerformanceAttributesField;
			}
			set
			{
			    this.VolumePerformanceAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-qos-attributes")]
		public VolumeQosAttributes VolumeQosAttributes
		{
			get
			{
				return this.VolumeQosAttributesField;
			}
			set
			{
			    this.VolumeQosAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-security-attributes")]
		public VolumeSecurityAttributes VolumeSecurityAttributes
		{
			get
			{
				return this.VolumeSecurityAttributesField;
			}
			set
			{
			    this.VolumeSecurityAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-sis-attributes")]
		public VolumeSisAttributes VolumeSisAttributes
		{
			get
			{
				return this.VolumeSisAttributesField;
			}
			set
			{
			    this.VolumeSisAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-snapshot-attributes")]
		public VolumeSnapshotAttributes VolumeSnapshotAttributes
		{
			get
			{
				return this.VolumeSnapshotAttributesField;
			}
			set
			{
			    this.VolumeSnapshotAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-snapshot-autodelete-attributes")]
		public VolumeSnapshotAutodeleteAttributes VolumeSnapshotAutodeleteAttributes
		{
			get
			{
				return this.VolumeSnapshotAutodeleteAttributesField;
			}
			set
			{
			    this.VolumeSnapshotAutodeleteAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-space-attributes")]
		public VolumeSpaceAttributes VolumeSpaceAttributes
		{
			get
			{
				return this.VolumeSpaceAttributesField;
			}
			set
			{
			    this.VolumeSpaceAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-state-attributes")]
		public VolumeStateAttributes VolumeStateAttributes
		{
			get
			{
				return this.VolumeStateAttributesField;
			}
			set
			{
			    this.VolumeStateAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-transition-attributes")]
		public VolumeTransitionAttributes VolumeTransitionAttributes
		{
			get
			{
				return this.VolumeTransitionAttributesField;
			}
			set
			{
			    this.VolumeTransitionAttributesField = value;
			}
		}

		/// <remarks/>
		[XmlElement("volume-vm-align-attributes")]
		public VolumeVmAlignAttributes VolumeVmAlignAttributes
		{
			get
			{
				return this.VolumeVmAlignAttributesField;
			}
			set
			{
			    // Follows the same storage rule as every setter in this class: the last assigned
			    // value wins, and null clears the group.
			    this.VolumeVmAlignAttributesField = value;
			}
		}
	}
}
