/*
 * Removes one or more license SKUs from Azure AD users and groups as a workflow activity. Inputs
 * are checked on the workflow thread, then a bookmark is created and a delegate does the directory
 * calls through BookmarkThread. The delegate resolves group names to ids and maps each SKU entry
 * to a GUID. It then calls RemoveLicenses and, in its finally block, writes Success and resumes
 * the bookmark. Success is the boolean RemoveLicenses returns, or false if anything throws first.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("License Remove")]
    [CustomDescription("Remove licenses for specific users and/or groups in Azure Active Directory")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/License Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.TokenGetDesigner))]
    public class LicenseRemove : RALVIDORActivityBase
    {
        /// <summary>
        /// Bound as object; Execute goes on only when the value is an AzureADConnectionToken.
        /// </summary>
        [RequiredArgument, Category("Connection"), DisplayName("AzureAD ConnectionToken"), Description("Input the AzureAD Connection Token that you got from the AzureAD activity \'TokenGet\'."), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        [Category("License Settings"), DisplayName("Usernames (UPNs)"), Description("Input a comma separated list of upns for whom to perform the license assignment."), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Usernames { get; set; }

        [Category("License Settings"), DisplayName("Group Display Names"), Description("Input a comma separated list of group names for whom to perform the license assignment. Optional if Group ID is given."), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> GroupNames { get; set; }

        [Category("License Settings"), DisplayName("Group IDs"), Description("Input a comma separated list of group ids for whom to perform the license assignment. Optional if Group Name is given."), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> GroupIds { get; set; }

        /// <summary>
        /// Entries may mix GUIDs with the Names or StringIds of predefined SKUs. Each non-GUID
        /// entry must match a SKU, or the whole run fails.
        /// </summary>
        [RequiredArgument, Category("License Settings"), DisplayName("Removed Sku IDs"), Description("Input the comma separated list of sku ids, string ids or friendly names that shall be removed from the specified users/groups. Those value types can be mixed."), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> RemoveSkuIds { get; set; }

        [Category("Read-Only Output"), DisplayName("Success"), Description("Outputs true, if the operation was successful and false, if there where errors."), ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        public LicenseRemove()
        {
            // Needed because Execute leaves a bookmark open that only the worker delegate resumes.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Returns before any argument is read, so Success is not assigned when the activity is
            // disabled.
            if (this.Enabled != YesNo.Yes.ToString()) return;

            if (ConnectionToken.Get(context) is AzureADConnectionToken connectionToken)
            {
                try
                {
                    var usernames = Usernames.Get(context);
                    var groupNames = GroupNames.Get(context);
                    var groupIds = GroupIds.Get(context);

                    // Throws before the bookmark is created, so the error goes to ThrowException
                    // below.
                    if (string.IsNullOrWhiteSpace(usernames) && string.IsNullOrWhiteSpace(groupNames) && string.IsNullOrWhiteSpace(groupIds)) throw new Exception("Please provide either username or groups or both.");
                    var skus = RemoveSkuIds.Get(context);
                    // Only null is rejected here. An empty string gives an empty SKU list, and a
                    // whitespace-only value fails later in the SKU lookup.
                    if (skus is null) throw new Exception("Please provide at least one sku id to remove.");

                    var bookmarkId = this.CreateBookmark(context);

                    // Captured by the delegate; it stays false unless RemoveLicenses returns true.
                    var success = false;

                    this.BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() =>
                      {
                          try
                          {
                              var predefinedSkus = LicenseHelper.GetSKUsFromLicenseFile().Result;
                              IAzureADGroupService adGroupService = new AzureADGroupService(connectionToken);
                              IAzureADLicenseService licenseService = new AzureADLicenseService(connectionToken);

                              var groups = new List<string>();

                              // Unlike LicenseAdd, entries are split on commas without trimming,
                              // so "g1, g2" passes " g2" with its leading space.
                              if (!(groupIds is null)) groups.AddRange(groupIds.Split(new[] { ",", }, StringSplitOptions.RemoveEmptyEntries));
                              // One GetGroupIdByName call per name; the resolved ids are appended
                              // after the explicit ids.
                              if (!(groupNames is null)) groups.AddRange(groupNames.Split(new[] { ",", }, StringSplitOptions.RemoveEmptyEntries).Select(x => adGroupService.GetGroupIdByName(x).Result).ToList());

                              var users = new List<string>();

                              if (!(usernames is null)) users.AddRange(usernames.Split(new[] { ",", }, StringSplitOptions.RemoveEmptyEntries));

                              var skuIds = new List<Guid>();
                              // Example: "ENTERPRISEPACK,<guid>" gives two GUIDs. The first comes
                              // from the predefined SKU whose Name or StringId matches, ignoring
                              // case, and the second is parsed directly.
                              foreach (var sku in skus.Split(new[] { ",", }, StringSplitOptions.RemoveEmptyEntries))
                              {
                                  if (!Guid.TryParse(sku, out Guid skuGuid))
                                  {
                                      var matchedSku = predefinedSkus.FirstOrDefault(x => x.Name.Equals(sku, StringComparison.InvariantCultureIgnoreCase) || x.StringId.Equals(sku, StringComparison.InvariantCultureIgnoreCase));
                                      // The first unmatched entry throws and skips RemoveLicenses,
                                      // so nothing is removed.
                                      if (matchedSku is null) throw new Exception($"Sku could not be matched to predefined skus: {sku}");
                                      skuGuid = matchedSku.Guid;
                                  }
                                  skuIds.Add(skuGuid);
                              }

                              // Waited on with .Result; the returned boolean becomes Success
                              // without further checks.
                              success = licenseService.RemoveLicenses(users, groups, skuIds).Result;

                              // This message is tracked whenever RemoveLicenses returns without
                              // throwing, whatever boolean it returned.
                              if (this.TrackOutputs == YesNo.Yes.ToString()) this.BookmarkTrackData(bookmarkId, $"{this.GetType().Name} did execute successfully!");
                          }
                          catch (Exception ex)
                          {
                              // Recorded only when tracking is on and not rethrown, so the
                              // workflow continues with Success false.
                              if (this.TrackOutputs == YesNo.Yes.ToString()) this.BookmarkTrackData(bookmarkId, $"{this.GetType().Name} did not execute successfully. | Exception -> '{ex}'");
                          }
                          finally
                          {
                              // Runs on every path once the delegate starts, writing Success and
                              // resuming the bookmark.
                              this.BookmarkSetValue(bookmarkId, Success, success);
                              this.ResumeBookmark(bookmarkId);
                          }
                      }));
                }
                catch (Exception ex)
                {
                    // Handles only failures before and during the BookmarkThread call; exceptions
                    // inside the delegate are caught there.
                    this.ThrowException(context, ex, "Execute");
                }
            }
            else
            {
                // No exception is raised for an unusable token. With tracking off, nothing is
                // recorded and Success is not assigned.
                if (this.TrackOutputs == YesNo.Yes.ToString()) this.TrackData("Error", "AzureADConnectionToken could not be retrieved. Please check your input parameters!", context);
            }
        }
    }
}
