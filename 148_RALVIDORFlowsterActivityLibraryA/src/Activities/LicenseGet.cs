/*
 * Reads the license SKUs of the Azure AD tenant behind a connection token and returns them,
 * together with their service plans, as two flattened key/value lists. Execute checks the Enabled
 * flag and the token, creates a bookmark, and hands the blocking service calls to BookmarkThread.
 * Inside that callback both outputs start empty, are filled from one SKU query, and are written
 * back through the bookmark in a finally block. ResumeBookmark is the last step, so the workflow
 * only continues after both outputs are set and any tracking lines have been written.
 */
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    /// <summary>
    /// Workflow activity that holds no state of its own between runs; everything it returns goes
    /// through the two OutArgument properties, set via the bookmark.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("License Get")]
    [CustomDescription("Get the license for a connection to Azure Active Directory. Authenticate using Client Secret / ID or a valid certificate")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/License Management")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(Designers.TokenGetDesigner))]
    public class LicenseGet : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as object so any workflow variable can be bound, but Execute only accepts an
        /// AzureADConnectionToken instance.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        /// <summary>
        /// One inner list per SKU, each a set of field-name/value pairs produced by
        /// FlattenSkusAsKeyValuePairs.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("SKU List")]
        [Description("Outputs a 'List<List<KeyValuePair<string, string>>>' with the skus associated with the token. Each sku contains: CapabilityStatus, ConsumedUnits, SkuId, SkuPartNumber, AppliesTo, Id, ODataType, PrePaidUnits_Enabled, PrePaidUnits_Suspended, PrePaidUnits_Warning, PrePaidUnits_ODataType")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<List<KeyValuePair<string, string>>>> SkuList { get; set; }

        /// <summary>
        /// One inner list per service plan across all SKUs; the sku_id pair links a plan back to
        /// its entry in SkuList.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Serviceplan List")]
        [Description("Outputs a 'List<List<KeyValuePair<string, string>>>' with the serviceplans for all skus associated with the token. Each serviceplan contains: ServicePlanId, ServicePlanName, ProvisioningStatus, AppliesTo, ODataType, sku_id")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<List<KeyValuePair<string, string>>>> ServicePlanList { get; set; }

        public LicenseGet()
        {
            // Execute parks the workflow on a bookmark, which needs the activity to be allowed to
            // go idle.
            this._CanInduceIdle = true;
        }
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes, nothing runs and neither output is assigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // The "as" cast turns a missing value or an object of any other type into null,
                // which is handled by the else branch below.
                var token = this.ConnectionToken.Get(context) as AzureADConnectionToken;
                if (token != null)
                {
                    try
                    {
                        // The bookmark id is captured by the callback and passed to every
                        // tracking, output and resume call made inside it.
                        var bookmarkId = CreateBookmark(context);
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            // Both lists start empty so the finally block always writes a non-null
                            // value, even when the service call throws.
                            List<List<KeyValuePair<string, string>>> skuOutput = new List<List<KeyValuePair<string, string>>>();
                            List<List<KeyValuePair<string, string>>> servicePlanOutput = new List<List<KeyValuePair<string, string>>>();
                            try
                            {
                                IAzureADLicenseService azureADLicenseService = new AzureADLicenseService(token);
                                // Blocks on the async call with .Result; one SKU list feeds both
                                // flattening calls, so only a single query is made.
                                var skuList = azureADLicenseService.GetListOfSkus().Result;
                                skuOutput = azureADLicenseService.FlattenSkusAsKeyValuePairs(skuList).Result;
                                servicePlanOutput = azureADLicenseService.FlattenSkusServicePlansAsKeyValuePairs(skuList).Result;
                                // Exactly one summary line is tracked when TrackOutputs is Yes: a
                                // success line for one or more SKUs, a "no skus" line for zero.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && skuList.Count > 0)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully!");
                                }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && skuList.Count <= 0)
                                {
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " There are no skus to be returned!");
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure is only recorded in tracking; it is not rethrown, so
                                // the outputs stay as the empty lists.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, String.Format("{0} did not execute successfully. | Exception -> '{1}'", this.GetType().Name, ex));
                                }
                            }
                            finally
                            {
                                // Outputs are set before ResumeBookmark below, so the resumed
                                // workflow sees them.
                                this.BookmarkSetValue(bookmarkId, this.SkuList, skuOutput);
                                this.BookmarkSetValue(bookmarkId, this.ServicePlanList, servicePlanOutput);
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && skuOutput.Count > 0)
                                {
                                    foreach (List<KeyValuePair<string, string>> skuMap in skuOutput)
                                    {
                                        // Each SKU becomes one tracking entry, e.g. "Sku:
                                        // \nCapabilityStatus: Enabled\nConsumedUnits: 5\n" for a
                                        // SKU with those two pairs.
                                        string skuString = "Sku: \n";
                                        foreach (KeyValuePair<string, string> column in skuMap)
                                        {
                                            skuString = skuString + column.Key + ": " + column.Value + "\n";
                                        }
                                        BookmarkTrackData(bookmarkId, skuString ?? "");
                                        skuString = "";
                                    }
                                }
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && servicePlanOutput.Count > 0)
                                {
                                    foreach (List<KeyValuePair<string, string>> spMap in servicePlanOutput)
                                    {
                                        string spString = "Service Plan: \n";
                                        foreach (KeyValuePair<string, string> column in spMap)
                                        {
                                            spString = spString + column.Key + ": " + column.Value + "\n";
                                        }
                                        BookmarkTrackData(bookmarkId, spString ?? "");
                                        spString = "";
                                    }
                                }
                                // Resuming last lets the workflow continue only after the outputs
                                // and tracking lines are in place.
                                this.ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        // Reached by errors raised while creating the bookmark or starting
                        // BookmarkThread, before any callback handling applies.
                        this.ThrowException(context, ex, "Execute");
                    }
                }
                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    // With an unusable token and TrackOutputs not Yes, the activity ends with no
                    // output and no message.
                    this.TrackData("Error", "AzureADConnectionToken could not be retrieved. Please check your input parameters!", context);
                }
            }
        }
    }
}
