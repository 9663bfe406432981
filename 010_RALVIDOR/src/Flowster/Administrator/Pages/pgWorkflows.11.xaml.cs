/*
 * Implements part of the workflow administration page: cloning a workflow version with its
 * scripts, parameters, approval mapping and an optional profile, setting a version's schedule mode
 * and disabled state, configuring and toggling test mode, and filling the preview and snippet
 * tabs. Handlers read the current selection from W_treeWorkflows or m_SelectedWorkflow and send
 * each change straight to ServiceInterface, so the page keeps little state of its own beyond
 * lastSelectedTab and the preview image. Cloning runs its service calls on a BackgroundWorker and
 * sends progress-ring and tree updates back through the application dispatcher. ApplyProfile runs
 * inside that clone path, after the new version's parameters have been copied, because it reads
 * them back from the database.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Administrator.Dialogs;
using Microsoft.Win32;
using System;
using System.Activities.XamlIntegration;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Xml;
using ICSharpCode.AvalonEdit;
using System.Xml.Linq;
using System.Text;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using System.Security.Cryptography;


namespace RALVIDOR.Flowster.Administrator.Pages
{
  public partial class pgWorkflows : Page
  {

    /// <summary>
    /// Merges a profile's parameter settings into the stored parameters of timestamp tsp and saves
    /// them. It adds missing virtual parameters, copies settings onto parameters matched by name
    /// and type, remaps dependencies to this timestamp's IDs, renumbers order within each group,
    /// and then saves every parameter and its test values.
    /// </summary>
    private void ApplyProfile(List<WorkflowParameter_DTO> parametersToLoad, RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowTimestamp tsp)
    {
        var workflowParameters = ServiceInterface.GetParametersFromDB(tsp.ID_Timestamp).OrderBy(a => a.OrderIndex).ToList();
        foreach (var param in parametersToLoad)
        {
            // Only virtual parameters are inserted, and only when no stored parameter has the same
            // name. Non-virtual profile entries with no stored match are ignored.
            if (param.IsVirtual && !workflowParameters.Any(p => p.Name.Equals(param.Name)))
            {
                param.WFID = tsp.ID_Timestamp;
                ServiceInterface.InsertVirtualParameter(param);
            }
        }
        // Read again so that the virtual parameters inserted above are present and carry their
        // database IDs for the matching and dependency remapping below.
        workflowParameters = ServiceInterface.GetParametersFromDB(tsp.ID_Timestamp).OrderBy(a => a.OrderIndex).ToList();
        for (int count = 0; count < workflowParameters.Count(); count++)
        {
            var item = workflowParameters[count];
            foreach (var paramLoad in parametersToLoad)
            {
                // A stored parameter is updated only when both name and type match. If several
                // profile entries match, each one overwrites the last, so the last entry wins.
                if (item.Name == paramLoad.Name && item.Type == paramLoad.Type)
                {
                    item.Config = paramLoad.Config;
                    item.ControlTypeID = paramLoad.ControlTypeID;
                    item.CustomValue = paramLoad.CustomValue;
                    if (paramLoad.DataSourceType == DataSourceType.PS)
                    {
                        // For a PowerShell data source only the first entry is adjusted: null
                        // username, password and server name become empty strings before the data
                        // source is assigned.
                        var dsAux = (WF_Parameter_Powershell_DTO)paramLoad.DataSource.First();
                        dsAux.Username = (dsAux.Username != null) ? dsAux.Username : "";
                        dsAux.Password = (dsAux.Password != null) ? dsAux.Password : "";
                        dsAux.Servername = (dsAux.Servername != null) ? dsAux.Servername : "";
                    }

                    item.DataSource = paramLoad.DataSource;
                    item.DataSourceType = paramLoad.DataSourceType;
                    item.DefaultValue = paramLoad.DefaultValue;
                    // Dependencies are rebuilt rather than copied, because the profile's keys are
                    // IDs from another workflow. Each name is looked up among this timestamp's
                    // parameters, and names with no match are dropped.
                    item.DependsOn = new Dictionary<int, string>();
                    foreach (var kvp in paramLoad.DependsOn)
                    {
                        if (workflowParameters.Any(x => x.Name == kvp.Value))
                        {
                            // If several parameters share the name, the first one's ID is used.
                            // Two profile entries that resolve to the same ID leave one dictionary
                            // entry, holding the later name.
                            var oldId = workflowParameters.Where(x => x.Name == kvp.Value).First().ID;
                            if (!item.DependsOn.ContainsKey(oldId))
                            {
                                item.DependsOn.Add(oldId, kvp.Value);
                            }
                            else
                            {
                                item.DependsOn[oldId] = kvp.Value;
                            }
                        }
                    }
                    item.ParameterTestValues = paramLoad.ParameterTestValues;
                    item.Description = paramLoad.Description;
                    item.DisplayName = paramLoad.DisplayName;
                    item.IsOptional = paramLoad.IsOptional;
                    item.IsPassword = paramLoad.IsPassword;
                    item.OrderIndex = paramLoad.OrderIndex;
                    item.Value = paramLoad.Value;
                }
            }
        }

        // Reorganize order index in parameters from groups(for safety count from 1 again);
        var groups = workflowParameters.GroupBy(x => x.ID_WF_Parameter_Group);
        // Each group is numbered from 1 by its current OrderIndex. For example, a group with
        // indexes 2, 5 and 9 becomes 1, 2 and 3. Parameters with no group share one group whose
        // key is null.
        foreach (var gr in groups)
        {
            var counter = 1;
            gr.OrderBy(x => x.OrderIndex).ToList().ForEach(x =>
            {
                workflowParameters.First(p => p.ID == x.ID).OrderIndex = counter;
                counter++;
            });
        }


        // Each parameter is saved first. Then, for each dependency that has a matching test value
        // in ParameterTestValues, any stored test value for that dependency is deleted and the new
        // one is inserted. Dependencies without a matching test value keep their stored value.
        foreach (var item in workflowParameters)
        {
            ServiceInterface.SaveParameter(item);
            foreach (var paramValue in item.DependsOn)
            {
                var objParam = item.ParameterTestValues.FirstOrDefault(a => a.DependencyID == paramValue.Key);
                if (objParam != null)
                {
                    var oldParam = ServiceInterface.GetTestValue(paramValue.Key);
                    if (oldParam != null)
                    {
                        ServiceInterface.DeleteTestValue(new ParameterTestValue() { ID = oldParam.ID });
                    }
                    ServiceInterface.InsertTestValue(objParam);
                }
            }
        }
    }
    
    public void ui_menuCloneWorkflow_Click(object sender, RoutedEventArgs e)
    {
      // Assumes a version node is selected; the cast returns null for a category node, and reading
      // Base then throws.
      var selectedTimestamp = (W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base;

      var wfForClone = ServiceInterface.GetWorkflowTimestamp(selectedTimestamp.ID_Timestamp);
      
      // The licence limit applies only outside snippet categories. The category is found three
      // Parent levels above the timestamp.
      if (!ServiceInterface.CheckWorkflowLimit() && !wfForClone.Parent.Parent.Parent.IsSnippetCategory)
      {
        MessageBox.Show(String.Format(LMC.Word["MG282", LMC.TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
        return;
      }

      dlgCloneWorkflow dlg = new dlgCloneWorkflow(wfForClone);
      
      if (dlg.ShowDialog().Value)
      {
                // Parameters and scripts are read on the UI thread before the worker starts. They
                // come from m_SelectedWorkflow, not from the tree selection read above.
                var parametersGet = ServiceInterface.GetParametersFromDB(m_SelectedWorkflow.ID_Timestamp);
                var allScripts = ServiceInterface.GetAllScriptsForTimestamp(m_SelectedWorkflow.ID_Timestamp);
        // Checked again because the dialog may have placed the clone in a different category.
        if (!ServiceInterface.CheckWorkflowLimit() && !dlg.ClonedWorkflow.Parent.Parent.Parent.IsSnippetCategory)
        {
          MessageBox.Show(String.Format(LMC.Word["MG282", LMC.TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
          return;
        }
        using (BackgroundWorker bw = new BackgroundWorker())
        {
          bw.DoWork += (a, b) =>
          {

            // DoWork runs on a worker thread, so UI elements are only touched through the
            // dispatcher.
            Application.Current.Dispatcher.Invoke(() =>
            {
              App.mainView.progressRing.IsActive = true;
            });
            var newTimestamp = ServiceInterface.CreateWorkflowTimestamp(dlg.ClonedWorkflow, true);
            // The remaining copy steps run only when the service returns an ID of 0 or more.
            // Otherwise nothing else happens and the progress ring is still turned off on
            // completion.
            if (newTimestamp > -1)
            {
                            foreach (var script in allScripts)
                            {
                                // Scripts are not duplicated; the existing script IDs are mapped
                                // to the new timestamp as well.
                                ServiceInterface.AddScriptTimestampMapping(script.ID, newTimestamp);
                            }

                            List<WorkflowParameter_DTO> parameters = new List<WorkflowParameter_DTO>();
                            foreach (var param in parametersGet)
                            {
                                WorkflowParameter_DTO dtoParam = new WorkflowParameter_DTO();
                                // Each parameter is deep-copied and pointed at the new timestamp
                                // so that the source version's parameter objects stay unchanged.
                                dtoParam = ObjectCopier.CloneObject<WorkflowParameter_DTO>(param);
                                dtoParam.WFID = newTimestamp;
                                parameters.Add(dtoParam);
                            }

              ServiceInterface.CopyParameters(parameters);
              var approvalMapping = ServiceInterface.GetApprovalMapping(m_SelectedWorkflow.ID_Timestamp);
                            // Read back after CopyParameters so that ApplyProfile below works
                            // against the stored new version.
                            var tspp = ServiceInterface.GetWorkflowTimestamp(newTimestamp);
              if (approvalMapping != null)
              {
                var clonedApprovalMapping = ObjectCopier.CloneObject<RALVIDOR.Flowster.Administrator.AdministrationService.ApprovalMapping>(approvalMapping);
                if (tspp != null)
                {
                    approvalMapping.Action_Timestamp = tspp;
                }
                ServiceInterface.SetApprovalMapping(approvalMapping);
              }

              //Applying profile
              var clonedWfProfiles = dlg.ClonedProfiles;
              if (clonedWfProfiles.Count > 0)
              {
                  // When the dialog returns several profiles, only the last one is applied.
                  var wfProfileToApply = clonedWfProfiles.LastOrDefault();
                  if (wfProfileToApply != null)
                  {
                      var paramsToLoad = GetParametersList(wfProfileToApply);
                      ApplyProfile(paramsToLoad,tspp);
                  }

              }

              // Clone Data point datasource (from existing to workflow)
              ServiceInterface.CloneGVDataSourceByTimestampId(newTimestamp, selectedTimestamp.ID_Timestamp);

              // The tree is rebuilt and the new version selected on the UI thread. This happens
              // only on the success path inside the ID check.
              Application.Current.Dispatcher.Invoke(() =>
              {
                  WorkflowHelper.CreateTreeViewWorkflow(newTimestamp, ref W_treeWorkflows);
                  SelectWorkflowOrFirst(newTimestamp, null, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
              });
            }
          };
          // Runs whether DoWork succeeded, failed or skipped the copy, so the progress ring is
          // always turned off.
          bw.RunWorkerCompleted += (a, b) =>
          {
            Application.Current.Dispatcher.Invoke(() =>
            {
              App.mainView.progressRing.IsActive = false;
            });
          };
          bw.RunWorkerAsync();
        }
      }
    }

    private void comboScheduleMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      var workflowModel = W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel;
      if (workflowModel != null)
      {
        var combo = sender as ComboBox;
        if (combo != null)
        {
          // Schedule = 3, ManualStart = 1, Predecessor = 2, None = 0
          int scheduleMode = 3;

          // Maps combo position to stored mode: index 0 gives 3, index 1 gives 1, index 2 gives 2,
          // index 3 gives 0. Any other index, such as -1 when nothing is selected, keeps the
          // initial 3.
          if (combo.SelectedIndex == 0)
          {
            scheduleMode = 3;
          }
          else if (combo.SelectedIndex == 1)
          {
            scheduleMode = 1;
          }
          else if (combo.SelectedIndex == 2)
          {
            scheduleMode = 2;
          }
          else if (combo.SelectedIndex == 3)
          {
            scheduleMode = 0;
          }

          ServiceInterface.SetScheduleMode(workflowModel.Base.ID_Timestamp, scheduleMode);
        }
      }
    }
    
    private void btnToogleScheduleDisable_Click(object sender, RoutedEventArgs e)
    {

      var tsp = (W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base;

      // Flips the check box in code; a null (indeterminate) state stays null.
      uiChkISScheduleDisabled.IsChecked = uiChkISScheduleDisabled.IsChecked == null ? (bool?)null : !uiChkISScheduleDisabled.IsChecked;

      if (uiChkISScheduleDisabled.IsChecked != null && uiChkISScheduleDisabled.IsChecked == true)
      {
        comboScheduleMode.Visibility = Visibility.Collapsed;
      }
      else
      {
        comboScheduleMode.Visibility = Visibility.Visible;
      }
      // A null state is sent as false, which matches the combo being shown in the branch above.
      ServiceInterface.ToggleScheduleDisabled(uiChkISScheduleDisabled.IsChecked == true, tsp.ID_Timestamp);
    }

    private void itemAssignToCateg_Loaded(object sender, RoutedEventArgs e)
    {
      MenuItem miContext = (MenuItem)sender;
      // The header text becomes a translation key, lower-cased with spaces turned into
      // underscores. For example, "Assign To" becomes "assign_to".
      string nameTranslations = LMC.Word[miContext.Header.ToString().ToLower().Replace(" ", "_"), LMC.TranslateTypes.UpperFirstLetters];
      miContext.Header = nameTranslations;
    }

    //  ---------------------------
    //    Test mode

    private void btnTestModeConfigure_Click(object sender, RoutedEventArgs e)
    {
      // If it is not in testing mode, show configuration dialog for it off
      // Otherwise, if already configured - misuderstood. It would only show current configuration and it cannot be changed while in Test Mode, only when Test Mode is being off
      if (!m_SelectedWorkflow.IsTestModeEnabled)
      {
        // loads specific workflow child timestamp and get its Source

        RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowTimestamp workflowChildTimestamp = ServiceInterface.GetWorkflowTimestamp(m_SelectedWorkflow.ID_Timestamp);

        var doc = new XmlDocument();
        // Keeps whitespace so that the XML handed to the dialog keeps the stored formatting.
        doc.PreserveWhitespace = true;
        doc.LoadXml(workflowChildTimestamp.Source.ToString());

        // If encrypted, decrypt it prior to loading and displaying it
        if (doc.GetElementsByTagName("EncryptedData")[0] != null && doc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
        {
          // Decrypts the document in place, so the dialog receives plain workflow XML.
          Decrypt.RijndaelSymetricKeyDecrypt(doc, ServiceInterface.GetString(GlobalData.Instance.msb));
        }
        

        // The XmlDocument is turned into an XElement so that the dialog receives an XML string.
        dlgConfigureTestMode dlgWFTestMode = new dlgConfigureTestMode(XElement.Load(new XmlNodeReader(doc)).ToString(), m_SelectedWorkflow.ID_Timestamp); 
        dlgWFTestMode.ShowDialog();
      }
      else
      {
        // loads specific workflow child timestamp and get its Source

        RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowTimestamp workflowChildTimestamp = ServiceInterface.GetWorkflowTimestamp(m_SelectedWorkflow.ID_Timestamp);

        var doc = new XmlDocument();
        doc.PreserveWhitespace = true;
        // In test mode the dialog shows the test-mode source instead of the normal source.
        doc.LoadXml(workflowChildTimestamp.SourceTestMode.ToString());

        // If encrypted, decrypt it prior to loading and displaying it
        if (doc.GetElementsByTagName("EncryptedData")[0] != null && doc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
        {
          Decrypt.RijndaelSymetricKeyDecrypt(doc, ServiceInterface.GetString(GlobalData.Instance.msb));
        }

        dlgConfigureTestMode dlgWFTestMode = new dlgConfigureTestMode(XElement.Load(new XmlNodeReader(doc)).ToString(), m_SelectedWorkflow.ID_Timestamp); 
        dlgWFTestMode.ShowDialog();
      }
    }

    private void btnTestModeToogle_Click(object sender, RoutedEventArgs e)
    {
      // Reads the current state from the service rather than from m_SelectedWorkflow, then updates
      // the local flag to match.
      RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowTimestamp workflowChildTimestamp = ServiceInterface.GetWorkflowTimestamp(m_SelectedWorkflow.ID_Timestamp);

      if (workflowChildTimestamp.IsTestModeEnabled)
      {
        // Turning test mode off sends the current test-mode source, so its configuration is kept
        // for the next time it is enabled.
        ServiceInterface.ToogleTestMode(workflowChildTimestamp.ID_Timestamp, workflowChildTimestamp.SourceTestMode.ToString(), false);
        m_SelectedWorkflow.IsTestModeEnabled = false;
      }
      else
      {
        // Check if Test Mode Datasources are configured and if not, configure them from original XML rather than from the empty Test Mode datasource configuration
        if (workflowChildTimestamp.SourceTestMode == null)
        {
          ServiceInterface.ToogleTestMode(workflowChildTimestamp.ID_Timestamp, workflowChildTimestamp.Source.ToString(), true);
          m_SelectedWorkflow.IsTestModeEnabled = true;
        }
        else
        {
          ServiceInterface.ToogleTestMode(workflowChildTimestamp.ID_Timestamp, workflowChildTimestamp.SourceTestMode.ToString(), true);
          m_SelectedWorkflow.IsTestModeEnabled = true;
        }

      }
    }

    private void checkOut_Loaded(object sender, RoutedEventArgs e)
    {
      MenuItem miContext = (MenuItem)sender;
      // The item is disabled only when permissions are loaded and deny checkout; with no
      // permission object the item stays enabled.
      if (m_permission != null && !m_permission.Checkout)
      {
        miContext.IsEnabled = false;
        return;
      }
    }

    private BitmapImage _screenshot { get; set; }

    private void ui_tabWorkflowDetails_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if ((sender as TabControl).SelectedItem is TabItem)
      {
        var selectedTabItemName = ((sender as TabControl).SelectedItem as TabItem).Name;

        if (selectedTabItemName == preview_tab.Name) // Show preview
        {
          if (m_SelectedWorkflow.Screenshot != null)
          {
            lb_noPreview.Visibility = Visibility.Collapsed;
            img_screenshot.Visibility = System.Windows.Visibility.Visible;
            _screenshot = new BitmapImage();
            using (var mem = new MemoryStream(m_SelectedWorkflow.Screenshot))
            {
              mem.Position = 0;
              _screenshot.BeginInit();
              _screenshot.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
              // OnLoad reads the whole stream during EndInit, which is required because the
              // MemoryStream is disposed right after.
              _screenshot.CacheOption = BitmapCacheOption.OnLoad;
              _screenshot.UriSource = null;
              _screenshot.StreamSource = mem;
              _screenshot.EndInit();
            }
            // Freezing makes the finished image read-only, as WPF requires before a bitmap can be
            // shared across threads.
            _screenshot.Freeze();

            img_screenshot.Source = _screenshot;
          }
          else
          {
            img_screenshot.Visibility = Visibility.Collapsed;
            lb_noPreview.Visibility = Visibility.Visible;
          }
        }
        else if (selectedTabItemName == wfSnippet_tab.Name && W_treeWorkflows.SelectedItem is WorkflowTimestampViewModel && (W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base.IsDefault && (W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base.IsSnippet)
        {
          // Runs only for the default version of a snippet. The list of workflows that use it is
          // looked up by the display-name ID two Parent levels above the timestamp.
          lv_UsingWorkflows.ItemsSource = ServiceInterface.GetWorkflowsForSnippet((W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base.Parent.Parent.ID_WorkflowDisplayName);
        }
        else if (lastSelectedTab != wfLinkedSnippets_tab.Name && selectedTabItemName == wfLinkedSnippets_tab.Name && W_treeWorkflows.SelectedItem is WorkflowTimestampViewModel)
        {
          // Reloaded only when arriving from another tab, not on repeated selection events for the
          // same tab. The list is built from the stored source XML.
          var workflow = ServiceInterface.GetWorkflowTimestamp((W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base.ID_Timestamp);
          RefreshLinkedSnippets(workflow.Source.ToString());
        }

        // Recorded for every tab change, so the linked-snippets check above compares against the
        // previous tab.
        lastSelectedTab = selectedTabItemName;
      }
    }

  }
}
