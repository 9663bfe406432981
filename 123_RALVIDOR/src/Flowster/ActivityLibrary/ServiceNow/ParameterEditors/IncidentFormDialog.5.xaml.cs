/*
 * Builds and checks a ServiceNow connection from Connect activities already in the workflow
 * designer, reads the edited activity's action and incident ID, and shapes the dialog for that
 * action. ExtractActivityConfiguration fills CurrentAction and CurrentIncidentId, and
 * UpdateUIForCurrentAction then uses them. In Get mode it starts TryLoadIncidentData. That load
 * finds a client through TryGetConnectionFromWorkflow, which walks the model tree with
 * FindActivitiesInWorkflow and builds the client in CreateClientFromConnectActivity. The loaded
 * incident fields go into the form and into IncidentData, and txt_Status reports each step, using
 * the WarningBrush, ErrorBrush and SuccessBrush resources.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Activities;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    public partial class IncidentFormDialog : Window
    {
        #region Form Logic and Data Handling

        /// <summary>
        /// Try to get connection from existing connect activities in the workflow
        /// </summary>
        private async System.Threading.Tasks.Task<ServiceNowClient> TryGetConnectionFromWorkflow()
        {
            // The method has no await, so it finishes synchronously and returns an already
            // completed task. Every failure, including a search that finds nothing, comes back as
            // null rather than as an exception.
            try
            {
                // Try to find existing connect activities in the workspace
                var connectDesigners = FindActivitiesInWorkflow(_activityModelItem?.Root, "ConnectDesigner");
                // ConnectDesigner matches are tried first; ConnectAction is only searched when no
                // designer match yields a working client.
                if (connectDesigners?.Count > 0)
                {
                    // Only the first match is tried. The search is depth first with the parent
                    // before its children, so this is the earliest Connect activity in property
                    // order, not necessarily the nearest one.
                    var connectActivity = connectDesigners.First();
                    if (connectActivity != null)
                    {
                        // A null here means missing settings, a failed decryption or a failed
                        // connection test. CreateClientFromConnectActivity has already written the
                        // reason to txt_Status, and the fallback search below can overwrite it.
                        var client = CreateClientFromConnectActivity(connectActivity);
                        if (client != null)
                            return client;
                    }
                }
                
                // Also try to find direct ConnectAction activities (in case they're at root level)
                var connectActions = FindActivitiesInWorkflow(_activityModelItem?.Root, "ConnectAction");
                // The same type-name search runs again from the same root, so a type whose name
                // contains both strings could be found by both searches.
                if (connectActions?.Count > 0)
                {
                    var connectActivity = connectActions.First();
                    if (connectActivity != null)
                    {
                        var client = CreateClientFromConnectActivity(connectActivity);
                        if (client != null)
                            return client;
                    }
                }
                
                return null;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"Error getting connection from workflow: {ex.Message}");
                return null;
            }
        }

        /// <summary>
        /// Find all activities of a specific type in the workflow
        /// </summary>
        private List<System.Activities.Presentation.Model.ModelItem> FindActivitiesInWorkflow(System.Activities.Presentation.Model.ModelItem root, string activityTypeName)
        {
            var result = new List<System.Activities.Presentation.Model.ModelItem>();
            
            try
            {
                // The match is a substring test on the short type name. Searching for
                // "ConnectAction" also matches any type whose name merely contains those letters.
                // A null root produces an empty list.
                if (root?.ItemType?.Name?.Contains(activityTypeName) == true)
                {
                    result.Add(root);
                }

                if (root?.Properties != null)
                {
                    foreach (var prop in root.Properties)
                    {
                        if (prop.Value != null)
                        {
                            // The search descends only through properties declared as Activity or
                            // a subtype, or through collections. Activities reachable only through
                            // other property kinds, such as arguments or variables, are not
                            // visited.
                            if (prop.PropertyType == typeof(System.Activities.Activity) || prop.PropertyType.IsSubclassOf(typeof(System.Activities.Activity)))
                            {
                                var childResults = FindActivitiesInWorkflow(prop.Value, activityTypeName);
                                result.AddRange(childResults);
                            }
                            else if (prop.Collection != null)
                            {
                                // Each collection item is searched whether or not it is an
                                // activity; items whose type name does not match add nothing of
                                // their own.
                                foreach (var item in prop.Collection)
                                {
                                    var childResults = FindActivitiesInWorkflow(item, activityTypeName);
                                    result.AddRange(childResults);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // Any exception in the walk is swallowed. The list holds whatever was collected before
            // the failure, so a partial tree may be searched without any sign of it.
            return result;
        }

        /// <summary>
        /// Create ServiceNow client from an existing Connect activity
        /// </summary>
        private ServiceNowClient CreateClientFromConnectActivity(System.Activities.Presentation.Model.ModelItem connectActivity)
        {
            try
            {
                // Values come from GetPropertyValue, so only literal settings count; a Connect
                // activity whose Instance or UserName is bound to a variable or expression is
                // treated as not configured.
                string instance = GetPropertyValue(connectActivity, "Instance");
                string username = GetPropertyValue(connectActivity, "UserName");
                string passwordBinding = GetPropertyValue(connectActivity, "PasswordBinding");
                string encryptedPassword = GetPropertyValue(connectActivity, "Password");

                if (string.IsNullOrEmpty(instance) || string.IsNullOrEmpty(username))
                    return null; // Connect activity not fully configured

                string password = null;
                
                // PasswordBinding takes priority over Password. If a binding is present but fails
                // to decrypt, Password is not tried as a fallback.
                if (!string.IsNullOrEmpty(passwordBinding))
                {
                    // Decrypt password from binding
                    try
                    {
                        // Both branches decrypt with the same key, taken from Globals; any
                        // decryption exception leaves password null.
                        password = Decrypt.TripleDES(passwordBinding, Globals.GetString(Globals.lsb));
                    }
                    catch (Exception)
                    {
                        // Conversion/decryption failed
                    }
                }
                else if (!string.IsNullOrEmpty(encryptedPassword))
                {
                    try
                    {
                        password = Decrypt.TripleDES(encryptedPassword, Globals.GetString(Globals.lsb));
                    }
                    catch (Exception)
                    {
                        // Conversion/decryption failed
                    }
                }

                // An empty decrypted result is treated the same as a failure, and the method
                // returns null before any network call.
                if (string.IsNullOrEmpty(password))
                {
                    txt_Status.Text = "Connection found but password could not be decrypted";
                    return null;
                }

                // Create client and test connection
                var client = new ServiceNowClient(instance, username, password);
                // The client is returned only if this call does not throw. An exception from the
                // test goes to the catch below, which reports it in txt_Status and returns null.
                client.TestConnection(); // Validate credentials
                return client;
            }
            catch (Exception ex)
            {
                txt_Status.Text = $"Connection test failed: {ex.Message}";
                return null;
            }
        }

        /// <summary>
        /// Get property value from activity
        /// </summary>
        private string GetPropertyValue(System.Activities.Presentation.Model.ModelItem activity, string propertyName)
        {
            try
            {
                // A missing property, or any error while reading it, ends in the null returned at
                // the end of the method.
                var prop = activity.Properties[propertyName];
                if (prop?.Value != null)
                {
                    var value = prop.Value.GetCurrentValue();
                    
                    // Handle InArgument<string>
                    if (value is System.Activities.InArgument<string> inArg)
                    {
                        // Only a literal expression gives a value. Arguments bound to variables or
                        // VB/C# expressions return null, because their value is not known at
                        // design time.
                        if (inArg.Expression is System.Activities.Expressions.Literal<string> literal)
                        {
                            return literal.Value;
                        }
                        return null;
                    }
                    
                    // Handle direct string
                    if (value is string strValue)
                    {
                        return strValue;
                    }
                }
            }
            catch (Exception)
            {
                // Property value could not be retrieved
            }
            
            return null; // Property value could not be retrieved
        }

        /// <summary>
        /// Extract current activity configuration
        /// </summary>
        private void ExtractActivityConfiguration()
        {
            try
            {
                if (_activityModelItem != null)
                {
                    // Get Action property
                    var actionProperty = _activityModelItem.Properties["Action"];
                    // CurrentAction is only overwritten when the stored value really is an
                    // IncidentAction; otherwise it keeps whatever value it had before.
                    if (actionProperty?.Value != null)
                    {
                        var actionValue = actionProperty.Value.GetCurrentValue();
                        if (actionValue is IncidentAction action)
                        {
                            CurrentAction = action;
                        }
                    }

                    // Try to get Incident ID if it's a literal value
                    var incidentIdProperty = _activityModelItem.Properties["IncidentId"];
                    if (incidentIdProperty?.Value != null)
                    {
                        var incidentIdValue = incidentIdProperty.Value.GetCurrentValue();
                        if (incidentIdValue is System.Activities.InArgument<string> arg)
                        {
                            if (arg.Expression is System.Activities.Expressions.Literal<string> literal)
                            {
                                // A literal that holds null becomes an empty string. A non-literal
                                // argument leaves CurrentIncidentId unchanged, so the later UI
                                // code then treats the ID as missing unless it was set earlier.
                                CurrentIncidentId = literal.Value ?? "";
                            }
                        }
                        else if (incidentIdValue is string strValue)
                        {
                            CurrentIncidentId = strValue;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // ServiceNow activity not available
            }
        }

        /// <summary>
        /// Update UI to match current action
        /// </summary>
        private void UpdateUIForCurrentAction()
        {
            try
            {
                // An action value outside these four cases changes nothing. The Create case and
                // the Update case with an ID set the text but not Foreground, so any earlier
                // colour stays.
                switch (CurrentAction)
                {
                    case IncidentAction.Create:
                        Title = "ServiceNow - Create New Incident";
                        txt_Status.Text = "Ready to create new incident - fill out the form below";
                        panel_FormFields.Visibility = Visibility.Visible;
                        txt_JsonPreview.IsEnabled = true;
                        break;

                    case IncidentAction.Update:
                        Title = "ServiceNow - Update Existing Incident";
                        panel_FormFields.Visibility = Visibility.Visible;
                        txt_JsonPreview.IsEnabled = true;
                        
                        if (!string.IsNullOrEmpty(CurrentIncidentId))
                        {
                            txt_Status.Text = $"Ready to update incident: {CurrentIncidentId}";
                        }
                        else
                        {
                            txt_Status.Text = "Update mode - Incident ID will be required";
                            txt_Status.Foreground = FindResource("WarningBrush") as System.Windows.Media.SolidColorBrush;
                        }
                        break;

                    case IncidentAction.Get:
                        Title = "ServiceNow - Get Incident Data";
                        panel_FormFields.Visibility = Visibility.Collapsed;
                        // Get and Delete hide the form fields and disable the JSON preview,
                        // because those actions need only the incident ID.
                        txt_JsonPreview.IsEnabled = false;
                        
                        if (!string.IsNullOrEmpty(CurrentIncidentId))
                        {
                            txt_Status.Text = $"Ready to retrieve incident: {CurrentIncidentId}";
                            // Trigger data load
                            _ = TryLoadIncidentData(CurrentIncidentId);
                        }
                        else
                        {
                            txt_Status.Text = "Get mode - Incident ID is required";
                            txt_Status.Foreground = FindResource("WarningBrush") as System.Windows.Media.SolidColorBrush;
                        }
                        break;

                    case IncidentAction.Delete:
                        Title = "ServiceNow - Delete Incident";
                        panel_FormFields.Visibility = Visibility.Collapsed;
                        txt_JsonPreview.IsEnabled = false;
                        
                        if (!string.IsNullOrEmpty(CurrentIncidentId))
                        {
                            txt_Status.Text = $"Ready to delete incident: {CurrentIncidentId}";
                            txt_Status.Foreground = FindResource("ErrorBrush") as System.Windows.Media.SolidColorBrush;
                        }
                        else
                        {
                            txt_Status.Text = "Delete mode - Incident ID is required";
                            txt_Status.Foreground = FindResource("WarningBrush") as System.Windows.Media.SolidColorBrush;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                txt_Status.Text = $"Error updating UI for current action: {ex.Message}";
                txt_Status.Foreground = FindResource("ErrorBrush") as System.Windows.Media.SolidColorBrush;
            }
        }

        /// <summary>
        /// Show ServiceNow error
        /// </summary>
        private void ShowServiceNowError(string errorMessage)
        {
            txt_Status.Text = errorMessage;
            txt_Status.Foreground = FindResource("ErrorBrush") as System.Windows.Media.SolidColorBrush;
        }

        /// <summary>
        /// Try to load incident data if we have a valid ID
        /// </summary>
        private async System.Threading.Tasks.Task TryLoadIncidentData(string incidentId)
        {
            // Only IDs of exactly 32 characters are fetched. A display number such as "INC0010001"
            // (10 characters) returns silently, leaving the "Ready to retrieve" status from
            // UpdateUIForCurrentAction in place.
            if (string.IsNullOrEmpty(incidentId) || incidentId.Length != 32)
                return;

            try
            {
                txt_Status.Text = $"Loading incident data for: {incidentId}...";
                txt_Status.Foreground = FindResource("WarningBrush") as System.Windows.Media.SolidColorBrush;
                
                // Try to create client connection from existing activities
                var client = await TryGetConnectionFromWorkflow();
                if (client != null)
                {
                    // Add delay to show loading state
                    await System.Threading.Tasks.Task.Run(() => System.Threading.Thread.Sleep(1000));
                    
                    // An empty response, or one without a result member, falls through both ifs
                    // and leaves the loading message on screen.
                    var response = client.MakeRequest($"table/incident/{incidentId}", HttpMethod.Get, null);
                    if (!string.IsNullOrEmpty(response))
                    {
                        // Parse the response and extract the incident data
                        var responseData = JsonConvert.DeserializeObject<dynamic>(response);
                        if (responseData?.result != null)
                        {
                            var incidentInfo = new System.Collections.Generic.Dictionary<string, object>();
                            
                            // Extract all properties except links
                            foreach (var prop in ((Newtonsoft.Json.Linq.JObject)responseData.result).Properties())
                            {
                                // Null-valued fields are dropped and every remaining value is
                                // stored as text. For {"number":"INC1","assigned_to":null} the
                                // dictionary holds only number = "INC1"; nested objects become
                                // their JSON text.
                                if (prop.Value != null && prop.Value.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                                {
                                    incidentInfo[prop.Name] = prop.Value.ToString();
                                }
                            }
                            
                            // The form is filled first. IncidentData is then replaced with the
                            // same dictionary as indented JSON, and UpdateJsonPreview runs after
                            // that so the preview shows the new value.
                            LoadDataIntoForm(incidentInfo);
                            
                            // Also update the hidden JSON data property
                            IncidentData = JsonConvert.SerializeObject(incidentInfo, Formatting.Indented);
                            UpdateJsonPreview();
                            
                            // Fields that are absent from the result show as "N/A" in the success
                            // message.
                            string shortDesc = responseData.result.short_description?.ToString() ?? "N/A";
                            string state = responseData.result.state?.ToString() ?? "N/A";
                            txt_Status.Text = $"Loaded incident: {shortDesc} (State: {state})";
                            txt_Status.Foreground = FindResource("SuccessBrush") as System.Windows.Media.SolidColorBrush;
                        }
                    }
                }
                else
                {
                    txt_Status.Text = "Cannot load incident data - no ServiceNow connection available";
                    txt_Status.Foreground = FindResource("WarningBrush") as System.Windows.Media.SolidColorBrush;
                }
            }
            catch (Exception ex)
            {
                txt_Status.Text = $"Failed to load incident data: {ex.Message}";
                txt_Status.Foreground = FindResource("ErrorBrush") as System.Windows.Media.SolidColorBrush;
            }
        }

        /// <summary>
        /// Helper method to extract incident ID from ServiceNow response
        /// </summary>
        public static string ExtractIncidentIdFromResponse(string response)
        {
            try
            {
                if (string.IsNullOrEmpty(response))
                    return null;

                var responseObj = JsonConvert.DeserializeObject<dynamic>(response);
                // For {"result":{"sys_id":"abc"}} this returns "abc". A missing result or sys_id
                // gives null, and so do malformed JSON and any other exception, through the catch.
                return responseObj?.result?.sys_id?.ToString();
            }
            catch
            {
                return null;
            }
        }

        #endregion
    }
}
