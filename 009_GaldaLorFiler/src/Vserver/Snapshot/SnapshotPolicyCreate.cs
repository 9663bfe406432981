/*
 * Request sent as snapshot-policy-create with a policy name, an optional comment, an enabled flag
 * and five numbered slots. Each slot is spread over the properties Countn, Prefixn, Schedulen and
 * SnapmirrorLabeln. XmlSerializer writes them grouped by kind rather than by slot, per Order 0 to
 * 22: comment, count1 to count5, enabled, policy, prefix1 to prefix5, schedule1 to schedule5, then
 * snapmirror-label1 to snapmirror-label5. Nothing here checks that the four parts of a slot are
 * filled together, and a null string is left out.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Snapshot
{
    [XmlRootAttribute("snapshot-policy-create", Namespace="", IsNullable=false)]
    public partial class SnapshotPolicyCreate : NaApi<SnapshotPolicyCreateResult>
    {
        /// <summary>
        /// Only counts 2 to 5 have these flags. Each is raised by its count's setter, and while it
        /// is false XmlSerializer leaves that count element out.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Count2Specified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Count3Specified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Count4Specified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Count5Specified;
    
        /// <summary>
        /// Optional free text, written first at Order 0; a null comment is omitted.
        /// </summary>
        private string CommentField;
    
        /// <summary>
        /// Count1 has no flag, so unlike counts 2 to 5 its element is not switched off by one.
        /// </summary>
        private int? Count1Field;
    
        private int? Count2Field;
    
        private int? Count3Field;
    
        private int? Count4Field;
    
        private int? Count5Field;
    
        /// <summary>
        /// Nullable bool, so leaving Enabled unset keeps it null, which is distinct from an
        /// explicit false.
        /// </summary>
        private bool? EnabledField;
    
        private string PolicyField;
    
        /// <summary>
        /// Prefix1 to Prefix5 correspond to Count1 to Count5 only through their digit; the class
        /// does not link them.
        /// </summary>
        private string Prefix1Field;
    
        private string Prefix2Field;
    
        private string Prefix3Field;
    
        private string Prefix4Field;
    
        private string Prefix5Field;
    
        /// <summary>
        /// Schedule names are free strings; none is checked against existing schedules here.
        /// </summary>
        private string Schedule1Field;
    
        private string Schedule2Field;
    
        private string Schedule3Field;
    
        private string Schedule4Field;
    
        private string Schedule5Field;
    
        /// <summary>
        /// SnapmirrorLabel1 to SnapmirrorLabel5 complete the five slots and are written last, after
        /// every schedule.
        /// </summary>
        private string SnapmirrorLabel1Field;
    
        private string SnapmirrorLabel2Field;
    
        private string SnapmirrorLabel3Field;
    
        private string SnapmirrorLabel4Field;
    
        private string SnapmirrorLabel5Field;
    
        [XmlElementAttribute("comment", Order=0)]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
    
        /// <summary>
        /// Count for slot 1. As a bare int? with no Specified flag, it stays null until assigned.
        /// </summary>
        [XmlElementAttribute("count1", Order=1)]
        public int? Count1 {
            get {
                return this.Count1Field;
            }
            set {
                this.Count1Field = value;
            }
        }
    
        /// <summary>
        /// Setting Count2 = 3 stores 3 and raises Count2Specified, so a count2 element holding 3
        /// follows count1 in the request. Left unset, the flag stays false and the element is
        /// skipped.
        /// </summary>
        [XmlElementAttribute("count2", Order=2)]
        public int? Count2 {
            get {
                return this.Count2Field;
            }
            set {
                this.Count2Field = value;
                // Raised even when the value is null, so assigning null is not the same as never
                // assigning.
                this.Count2Specified = true;
            }
        }
    
        [XmlElementAttribute("count3", Order=3)]
        public int? Count3 {
            get {
                return this.Count3Field;
            }
            set {
                this.Count3Field = value;
                this.Count3Specified = true;
            }
        }
    
        [XmlElementAttribute("count4", Order=4)]
        public int? Count4 {
            get {
                return this.Count4Field;
            }
            set {
                this.Count4Field = value;
                this.Count4Specified = true;
            }
        }
    
        [XmlElementAttribute("count5", Order=5)]
        public int? Count5 {
            get {
                return this.Count5Field;
            }
            set {
                this.Count5Field = value;
                this.Count5Specified = true;
            }
        }
    
        [XmlElementAttribute("enabled", Order=6)]
        public bool? Enabled {
            get {
                return this.EnabledField;
            }
            set {
                this.EnabledField = value;
            }
        }
    
        /// <summary>
        /// The policy name. It sits at Order 7, between enabled and prefix1, not first.
        /// </summary>
        [XmlElementAttribute("policy", Order=7)]
        public string Policy {
            get {
                return this.PolicyField;
            }
            set {
                this.PolicyField = value;
            }
        }
    
        [XmlElementAttribute("prefix1", Order=8)]
        public string Prefix1 {
            get {
                return this.Prefix1Field;
            }
            set {
                this.Prefix1Field = value;
            }
        }
    
        [XmlElementAttribute("prefix2", Order=9)]
        public string Prefix2 {
            get {
                return this.Prefix2Field;
            }
            set {
                this.Prefix2Field = value;
            }
        }
    
        [XmlElementAttribute("prefix3", Order=10)]
        public string Prefix3 {
            get {
                return this.Prefix3Field;
            }
            set {
                this.Prefix3Field = value;
            }
        }
    
        [XmlElementAttribute("prefix4", Order=11)]
        public string Prefix4 {
            get {
                return this.Prefix4Field;
            }
            set {
                this.Prefix4Field = value;
            }
        }
    
        [XmlElementAttribute("prefix5", Order=12)]
        public string Prefix5 {
            get {
                return this.Prefix5Field;
            }
            set {
                this.Prefix5Field = value;
            }
        }
    
        /// <summary>
        /// Schedule for slot 1. Because elements are grouped by kind, it is written at Order 13,
        /// twelve places after count1.
        /// </summary>
        [XmlElementAttribute("schedule1", Order=13)]
        public string Schedule1 {
            get {
                return this.Schedule1Field;
            }
            set {
                this.Schedule1Field = value;
            }
        }
    
        [XmlElementAttribute("schedule2", Order=14)]
        public string Schedule2 {
            get {
                return this.Schedule2Field;
            }
            set {
                this.Schedule2Field = value;
            }
        }
    
        [XmlElementAttribute("schedule3", Order=15)]
        public string Schedule3 {
            get {
                return this.Schedule3Field;
            }
            set {
                this.Schedule3Field = value;
            }
        }
    
        [XmlElementAttribute("schedule4", Order=16)]
        public string Schedule4 {
            get {
                return this.Schedule4Field;
            }
            set {
                this.Schedule4Field = value;
            }
        }
    
        [XmlElementAttribute("schedule5", Order=17)]
        public string Schedule5 {
            get {
                return this.Schedule5Field;
            }
            set {
                this.Schedule5Field = value;
            }
        }
    
        [XmlElementAttribute("snapmirror-label1", Order=18)]
        public string SnapmirrorLabel1 {
            get {
                return this.SnapmirrorLabel1Field;
            }
            set {
                this.SnapmirrorLabel1Field = value;
            }
        }
    
        [XmlElementAttribute("snapmirror-label2", Order=19)]
        public string SnapmirrorLabel2 {
            get {
                return this.SnapmirrorLabel2Field;
            }
            set {
                this.SnapmirrorLabel2Field = value;
            }
        }
    
        [XmlElementAttribute("snapmirror-label3", Order=20)]
        public string SnapmirrorLabel3 {
            get {
                return this.SnapmirrorLabel3Field;
            }
            set {
                this.SnapmirrorLabel3Field = value;
            }
        }
    
        [XmlElementAttribute("snapmirror-label4", Order=21)]
        public string SnapmirrorLabel4 {
            get {
                return this.SnapmirrorLabel4Field;
            }
            set {
                this.SnapmirrorLabel4Field = value;
            }
        }
    
        /// <summary>
        /// Last element of the request, at Order 22. Changing any Order value here changes where
        /// its element appears in the XML.
        /// </summary>
        [XmlElementAttribute("snapmirror-label5", Order=22)]
        public string SnapmirrorLabel5 {
            get {
                return this.SnapmirrorLabel5Field;
            }
            set {
                this.SnapmirrorLabel5Field = value;
            }
        }
    }
}
