using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Snapshot
{
    /// <summary><para>This API is used to create a snapshot policy.</para>
    ///</summary>
    ///<remarks>
    ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1.</para>
    ///<para>If a user intends "monthly copies" schedule, "monthly" will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
    ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
    ///
    ///</remarks>
    
    [XmlRoot("snapshot-policy-create")]
    public partial class SnapshotPolicyCreate : NaApi<GaldaLor.Filer.Cluster.Snapshot.SnapshotPolicyCreateResult>
    {
        private string CommentField;
        private int? Count1Field;
        private int? Count2Field;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Count2Specified;
        private int? Count3Field;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Count3Specified;
        private int? Count4Field;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Count4Specified;
        private int? Count5Field;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Count5Specified;
        private bool? EnabledField;
        private string PolicyField;
        private string Prefix1Field;
        private string Prefix2Field;
        private string Prefix3Field;
        private string Prefix4Field;
        private string Prefix5Field;
        private string Schedule1Field;
        private string Schedule2Field;
        private string Schedule3Field;
        private string Schedule4Field;
        private string Schedule5Field;
        private string SnapmirrorLabel1Field;
        private string SnapmirrorLabel2Field;
        private string SnapmirrorLabel3Field;
        private string SnapmirrorLabel4Field;
        private string SnapmirrorLabel5Field;
        /// <summary>
        /// <para>/* Policy comment. Used as a SNMP managed object.*/</para>
        ///</summary>
        [XmlElement("comment")]
        public string Comment
        {
            // Sent as text exactly as given. Null leaves the policy without a comment.
            get { return CommentField; }
            set { CommentField = value; }
        }
    
        /// <summary>
        /// <para>Specifies the number of Snapshot copies which are automatically created for the volume in accordance to the corresponding schedule values. The default value is 2. When count1 is specified, schedule1 must be specified. If it is not specified, you will receive an error.The upper bound of this value is system-wide and is relevant in a cluster environment.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("count1")]
        public int? Count1
        {
            // Slot 1 pairs with schedule1, prefix1 and snapmirror-label1; only the digit in each
            // element name links them. For example, schedule1 = "daily" with count1 = 7 asks for
            // seven copies under that schedule. The summary gives 2 as the server default.
            get { return Count1Field; }
            set { Count1Field = value; }
        }
    
        /// <summary>
        /// <para>Specifies the number of Snapshot copies which are automatically created for the volume in accordance to the corresponding schedule values. If this value is set to 0 or is not specified, scheduled Snapshot copies will not be created even though the corresponding schedule is set to a non-zero value. This value must not be specified if schedule2 is not specified, otherwise, an error is returned. The upper bound of this value is system-wide and is relevant in a cluster environment.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("count2")]
        public int? Count2
        {
            // count2 belongs to slot 2. Per the summary, 0 and unspecified both mean no scheduled
            // copies for this slot, even when schedule2 is set.
            get { return Count2Field; }
            // Assignment sets Count2Specified, the member XmlSerializer consults to decide whether
            // count2 is written.
            set { Count2Field = value; Count2Specified = true;  }
        }

        /// <summary>
        /// <para>Specifies the number of Snapshot copies which are automatically created for the volume in accordance to the corresponding schedule values. If this value is set to 0 or is not specified, scheduled Snapshot copies will not be created even though the corresponding schedule is set to a non-zero value. This value must not be specified if schedule3 is not specified, otherwise, an error is returned. The upper bound of this value is system-wide and is relevant in a cluster environment.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("count3")]
        public int? Count3
        {
            // count3 belongs to slot 3. The summary says the server returns an error if count3 is
            // sent without schedule3.
            get { return Count3Field; }
            // Assignment sets Count3Specified, which makes XmlSerializer write count3.
            set { Count3Field = value; Count3Specified = true;  }
        }

        /// <summary>
        /// <para>Specifies the number of Snapshot copies which are automatically created for the volume in accordance to the corresponding schedule values. If this value is set to 0 or is not specified, scheduled Snapshot copies will not be created even though the corresponding schedule is set to a non-zero value. This value must not be specified if schedule4 is not specified, otherwise, an error is returned. The upper bound of this value is system-wide and is relevant in a cluster environment.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("count4")]
        public int? Count4
        {
            // count4 belongs to slot 4. Set it only together with schedule4.
            get { return Count4Field; }
            // Assignment sets Count4Specified, so count4 goes on the wire.
            set { Count4Field = value; Count4Specified = true;  }
        }

        /// <summary>
        /// <para>Specifies the number of Snapshot copies which are automatically created for the volume in accordance to the corresponding schedule values. If this value is set to 0 or is not specified, scheduled Snapshot copies will not be created even though the corresponding schedule is set to a non-zero value. This value must not be specified if schedule5 is not specified, otherwise, an error is returned. The upper bound of this value is system-wide and is relevant in a cluster environment.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("count5")]
        public int? Count5
        {
            // count5 belongs to slot 5, the last of the five slots this request can carry.
            get { return Count5Field; }
            // Assignment sets Count5Specified, so count5 is written.
            set { Count5Field = value; Count5Specified = true;  }
        }

        /// <summary>
        /// <para>Whether the schedules should be enabled or disabled upon creation. If it is set to true, the schedules will be enabled. Otherwise, schedules will be disabled.</para>
        ///</summary>
        [XmlElement("enabled")]
        public bool? Enabled
        {
            // This single flag covers all five slots; there is no switch for an individual
            // schedule. Null leaves the choice to the system.
            get { return EnabledField; }
            set { EnabledField = value; }
        }
    
        /// <summary>
        /// <para>Provides the policy name for managing snapshots. Policy name can be specified else a default name may be assigned.</para>
        ///</summary>
        [XmlElement("policy")]
        public string Policy
        {
            // May be null. The summary says a default name may then be assigned, but
            // SnapshotPolicyCreateResult declares no fields of its own, so that name is not read
            // back here.
            get { return PolicyField; }
            set { PolicyField = value; }
        }
    
        /// <summary>
        /// <para>Specifies the custom prefix that can be specified for the corresponding schedules prefix1. If none of the parameters such as prefix1, schedule2 are not specified, can default values will be used for these schedules by the system.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("prefix1")]
        public string Prefix1
        {
            // For slot 1 naming, prefix1 wins over snapmirror-label1. If both are null, the system
            // falls back to its default pattern for that slot.
            get { return Prefix1Field; }
            set { Prefix1Field = value; }
        }
    
        /// <summary>
        /// <para>Specifies the custom prefix that can be specified for the corresponding schedules prefix2. If this value is not specified, default value will be used.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("prefix2")]
        public string Prefix2
        {
            // Slot 2 naming. When set, this takes precedence over snapmirror-label2; null falls
            // back to the default.
            get { return Prefix2Field; }
            set { Prefix2Field = value; }
        }
    
        /// <summary>
        /// <para>Specifies the custom prefix that can be specified for the corresponding schedules prefix3. If this value is not specified, default value will be used.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("prefix3")]
        public string Prefix3
        {
            // Slot 3 naming, with the same precedence over snapmirror-label3.
            get { return Prefix3Field; }
            set { Prefix3Field = value; }
        }
    
        /// <summary>
        /// <para>Specifies the custom prefix that can be specified for the corresponding schedules prefix4. If this value is not specified, default value will be used.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("prefix4")]
        public string Prefix4
        {
            // Slot 4 naming, with the same precedence over snapmirror-label4.
            get { return Prefix4Field; }
            set { Prefix4Field = value; }
        }
    
        /// <summary>
        /// <para>Specifies the custom prefix that can be specified for the corresponding schedules prefix5. If this value is not specified, default value will be used.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("prefix5")]
        public string Prefix5
        {
            // Slot 5 naming, with the same precedence over snapmirror-label5.
            get { return Prefix5Field; }
            set { Prefix5Field = value; }
        }
    
        /// <summary>
        /// <para>Specifies a Snapshot copies schedule that automatically creates Snapshot copies at specified times. You can specify schedules of hourly, daily, weekly, monthly, or a user-defined customized schedule. To specify this parameter, you must specify count1.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("schedule1")]
        public string Schedule1
        {
            // Sent as a schedule name in text, such as "hourly", "daily", "weekly", "monthly" or a
            // custom name; nothing here checks it. Send count1 with it.
            get { return Schedule1Field; }
            set { Schedule1Field = value; }
        }
    
        /// <summary>
        /// <para>Specifies a Snapshot copies schedule that automatically creates Snapshot copies at specified times. To specify this parameter, you must specify count2.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("schedule2")]
        public string Schedule2
        {
            // Slot 2 schedule; count2 must accompany it. Nothing in this class checks that the two
            // are set together.
            get { return Schedule2Field; }
            set { Schedule2Field = value; }
        }
    
        /// <summary>
        /// <para>Specifies a Snapshot copies schedule that automatically creates Snapshot copies at specified times. To specify this parameter, you must specify count3.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("schedule3")]
        public string Schedule3
        {
            // Slot 3 schedule; count3 must accompany it. No check is made here.
            get { return Schedule3Field; }
            set { Schedule3Field = value; }
        }
    
        /// <summary>
        /// <para>Specifies a Snapshot copies schedule that automatically creates Snapshot copies at specified times. To specify this parameter, you must specify count4.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("schedule4")]
        public string Schedule4
        {
            // Slot 4 schedule; count4 must accompany it. No check is made here.
            get { return Schedule4Field; }
            set { Schedule4Field = value; }
        }
    
        /// <summary>
        /// <para>Specifies a Snapshot copies schedule that automatically creates Snapshot copies at specified times.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("schedule5")]
        public string Schedule5
        {
            // Slot 5 schedule. Per the summary, three filled slots give four copies, one per
            // schedule plus one by update time, so five filled slots would give six.
            get { return Schedule5Field; }
            set { Schedule5Field = value; }
        }

        /// <summary>
        /// <para>The SnapMirror label of the Snapshot copy to be created. This value will be used as the default name pattern for the schedule specified. If a custom naming pattern is specified in prefix1, this value will not be used.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("snapmirror-label1")]
        public string SnapmirrorLabel1
        {
            // Used for slot 1 naming only when prefix1 is null; otherwise it is sent but not used
            // for the name.
            get { return SnapmirrorLabel1Field; }
            set { SnapmirrorLabel1Field = value; }
        }

        /// <summary>
        /// <para>The SnapMirror label of the Snapshot copy to be created. This value will be used as the default name pattern for the schedule specified. If a custom naming pattern is specified in prefix2, this value will not be used.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("snapmirror-label2")]
        public string SnapmirrorLabel2
        {
            // Used for slot 2 naming only when prefix2 is null.
            get { return SnapmirrorLabel2Field; }
            set { SnapmirrorLabel2Field = value; }
        }

        /// <summary>
        /// <para>The SnapMirror label of the Snapshot copy to be created. This value will be used as the default name pattern for the schedule specified. If a custom naming pattern is specified in prefix3, this value will not be used.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("snapmirror-label3")]
        public string SnapmirrorLabel3
        {
            // Used for slot 3 naming only when prefix3 is null.
            get { return SnapmirrorLabel3Field; }
            set { SnapmirrorLabel3Field = value; }
        }

        /// <summary>
        /// <para>The SnapMirror label of the Snapshot copy to be created. This value will be used as the default name pattern for the schedule specified. If a custom naming pattern is specified in prefix4, this value will not be used.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("snapmirror-label4")]
        public string SnapmirrorLabel4
        {
            // Used for slot 4 naming only when prefix4 is null.
            get { return SnapmirrorLabel4Field; }
            set { SnapmirrorLabel4Field = value; }
        }

        /// <summary>
        /// <para>The SnapMirror label of the Snapshot copy to be created. This value will be used as the default name pattern for the schedule specified. If a custom naming pattern is specified in prefix5, this value will not be used.</para>
        ///</summary>
        ///<remarks>
        ///<para>Each scheduled tuple specified below has the relationship with the schedule.(i.e) prefix1, count1, and snapmirror-label1 are specified (optional) based on schedule1. If &#39;monthly copies&#39; schedule is set by a user, &quot;monthly&quot; will be specified in schedule1. prefix1 and snapmirror-label1 will be used for the naming pattern. Even if the value is not specified in the tuple, the system will use the default naming pattern for the missing part.</para>
        ///<para>All the schedules are mutually exclusive. If 3 schedules are specified, system creates 4 copies. 3 copies by the scheduled time and 1 by update time. If other copies with the same names are already present, those copies will be overwritten.</para>
        ///</remarks>
        [XmlElement("snapmirror-label5")]
        public string SnapmirrorLabel5
        {
            // Used for slot 5 naming only when prefix5 is null.
            get { return SnapmirrorLabel5Field; }
            set { SnapmirrorLabel5Field = value; }
        }

    }
    
    /// <summary>
    /// ZAPI response .. </summary>
    [XmlRoot("results")]
    public class SnapshotPolicyCreateResult : ApiResult
    {
    }
}
