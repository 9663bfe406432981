/*
 * Assigns one license SKU to Azure AD users and groups as a workflow activity, with the option of
 * turning off some of its service plans. Execute checks the inputs on the workflow thread, creates
 * a bookmark and passes a delegate to BookmarkThread. That delegate resolves group names to ids
 * and maps SKU and plan names to GUIDs using the predefined list from LicenseHelper. It then calls
 * AddLicense and, in its finally block, writes Success and resumes the bookmark. Success is true
 * only when AddLicense returns an empty error list.
 */
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Helpers;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Models;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using YesNo = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("License Add")]
    [CustomDescription("Add a license for specific users and/or groups in Azure Active Directory")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/License Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.TokenGetDesigner))]
    public class LicenseAdd : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as object so any value can be bound. Execute continues only when the value is an
        /// AzureADConnectionToken; otherwise it may record an error and returns without throwing.
        /// </summary>
        [RequiredArgument, Category("Connection"), DisplayName("AzureAD ConnectionToken"), Description("Input the AzureAD Connection Token that you got from the AzureAD activity \'TokenGet\'."), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        /// <summary>
        /// None of the three target lists is required on its own, but Execute throws when all three
        /// are null or whitespace.
        /// </summary>
        [Category("License Settings"), DisplayName("Usernames (UPNs)"), Description("Input a comma separated list of upns for whom to perform the license assignment."), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Usernames { get; set; }

        [Category("License Settings"), DisplayName("Group Display Names"), Description("Input a comma separated list of group names for whom to perform the license assignment. Optional if group id is given."), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> GroupNames { get; set; }

        [Category("License Settings"), DisplayName("Group IDs"), Description("Input a comma separated list of group ids for whom to perform the license assignment. Optional if group name is given."), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> GroupIds { get; set; }

        /// <summary>
        /// A value that parses as a GUID is used as it is. Otherwise it must equal the Name or
        /// StringId of a predefined SKU, ignoring case.
        /// </summary>
        [RequiredArgument, Category("License Settings"), DisplayName("Added Sku"), Description("Input the id, string id or friendly name of the stock keeping unit that shall be added to the specified users/groups."), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> AddedSku { get; set; }

        /// <summary>
        /// Non-GUID entries are looked up only among the service plans of the chosen SKU. So if the
        /// SKU is given as a GUID that is not in the predefined list, no named plan can match.
        /// </summary>
        [Category("License Settings"), DisplayName("Disabled Service Plans"), Description("Input a comma separated list of service plan ids, string ids or friendly names that shall be disabled for these users/groups. Those value types can be mixed."), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DisabledPlans { get; set; }

        [Category("Read-Only Output"), DisplayName("Success"), Description("Outputs true, if the operation was successful and false, if there where errors."), ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        public LicenseAdd()
        {
            // Set for every instance, since Execute waits on a bookmark that only the worker
            // delegate resumes.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity returns before reading any argument, so Success is never
            // assigned.
            if (this.Enabled != YesNo.Yes.ToString()) return;

            if (ConnectionToken.Get(context) is AzureADConnectionToken connectionToken)
            {
                try
                {
                    var usernames = Usernames.Get(context);
                    var groupNames = GroupNames.Get(context);
                    var groupIds = GroupIds.Get(context);

                    // Validation errors thrown here happen before the bookmark exists, so they
                    // reach ThrowException below rather than the worker's catch.
                    if (string.IsNullOrWhiteSpace(usernames) && string.IsNullOrWhiteSpace(groupNames) && string.IsNullOrWhiteSpace(groupIds)) throw new Exception("Please provide either username or groups or both.");

                    var sku = AddedSku.Get(context);
                    // Null becomes an empty string, so the later Split yields no entries and no
                    // plans are disabled.
                    var disabledPlans = DisabledPlans.Get(context) ?? String.Empty;

                    var bookmarkId = this.CreateBookmark(context);

                    // Captured by the delegate and set only from the AddLicense result, so any
                    // earlier exception leaves it false for the finally block.
                    var success = false;

                    this.BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() =>
                    {
                        try
                        {
                            // Tasks are waited on with .Result, which blocks the worker thread and
                            // not the workflow thread.
                            var predefinedSkus = LicenseHelper.GetSKUsFromLicenseFile().Result;
                            IAzureADGroupService adGroupService = new AzureADGroupService(connectionToken);
                            IAzureADLicenseService licenseService = new AzureADLicenseService(connectionToken);

                            var groups = new List<string>();

                            // Example: " g1, g2,,g3" splits into three entries (the empty one is
                            // dropped), which are trimmed to "g1", "g2" and "g3".
                            if (!(groupIds is null)) groups.AddRange(groupIds.Split(new[] { ',', }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()));
                            // Each name costs one GetGroupIdByName call. The returned ids are
                            // appended after any ids from GroupIds, and duplicates are kept.
                            if (!(groupNames is null)) groups.AddRange(groupNames.Split(new[] { ',', }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).Select(x => adGroupService.GetGroupIdByName(x).Result).ToList());

                            var users = new List<string>();

                            if (!(usernames is null)) users.AddRange(usernames.Split(new[] { ',', }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()));

                            SKU matchedSku = null;
                            // Example: "ENTERPRISEPACK" fails TryParse, matches a predefined SKU
                            // by Name or StringId, and skuGuid takes that SKU's Guid. When a GUID
                            // is given, matchedSku stays null.
                            if (!Guid.TryParse(sku, out Guid skuGuid))
                            {
                                matchedSku = predefinedSkus.FirstOrDefault(x => x.Name.Equals(sku, StringComparison.InvariantCultureIgnoreCase) || x.StringId.Equals(sku, StringComparison.InvariantCultureIgnoreCase));
                                if (matchedSku is null) throw new Exception($"Sku could not be matched to predefined skus: {sku}");
                                skuGuid = matchedSku.Guid;
                            }

                            var disabledPlanIds = new List<Guid>();
                            
                            // Splits on commas only and, unlike the user and group lists, does not
                            // trim the entries before the name lookup.
                            foreach (var disabledPlan in disabledPlans.Split(new[] { ",", }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                if (!Guid.TryParse(disabledPlan, out Guid disabledPlanGuid))
                                {
                                    // Uses matchedSku when the SKU came from a name; otherwise it
                                    // finds the predefined SKU with the same GUID. The plan must
                                    // then equal one of that SKU's plan Names or FriendlyNames,
                                    // ignoring case.
                                    var matchedDisabled = (matchedSku ?? predefinedSkus.FirstOrDefault(x => x.Guid == skuGuid))?.ServicePlans.FirstOrDefault(x => x.Name.Equals(disabledPlan, StringComparison.InvariantCultureIgnoreCase) || x.FriendlyName.Equals(disabledPlan, StringComparison.InvariantCultureIgnoreCase));
                                    // The first entry that cannot be matched stops the run before
                                    // AddLicense is called, so nothing is assigned.
                                    if (matchedDisabled is null) throw new Exception($"Service plan could not be matched to predefined service plans from sku: {disabledPlan}");
                                    disabledPlanGuid = matchedDisabled.Guid;
                                }

                                disabledPlanIds.Add(disabledPlanGuid);
                            }

                            var errors = licenseService.AddLicense(users, groups, skuGuid, disabledPlanIds).Result;
                            // The error list holds messages, and success means the list came back
                            // empty.
                            success = errors.Count == 0;

                            if (this.TrackOutputs == YesNo.Yes.ToString())
                            {
                                if (success)
                                {
                                    this.BookmarkTrackData(bookmarkId, $"{this.GetType().Name} did execute successfully!");
                                }
                                else
                                {
                                    // Each error message becomes its own tracking entry under the
                                    // bookmark.
                                    errors.ForEach(p => this.BookmarkTrackData(bookmarkId, p));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The exception is recorded only when tracking is on. It is not
                            // rethrown, so the workflow goes on with Success false.
                            if (this.TrackOutputs == YesNo.Yes.ToString()) this.BookmarkTrackData(bookmarkId, $"{this.GetType().Name} did not execute successfully. | Exception -> '{ex}'");
                        }
                        finally
                        {
                            // Runs on every path once the delegate starts, so Success is always
                            // written and the bookmark always resumed.
                            this.BookmarkSetValue(bookmarkId, Success, success);
                            this.ResumeBookmark(bookmarkId);
                        }
                    }));
                }
                catch (Exception ex)
                {
                    // Catches only failures up to and including the BookmarkThread call;
                    // exceptions inside the delegate are handled there.
                    this.ThrowException(context, ex, "Execute");
                }
            }
            else
            {
                // No exception is raised for an unusable token. With tracking off, the activity
                // ends silently and Success is not assigned.
                if (this.TrackOutputs == YesNo.Yes.ToString()) this.TrackData("Error", "AzureADConnectionToken could not be retrieved. Please check your input parameters!", context);
            }
        }
    }
}
