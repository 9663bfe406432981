/*
 * Groups the attribute blocks of one volume under a volume-attributes element, one child object
 * per area such as autosize, space, snapshot or QoS. Every property is a reference type without a
 * Specified flag. XmlSerializer therefore writes a child only when it is non-null, and leaves it
 * null when the element is missing from a reply. The setters store the reference they are given,
 * so two VolumeAttributes sharing one child object see each other's changes. Three blocks come
 * from the Vserver.Volume namespace; the rest resolve through this namespace or its enclosing
 * ones.
 */
namespace GaldaLor.Filer.Cluster.Volume {
    using global::System.Xml.Serialization;


    [XmlRoot("volume-attributes")]
    public partial class VolumeAttributes : NaSerializable {
      /// <summary>
      /// Each backing field is null until assigned or filled from a reply, and a null one is left
      /// out of the XML.
      /// </summary>
      private VolumeAntivirusAttributes VolumeAntivirusAttributesField;
      private VolumeAutobalanceAttributes VolumeAutobalanceAttributesField;
      private VolumeAutosizeAttributes VolumeAutosizeAttributesField;
      /// <summary>
      /// global:: starts the lookup at the root namespace, so no nested namespace named GaldaLor
      /// can capture the name; this field is explicitly the Vserver.Volume type.
      /// </summary>
      private global::GaldaLor.Filer.Vserver.Volume.VolumeCloneAttributes VolumeCloneAttributesField;
      private VolumeDirectoryAttributes VolumeDirectoryAttributesField;
      private VolumeExportAttributes VolumeExportAttributesField;
      /// <summary>
      /// Also fully qualified to Vserver.Volume. Changing this field's type means changing the
      /// matching property type as well, since the getter returns the field directly.
      /// </summary>
      private global::GaldaLor.Filer.Vserver.Volume.VolumeFlexcacheAttributes VolumeFlexcacheAttributesField;
      private VolumeHybridCacheAttributes VolumeHybridCacheAttributesField;
      private VolumeIdAttributes VolumeIdAttributesField;
      private VolumeInfinitevolAttributes VolumeInfinitevolAttributesField;
      private VolumeInodeAttributes VolumeInodeAttributesField;
      private VolumeLanguageAttributes VolumeLanguageAttributesField;
      private VolumeMirrorAttributes VolumeMirrorAttributesField;
      private VolumePerformanceAttributes VolumePerformanceAttributesField;
      private VolumeQosAttributes VolumeQosAttributesField;
      private VolumeSecurityAttributes VolumeSecurityAttributesField;
      private VolumeSisAttributes VolumeSisAttributesField;
      private VolumeSnapshotAttributes VolumeSnapshotAttributesField;
      private VolumeSnapshotAutodeleteAttributes VolumeSnapshotAutodeleteAttributesField;
      private VolumeSpaceAttributes VolumeSpaceAttributesField;
      /// <summary>
      /// Dropping the qualification would make the compiler look up VolumeStateAttributes through
      /// this namespace and its parents instead of Vserver.Volume.
      /// </summary>
      private global::GaldaLor.Filer.Vserver.Volume.VolumeStateAttributes VolumeStateAttributesField;
      private VolumeTransitionAttributes VolumeTransitionAttributesField;
      private VolumeVmAlignAttributes VolumeVmAlignAttributesField;

