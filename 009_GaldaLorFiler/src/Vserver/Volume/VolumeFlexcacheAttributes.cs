/*
 * Maps a volume-flexcache-attributes element with three string children and one decimal, each
 * exposed through a property that only stores and returns its field. Unlike the neighbouring
 * types, its numeric member is a plain decimal with no nullable wrapper or Specified flag.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using GaldaLor;
using GaldaLor.Filer;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Fpolicy;
using GaldaLor.Filer.Lun;
using GaldaLor.Filer.Net;
using GaldaLor.Filer.Nfs;
using GaldaLor.Filer.Perf;
using GaldaLor.Filer.Qtree;
using GaldaLor.Filer.Quota;
using GaldaLor.Filer.Snaplock;
using GaldaLor.Filer.Snapmirror;
using GaldaLor.Filer.Snapshot;
using GaldaLor.Filer.System;
using GaldaLor.Filer.Vfiler;
using GaldaLor.Filer.Volume;
using GaldaLor.Filer.Vserver;

namespace GaldaLor.Filer.Vserver.Volume {
    [XmlRoot("volume-flexcache-attributes")]
    public partial class VolumeFlexcacheAttributes : NaSerializable {
        private string CachePolicyField;
        private string FillPolicyField;
        /// <summary>
        /// Non-nullable and with no Specified flag beside it, so it starts at 0 and min-reserve is
        /// written whenever the object is serialized, as 0 if never assigned. A reply without the
        /// element also leaves it at 0, which cannot be told apart from a reported 0.
        /// </summary>
        private decimal MinReserveField;
        private string OriginField;
        [XmlElement("cache-policy")]
        public string CachePolicy {
            get {
                return CachePolicyField;
            }
            set {
                CachePolicyField = value;
            }
        }
        [XmlElement("fill-policy")]
        public string FillPolicy {
            get {
                return FillPolicyField;
            }
            set {
                FillPolicyField = value;
            }
        }
        [XmlElement("min-reserve")]
        public decimal MinReserve {
            get {
                return MinReserveField;
            }
            set {
                MinReserveField = value;
            }
        }
        [XmlElement("origin")]
        public string Origin {
            get {
                return OriginField;
            }
            set {
                OriginField = value;
            }
        }
    }
}
