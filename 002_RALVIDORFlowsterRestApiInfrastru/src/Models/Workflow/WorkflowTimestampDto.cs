/*
 * Maps a WfTimestamp row into a serialisable DTO for one workflow timestamp, turning nullable
 * database flags into plain values with fixed defaults. The three-argument constructor does all
 * the field mapping and, unless told to skip, builds the owning WorkflowVersionDto as Parent and
 * fills the checkout list. The one-argument and five-argument constructors both chain into it; the
 * five-argument one can then add the source, cleaned XML, JSON and screenshot, and it rebuilds the
 * checkout list. WorkflowVersionDto calls the three-argument form with skipParents set, which
 * keeps the two mappings from calling each other without end.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    /// <summary>
    /// IsReference = true makes DataContractSerializer write a shared object once and refer to it
    /// afterwards, which the Parent link to a WorkflowVersionDto holding timestamp lists can need;
    /// only [DataMember] members are written.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    public class WorkflowTimestampDto
    {
        public WorkflowTimestampDto()
        {
        }

        /// <summary>
        /// A call with three positional arguments binds to the three-argument constructor, not this
        /// one, because C# prefers the overload that needs no defaults filled in; use named
        /// arguments to reach the later flags.
        /// </summary>
        public WorkflowTimestampDto(WfTimestamp wfTimestamp, bool hasSource = false, bool hasScreenshot = false, bool skipParents = false, bool skipIcon = false) : this(wfTimestamp, skipParents, skipIcon)
        {
            if (hasSource)
            {
                Source = wfTimestamp.Source;
                CleanedSource = wfTimestamp.CleanedSource.ConvertToXML();
                SourceJson = wfTimestamp.SourceJSON;
            }

            if (hasScreenshot)
            {
                // A null or zero-length screenshot gives null; otherwise its bytes are taken
                // through ToArray.
                Screenshot = wfTimestamp.Screenshot != null && wfTimestamp.Screenshot.Length > 0 ? wfTimestamp.Screenshot.ToArray() : null;
            }

            // Replaces the list the chained constructor built, so checkouts are not added twice
            // when skipParents is false and are still filled when it is true; WfCheckout must not
            // be null, as foreach would throw.
            CheckoutUsers = new List<WorkflowTimestampCheckout>();
            foreach (var p in wfTimestamp.WfCheckout)
            {
                CheckoutUsers.Add(new WorkflowTimestampCheckout(p, null));
            }
        }

        /// <summary>
        /// Binds to the three-argument constructor with skipParents and skipIcon false, so Parent,
        /// icon and checkouts are mapped but no source or screenshot.
        /// </summary>
        public WorkflowTimestampDto(WfTimestamp wfTimestamp)
          : this(wfTimestamp, false, false)
        {
        }

        public WorkflowTimestampDto(WfTimestamp wfTimestamp, bool skipParents = false, bool skipIcon = false)
        {
            // Parent comes from the one-argument WorkflowVersionDto constructor, which leaves its
            // WorkflowTimestamps empty and so does not map this timestamp again.
            if(!skipParents)
                Parent = new WorkflowVersionDto(wfTimestamp.WfVersion);
            Id = wfTimestamp.Id;
            Timestamp = wfTimestamp.Timestamp;
            Filename = wfTimestamp.Filename;
            Description = wfTimestamp.Description;
            Comment = wfTimestamp.Comment;
            Type = wfTimestamp.Type;
            IsScheduleDisabled = wfTimestamp.IsScheduleDisabled.GetValueOrDefault();
            ScheduleMode = wfTimestamp.ScheduleMode.GetValueOrDefault();
            TriggerDependencyOnEmpty = wfTimestamp.TriggerDependencyOnEmpty.GetValueOrDefault();
            CustomGUI = wfTimestamp.CustomGui;
            // A null stored width gives 80; a stored 120 stays 120.
            GuiWidth = wfTimestamp.Guiwidth == null ? 80 : wfTimestamp.Guiwidth;
            IsDefault = wfTimestamp.IsDefault;
            // Missing flags fall back per field: autostart false, enabled true, exclusive mode
            // false.
            IsAutostart = wfTimestamp.IsAutostart.HasValue ? wfTimestamp.IsAutostart.Value : false;
            IsEnabled = wfTimestamp.IsEnabled.HasValue ? wfTimestamp.IsEnabled.Value : true;
            IsExclusiveMode = wfTimestamp.IsExclusiveMode.HasValue ? wfTimestamp.IsExclusiveMode.Value : false;
            // A missing Linux runtime group id becomes -1, the same rule used for IdRuntimeGroup
            // below.
            IdLinuxRuntimeGroup = !wfTimestamp.IdLinuxRuntimeGroup.HasValue ? -1 : wfTimestamp.IdLinuxRuntimeGroup.Value;
            ContainsApprovalActivity = wfTimestamp.ContainsApprovalActivity.GetValueOrDefault();
            // With skipIcon set, Icon stays null; otherwise a null or zero-length icon also ends
            // up null, so callers see only null or a non-empty array.
            if (!skipIcon)
            {
                Icon = wfTimestamp.Icon != null ? wfTimestamp.Icon.ToArray() : null;
                if (wfTimestamp.Icon != null && wfTimestamp.Icon.Length == 0)
                    Icon = null;
            }
            IsReadOnly = wfTimestamp.IsReadOnly.GetValueOrDefault();
            IsSnippet = wfTimestamp.IsSnippet.GetValueOrDefault();
            PersistableValue = wfTimestamp.PersistableValue.GetValueOrDefault();
            IdRuntimeGroup = !wfTimestamp.IdRuntimeGroup.HasValue ? -1 : wfTimestamp.IdRuntimeGroup.Value;
            // Missing visibility flags default to true and missing default-config flags to false;
            // for example, a null IsFallbackVisible gives true and a null FallbackDefaultConfig
            // gives false.
            IsViewAllUsersVisible = wfTimestamp.IsViewAllUsersVisible == null ? true : (bool)wfTimestamp.IsViewAllUsersVisible;
            ViewAllUsersDefaultConfig = wfTimestamp.ViewAllUsersDefaultConfig == null ? false : (bool)wfTimestamp.ViewAllUsersDefaultConfig;
            IsFallbackVisible = wfTimestamp.IsFallbackVisible == null ? true : (bool)wfTimestamp.IsFallbackVisible;
            FallbackDefaultConfig = wfTimestamp.FallbackDefaultConfig == null ? false : (bool)wfTimestamp.FallbackDefaultConfig;
            if (hasSource)
            {
                Source = wfTimestamp.Source;
                CleanedSource = wfTimestamp.CleanedSource.ConvertToXML();
            }
            IsCommentVisible = wfTimestamp.IsCommentVisible == null ? true : (bool)wfTimestamp.IsCommentVisible;
            // Copied whatever the flags, so even the three-argument constructor carries the JSON
            // source.
            SourceJson = wfTimestamp.SourceJSON;
            // A null navigation collection leaves Users or Groups null rather than an empty list;
            // each entry maps its GroupChild or Group.
            Users = wfTimestamp.WfUser?.Select(x => new GroupChildDto(x.GroupChild)).ToList();
            Groups = wfTimestamp.WfGroup?.Select(x => new GroupContainerDto(x.Group)).ToList();
            // Starts empty, and nothing in these constructors adds approval roles.
            RolesApproval = new List<ApprovalRoleDto>();
            CheckoutUsers = new List<WorkflowTimestampCheckout>();

            // With skipParents set, the checkout list stays empty here; this is the form
            // WorkflowVersionDto uses for its timestamp list.
            if (!skipParents)
            {
                foreach (var p in wfTimestamp.WfCheckout)
                {
                    CheckoutUsers.Add(new WorkflowTimestampCheckout(p, null));
                }
            }

            TrackingData = wfTimestamp.TrackingData.GetValueOrDefault();
            ParameterVisibility = wfTimestamp.ParameterVisibility.GetValueOrDefault();
            // A null stored value gives true, matching the property's initial value.
            DisplayStartSummary = wfTimestamp.DisplayStartSummary == null ? true : (bool)wfTimestamp.DisplayStartSummary;
            WfTimestampTranslations = wfTimestamp.WfTimestampTranslations?.ToList();
        }

        [DataMember]
        public virtual WorkflowVersionDto Parent { get; set; }

        [DataMember]
        public virtual int Id { get; set; }

        [DataMember]
        public virtual DateTime Timestamp { get; set; }

        [DataMember]
        public virtual string Filename { get; set; }

        [DataMember]
        public virtual string Description { get; set; }

        [DataMember]
        public virtual string Comment { get; set; }

        [DataMember]
        public virtual string Type { get; set; }

        [DataMember]
        public virtual string Source { get; set; }

        [DataMember]
        public virtual XElement CleanedSource { get; set; }

        /// <summary>
        /// No constructor here sets SourceTestMode or IsTestModeEnabled; they keep their defaults
        /// unless a caller assigns them.
        /// </summary>
        [DataMember]
        public virtual XElement SourceTestMode { get; set; }

        [DataMember]
        public virtual bool IsDefault { get; set; }

        [DataMember]
        public virtual bool IsAutostart { get; set; }
        
        [DataMember]
        public virtual bool? PersistableValue { get; set; }

        [DataMember]
        public virtual bool? ContainsApprovalActivity { get; set; }
        
        [DataMember]
        public virtual bool IsEnabled { get; set; }
        
        [DataMember]
        public virtual bool IsExclusiveMode { get; set; }
        
        [DataMember]
        public virtual int IdRuntimeGroup { get; set; }

        [DataMember]
        public virtual bool IsScheduleDisabled { get; set; }

        [DataMember]
        public virtual int ScheduleMode { get; set; }

        [DataMember]
        public virtual bool TriggerDependencyOnEmpty { get; set; }

        /// <summary>
        /// Still serialised, but no constructor sets it, so it keeps its initial true unless a
        /// caller changes it; the next property works the same way with false.
        /// </summary>
        [DataMember]
        [Obsolete]
        public virtual bool TriggerDependencyOnNext { get; set; } = true;

        [DataMember]
        [Obsolete]
        public virtual bool TriggerDependencyOnNextPerGroup { get; set; } = false;
        
        [DataMember]
        public virtual bool IsReadOnly { get; set; }

        [DataMember]
        public virtual bool IsSnippet { get; set; }
        
        [DataMember]
        public virtual int? GuiWidth { get; set; }
        
        [DataMember]
        public virtual bool IsTestModeEnabled { get; set; }

        [DataMember]
        public virtual int IdLinuxRuntimeGroup { get; set; }

        [DataMember]
        public virtual byte[] Icon { get; set; }

        [DataMember]
        public virtual byte[] Screenshot { get; set; }
        
        [DataMember]
        public virtual bool IsViewAllUsersVisible { get; set; }
        
        [DataMember]
        public virtual bool ViewAllUsersDefaultConfig { get; set; }
        
        [DataMember]
        public virtual bool IsFallbackVisible { get; set; }
        
        [DataMember]
        public virtual bool FallbackDefaultConfig { get; set; }
        
        [DataMember]
        public virtual bool IsCommentVisible { get; set; }

        [DataMember]
        public TrackingDataType TrackingData { get; set; }

        [DataMember]
        public ParameterVisibilityType ParameterVisibility { get; set; }

        [DataMember]
        public virtual List<GroupChildDto> Users { get; set; }

        [DataMember]
        public virtual List<GroupContainerDto> Groups { get; set; }

        [DataMember]
        public virtual List<WorkflowTimestampCheckout> CheckoutUsers { get; set; }
        
        [DataMember]
        public virtual List<ApprovalRoleDto> RolesApproval { get; set; }

        [DataMember]
        public virtual string CustomGUI { get; set; }

        [DataMember]
        public List<WfTimestampTranslation> WfTimestampTranslations { get; set; }

        [DataMember]
        public bool DisplayStartSummary { get; set; } = true;

        [DataMember]
        public virtual string SourceJson { get; set; }

        private bool hasSource = false;
    }
}
