namespace GaldaLor.Filer.Volume {
    
    /// <summary>
    /// Sets the given volume option.
    /// 
    /// </summary>
    /// <param name="OptionName">
    /// Specifies the name of the option being changed.
    /// 
    /// One of "create_ucode", "convert_ucode", "no_atime_update",
    /// "root", "nosnap", "nosnapdir", "maxdirsize",
    /// "minra", "nbu", "read_realloc", "fractional_reseerve",
    /// "snapshot_clone_dependency",
    /// "snapshot_autodelete.enabled",
    /// "snapshot_autodelete.delete_order",
    /// "snapshot_autodelete.target_free_space",
    /// "snapshot_autodelete.prefix",
    /// "snapshot_autodelete.defer_delete",
    /// "snapshot_autodelete.destroy_list",
    /// "extent",
    /// "guarantee.honored",
    /// "guarantee.impact",
    /// "try_first",
    /// "volume_esisize_verify",
    /// "fs_size_fixed",
    /// "max_write_alloc_blocks",
    /// "schedsnapname",
    /// "snapmirrored",
    /// "volraid_cksum_thorough",
    /// "ignore_inconsistent", "lost_write_protect", "month",
    /// "month_list", "week", "week_list", "day",
    /// "day_list", "hour", "hour_list", "minute",
    /// "minute_list", "which_hours", "which_minutes",
    /// "which_days", "which_weeks", "which_months",
    /// "timestamp", "extent".
    /// 
    /// </param>
    /// <param name="OptionValue">
    /// Specifies the new setting of the volume option.
    /// The value can have one of the following formats.
    /// For "create_ucode" and "convert_ucode" options:
    /// "on", "off", "true", "false", "yes", "no".
    /// 
    /// For "no_atime_update" option:
    /// "on", "off", "true", "false", "yes", "no".
    /// In particular "yes" disables periodic updating
    /// of the inode access timestamps, while "no" enables it.
    /// 
    /// For the "root" option:
    /// "true", "false", "yes", "no".
    /// 
    /// For "nosnap", "nosnapdir" options:
    /// "on", "off", "yes", "no".
    /// 
    /// For "maxdirsize" option:
    /// All Data ONTAP releases prior to 7.2.6: "0", "27962".
    /// 
    /// All Data ONTAP releases 7.2.6 and higher: "0", "1024" - "20971520". You can use the "k"
    /// and "m" suffix for KB and MB. You can specify the option value as a number under the
    /// limit (1024, 1024k, 1mb) and Data ONTAP will automatically convert it to the next higher
    /// multiple of 4096.
    /// 
    /// For "minra" option:
    /// "on", "off", "yes", "no".
    /// 
    /// For "nbu" option:
    /// "on", "off", "yes", "no".
    /// 
    /// For "read_realloc" option:
    /// "on", "off", "yes", "no", "space_optimized".
    /// 
    /// For "fractional_reserve" option:
    /// 0 - 100.
    /// 
    /// For "snapshot_clone_dependency" option:
    /// "on", "off", "true", "false", "yes", "no".
    /// 
    /// For "snapshot_autodelete.enabled" option:
    /// "on", "off", "true", "false", "yes", "no".
    /// 
    /// For "snapshot_autodelete.delete_order" option:
    /// "newest_first", "oldest_first".
    /// 
    /// For "snapshot_autodelete.target_free_space" option:
    /// 0 - 100.
    /// 
    /// For "snapshot_autodelete.prefix" option:
    /// String limited to 15 characters.
    /// 
    /// For "snapshot_autodelete.defer_delete" option:
    /// "none", "scheduled", "user_created", "prefix".
    /// 
    /// For "snapshot_clone_dependency_entity" option:
    /// "volume", "lun".
    /// 
    /// For "guarantee.honored" option:
    /// "on", "off", "true", "false", "yes", "no".
    /// 
    /// For "guarantee.impact" option:
    /// "low", "high".
    /// 
    /// For "try_first" option:
    /// "volume_grow", "snap_delete".
    /// 
    /// For "snaplock_autodelete_enabled" option:
    /// "on", "off", "yes", "no".
    /// 
    /// For "snaplock_autocommit_period" option:
    /// "noop"(meaning disabled), "none" (infinite period),
    /// "<count>minutes|hours|days|months|years".
    /// 
    /// For "snaplock_minimum_period" and snaplock_maximum_period options:
    /// Range is [0, 255]years.
    /// 
    /// For "snaplock_default_period" option:
    /// Range is [0, 255]years. 
    /// 
    /// For "snaplock_distance_from_expiration_date" option:
    /// Range is [0, 365]days.
    /// 
    /// For "snaplock_snapshot_littering_check' option:
    /// "on", "off", "yes", "no".
    /// 
    /// For "volume_esisize_verify" option:
    /// "on", "off", "yes", "no".
    /// 
    /// For "fs_size_fixed" option:
    /// "on", "off", "yes", "no".
    /// 
    /// For "max_write_alloc_blocks" option:
    /// "0" to "32" - in blocks of 4K
    /// 
    ///     WAFL_EXTENSION Only
    /// 
    /// For "schedsnapname" option:
    /// "hourly", "nightly", "weekly", "created". 
    /// 
    /// For "snapmirrored" option:
    /// "on", "off", "true", "false", "yes", "no". 
    /// 
    /// For "volraid_cksum_thorough" option:
    /// "on", "off", "yes", "no".
    /// 
    /// For "ignore_inconsistent" option:
    /// "on", "off", "yes", "no".
    /// 
    /// For "lost_write_protect" option:
    /// "on", "off", "yes", "no".
    /// 
    /// For "month" option:
    /// "0" thru "12" (0 means disable rotating Snapshots for
    /// that particular frequency).
    /// 
    /// For "month_list" option:
    /// "0" thru "12".
    /// 
    /// For "week" option:
    /// "0" thru "52" (0 means disable rotating Snapshots for
    /// that particular frequency).
    /// 
    /// For "week_list" option:
    /// "0" thru "52".
    /// 
    /// For "day" option:
    /// "0" thru "31" (0 means disable rotating Snapshots for
    /// that particular frequency).
    /// 
    /// For "day_list" option:
    /// "0" thru "31".
    /// 
    /// For "hour" option:
    /// "0" thru "23" (0 means disable rotating Snapshots for
    /// that particular frequency).
    /// 
    /// For "hour_list" option:
    /// "0" thru "23".
    /// 
    /// For "minute" option:
    /// "0" thru "59" (0 means disable rotating Snapshots for
    /// that particular frequency).
    /// 
    /// For "minute_list" option:
    /// "0" thru "59".
    /// 
    /// For "which_hours" option:
    /// "on", "off".
    /// 
    /// For "which_minutes" option:
    /// "on", "off".
    /// 
    /// For "which_days" option:
    /// "on", "off".
    /// 
    /// For "which_weeks" option:
    /// "on", "off".
    /// 
    /// For "which_months" option:
    /// "on", "off".
    /// 
    /// For "timestamp" option:
    /// "on", "off".
    /// 
    /// For "extent" option:
    /// "on", "off".
    /// 
    /// </param>
    /// <param name="Volume">
    /// Specifies the volume on which to set options.
    /// 
    /// </param>
    [global::System.Xml.Serialization.XmlRootAttribute("volume-set-option")]
    public partial class VolumeSetOption : global::GaldaLor.NaApi<global::GaldaLor.Filer.Volume.VolumeSetOptionResult> {
        private string OptionNameField;
        private string OptionValueField;
        private string VolumeField;
        /// <summary>
        /// Passed through as a free string with no check here. It should be one of the names listed
        /// in the summary, because the accepted format of OptionValue depends on which option is
        /// named.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("option-name")]
        public string OptionName {
            get {
                return this.OptionNameField;
            }
            set {
                this.OptionNameField = value;
            }
        }
        
        /// <summary>
        /// Always sent as text, even for numeric options. For example, fractional_reserve takes "0"
        /// to "100". For maxdirsize on newer releases, a value in range is raised to the next
        /// multiple of 4096, so 5000 becomes 8192. The boolean-like spellings differ between
        /// options: nosnap, minra and several others accept only on, off, yes and no, not true or
        /// false. For the month, week, day, hour and minute options, "0" turns off rotating
        /// Snapshots for that frequency. snapshot_autodelete.prefix is limited to 15 characters.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("option-value")]
        public string OptionValue {
            get {
                return this.OptionValueField;
            }
            set {
                this.OptionValueField = value;
            }
        }
        
        /// <summary>
        /// Target volume name. Like the other two members, it is a plain string with no Specified
        /// flag, and nothing here enforces that it is set.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }
}