      /// <summary>
      /// XmlElement fixes the element name; without it, XmlSerializer would name the element after
      /// the property, VolumeAntivirusAttributes.
      /// </summary>
      [XmlElement("volume-antivirus-attributes")]
      public VolumeAntivirusAttributes VolumeAntivirusAttributes {
          // The getter returns the stored object itself, so changes made through it alter this
          // volume's attributes in place.
          get{return  this.VolumeAntivirusAttributesField; }
          set{this.VolumeAntivirusAttributesField = value; }
      }
      [XmlElement("volume-autobalance-attributes")]
      public VolumeAutobalanceAttributes VolumeAutobalanceAttributes {
          get{return  this.VolumeAutobalanceAttributesField; }
          set{this.VolumeAutobalanceAttributesField = value; }
      }
      [XmlElement("volume-autosize-attributes")]
      public VolumeAutosizeAttributes VolumeAutosizeAttributes {
          get{return  this.VolumeAutosizeAttributesField; }
          set{this.VolumeAutosizeAttributesField = value; }
      }
      /// <summary>
      /// The element name stays volume-clone-attributes whichever namespace the type comes from,
      /// because only the XmlElement name decides what is written.
      /// </summary>
      [XmlElement("volume-clone-attributes")]
      public global::GaldaLor.Filer.Vserver.Volume.VolumeCloneAttributes VolumeCloneAttributes {
          get{return  this.VolumeCloneAttributesField; }
          set{this.VolumeCloneAttributesField = value; }
      }
      [XmlElement("volume-directory-attributes")]
      public VolumeDirectoryAttributes VolumeDirectoryAttributes {
          get{return  this.VolumeDirectoryAttributesField; }
          set{this.VolumeDirectoryAttributesField = value; }
      }
      [XmlElement("volume-export-attributes")]
      public VolumeExportAttributes VolumeExportAttributes {
          get{return  this.VolumeExportAttributesField; }
          set{this.VolumeExportAttributesField = value; }
      }
      [XmlElement("volume-flexcache-attributes")]
      public global::GaldaLor.Filer.Vserver.Volume.VolumeFlexcacheAttributes VolumeFlexcacheAttributes {
          get{return  this.VolumeFlexcacheAttributesField; }
          set{this.VolumeFlexcacheAttributesField = value; }
      }
      [XmlElement("volume-hybrid-cache-attributes")]
      public VolumeHybridCacheAttributes VolumeHybridCacheAttributes {
          get{return  this.VolumeHybridCacheAttributesField; }
          set{this.VolumeHybridCacheAttributesField = value; }
      }
      [XmlElement("volume-id-attributes")]
      public VolumeIdAttributes VolumeIdAttributes {
          get{return  this.VolumeIdAttributesField; }
          set{this.VolumeIdAttributesField = value; }
      }
      [XmlElement("volume-infinitevol-attributes")]
      public VolumeInfinitevolAttributes VolumeInfinitevolAttributes {
          get{return  this.VolumeInfinitevolAttributesField; }
          set{this.VolumeInfinitevolAttributesField = value; }
      }
      [XmlElement("volume-inode-attributes")]
      public VolumeInodeAttributes VolumeInodeAttributes {
          get{return  this.VolumeInodeAttributesField; }
          set{this.VolumeInodeAttributesField = value; }
      }
      [XmlElement("volume-language-attributes")]
      public VolumeLanguageAttributes VolumeLanguageAttributes {
          get{return  this.VolumeLanguageAttributesField; }
          set{this.VolumeLanguageAttributesField = value; }
      }
      [XmlElement("volume-mirror-attributes")]
      public VolumeMirrorAttributes VolumeMirrorAttributes {
          get{return  this.VolumeMirrorAttributesField; }
          set{this.VolumeMirrorAttributesField = value; }
      }
      [XmlElement("volume-performance-attributes")]
      public VolumePerformanceAttributes VolumePerformanceAttributes {
          get{return  this.VolumePerformanceAttributesField; }
          set{this.VolumePerformanceAttributesField = value; }
      }
      /// <summary>
      /// Setting one block has no effect on the others; there are no cross-checks between, for
      /// example, autosize and space settings.
      /// </summary>
      [XmlElement("volume-qos-attributes")]
      public VolumeQosAttributes VolumeQosAttributes {
          get{return  this.VolumeQosAttributesField; }
          set{this.VolumeQosAttributesField = value; }
      }
      [XmlElement("volume-security-attributes")]
      public VolumeSecurityAttributes VolumeSecurityAttributes {
          get{return  this.VolumeSecurityAttributesField; }
          set{this.VolumeSecurityAttributesField = value; }
      }
      [XmlElement("volume-sis-attributes")]
      public VolumeSisAttributes VolumeSisAttributes {
          get{return  this.VolumeSisAttributesField; }
          set{this.VolumeSisAttributesField = value; }
      }
      /// <summary>
      /// Snapshot and snapshot-autodelete are separate blocks under separate elements, so filling
      /// one leaves the other null.
      /// </summary>
      [XmlElement("volume-snapshot-attributes")]
      public VolumeSnapshotAttributes VolumeSnapshotAttributes {
          get{return  this.VolumeSnapshotAttributesField; }
          set{this.VolumeSnapshotAttributesField = value; }
      }
      [XmlElement("volume-snapshot-autodelete-attributes")]
      public VolumeSnapshotAutodeleteAttributes VolumeSnapshotAutodeleteAttributes {
          get{return  this.VolumeSnapshotAutodeleteAttributesField; }
          set{this.VolumeSnapshotAutodeleteAttributesField = value; }
      }
      /// <summary>
      /// The block is serialized by the rules of VolumeSpaceAttributes itself; this class only
      /// decides whether the element appears, by whether the reference is null.
      /// </summary>
      [XmlElement("volume-space-attributes")]
      public VolumeSpaceAttributes VolumeSpaceAttributes {
          get{return  this.VolumeSpaceAttributesField; }
          set{this.VolumeSpaceAttributesField = value; }
      }
      [XmlElement("volume-state-attributes")]
      public global::GaldaLor.Filer.Vserver.Volume.VolumeStateAttributes VolumeStateAttributes {
          get{return  this.VolumeStateAttributesField; }
          set{this.VolumeStateAttributesField = value; }
      }
      [XmlElement("volume-transition-attributes")]
      public VolumeTransitionAttributes VolumeTransitionAttributes {
          get{return  this.VolumeTransitionAttributesField; }
          set{this.VolumeTransitionAttributesField = value; }
      }
      /// <summary>
      /// A new attribute block needs both a backing field and a property with an XmlElement name,
      /// or it is serialized under the property's own name.
      /// </summary>
      [XmlElement("volume-vm-align-attributes")]
      public VolumeVmAlignAttributes VolumeVmAlignAttributes {
          get{return  this.VolumeVmAlignAttributesField; }
          set{this.VolumeVmAlignAttributesField = value; }
      }
    }
}
