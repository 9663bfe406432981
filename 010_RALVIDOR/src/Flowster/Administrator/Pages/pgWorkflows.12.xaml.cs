/*
 * Code-behind for a WPF page that manages a tree of workflow categories, display names, versions
 * and timestamps. To check snippet links, it loads a timestamp's XML source, decrypts it when it
 * has an EncryptedData element, and reads each WfSnippet element's ID and Name attributes. It then
 * compares these with the snippets the service returns, and any mismatch counts as a broken link.
 * btn_setSnippet_Click rewrites the chosen links, encrypts the source again and saves it. After
 * that, HasBrokenLinksToSnippets decides whether the linked-snippets tab is hidden or
 * RefreshLinkedSnippets rebuilds its list. Refresh menu handlers reload one node's children on a
 * BackgroundWorker, while the filter, unselect, history, persistable and staging handlers all act
 * on W_treeWorkflows.SelectedItem.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    public partial class pgWorkflows : Page
    {
        /// <summary>
        /// Fills lv_snippetActivities with the WfSnippet links in the source that do not match a
        /// stored snippet. Each tuple holds the grandparent's DisplayName, or its local name if
        /// there is none, then the link ID, the link Name and the grandparent serialised as XML.
        /// btn_setSnippet_Click later uses that last string (Item4) to find the same element again.
        /// </summary>
        private void RefreshLinkedSnippets(string source)
        {
            XmlDocument doc = new XmlDocument();
            // Whitespace is kept so the document can be decrypted and serialised again without
            // reformatting its content.
            doc.PreserveWhitespace = true;
            doc.LoadXml(source);

            // The XmlNodeList indexer returns null when no EncryptedData element exists, so
            // decryption runs only for sources that contain at least one.
            if (doc.GetElementsByTagName("EncryptedData")[0] != null && doc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
            {
                Decrypt.RijndaelSymetricKeyDecrypt(doc, ServiceInterface.GetString(GlobalData.Instance.msb));
            }

            // Matching on LocalName finds WfSnippet elements whatever namespace prefix the source
            // gives them, at any depth below the root.
            var activities = XElement.Load(new XmlNodeReader(doc)).Descendants()
                .Where(d => d.Name.LocalName == "WfSnippet").Select(
                    x =>
                        new Tuple<string, string, string, string>(
                            x.Parent.Parent.Attributes()
                                .Where(d => d.Name == "DisplayName")
                                .Select(d => d.Value)
                                .FirstOrDefault() ?? x.Parent.Parent.Name.LocalName,
                         x.Attributes()
                         .Where(a => a.Name == "ID")
                                .Select(a => a.Value)
                                .FirstOrDefault(),
                            
                         x.Attributes()
                                .Where(a => a.Name == "Name")
                                .Select(a => a.Value)
                                .FirstOrDefault(),

                            x.Parent.Parent.ToString()

                            )).ToList();

            // The service is queried only when the source has at least one snippet link; an empty
            // list goes straight to the list view.
            if (activities.Any())
            {
                var existingSnips = ServiceInterface.GetWorkflowSnippets();

                // A link stays in the list when no stored snippet has its ID or when the stored
                // name differs. For example, link ID "5" named "Mail" is kept if snippet 5 is now
                // called "Mail2" and dropped if it is still "Mail". IDs are compared as strings
                // through ID.ToString().
                activities = activities.Where(x =>
                {
                    var snippet = existingSnips.FirstOrDefault(e => e.ID.ToString() == x.Item2);
                    return snippet == null || snippet.Name != x.Item3;
                }).ToList();
            }

            lv_snippetActivities.ItemsSource = activities;
            // The full snippet list is loaded separately so the user can pick a replacement
            // target.
            lv_Snippets.ItemsSource = ServiceInterface.GetWorkflowSnippets();
        }
        
        /// <summary>
        /// Parses the source the same way as RefreshLinkedSnippets, but keeps only ID and Name. It
        /// returns true as soon as one link fails to match a stored snippet by both ID and name.
        /// </summary>
        private bool HasBrokenLinksToSnippets(string source)
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.LoadXml(source);

            if (doc.GetElementsByTagName("EncryptedData")[0] != null && doc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
            {
                Decrypt.RijndaelSymetricKeyDecrypt(doc, ServiceInterface.GetString(GlobalData.Instance.msb));
            }

            var activities = XElement.Load(new XmlNodeReader(doc)).Descendants()
                .Where(d => d.Name.LocalName == "WfSnippet").Select(
                    x =>
                        new Tuple<string, string>(
                             x.Attributes()
                                .Where(a => a.Name == "ID")
                                .Select(a => a.Value)
                                .FirstOrDefault(),

                            x.Attributes()
                                .Where(a => a.Name == "Name")
                                .Select(a => a.Value)
                                .FirstOrDefault()

                            )).ToList();

            if (activities.Any())
            {
                var existingSnips = ServiceInterface.GetWorkflowSnippets();

                if(activities.Any(x =>
                    {
                        var snippet = existingSnips.FirstOrDefault(e => e.ID.ToString() == x.Item1);
                        return snippet == null || snippet.Name != x.Item2;
                    }))
                    {
                        return true;
                    }
            }

            // Reached when the source has no WfSnippet elements or when every link matches a
            // stored snippet.
            return false;
        }

        /// <summary>
        /// Sizes the preview image to the stored screenshot's dimensions; nothing changes while
        /// _screenshot is null.
        /// </summary>
        private void preview_tab_GotFocus(object sender, RoutedEventArgs e)
        {
            if (_screenshot != null)
            {
                img_screenshot.Height = _screenshot.Height;
                img_screenshot.Width = _screenshot.Width;
            }
        }

        #region Refresh Treeview

        /// <summary>
        /// Clears the selected category's display names and reloads them through ExpandCategory on
        /// a worker thread. When the work finishes, it resets the selection and redraws the tree.
        /// </summary>
        private void ui_menuCategoryRefresh_Click(object sender, RoutedEventArgs e)
        {
            if (W_treeWorkflows.SelectedItem != null)
            {
                WorkflowCategoryViewModel catToRefresh = W_treeWorkflows.SelectedItem as WorkflowCategoryViewModel;

                using (BackgroundWorker worker = new BackgroundWorker())
                {
                    worker.DoWork += (a, b) =>
                    {
                        // DoWork runs off the UI thread, so the busy indicator is switched on
                        // through the dispatcher.
                        Application.Current.Dispatcher.Invoke(new Action(() => { xcedBusy.IsActive = true; }));

                        catToRefresh.WorkflowDisplayNamesViewModel.Clear();
                        ExpandCategory(catToRefresh);
                    };

                    worker.RunWorkerCompleted += (a, b) =>
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            UnselectTreeview();

                            // lockedMapping is raised only for the duration of Items.Refresh and
                            // lowered straight after it.
                            lockedMapping = true;
                            W_treeWorkflows.Items.Refresh();
                            lockedMapping = false;

                            xcedBusy.IsActive = false;
                        }));
                    };

                    worker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Same pattern as the category refresh, one level down: it clears the selected display
        /// name's versions and reloads them with ExpandDisplayName.
        /// </summary>
        private void ui_menuDisplayNameRefresh_Click(object sender, RoutedEventArgs e)
        {
            if (W_treeWorkflows.SelectedItem != null)
            {
                WorkflowDisplayNameViewModel dispToRefresh = W_treeWorkflows.SelectedItem as WorkflowDisplayNameViewModel;

                using (BackgroundWorker worker = new BackgroundWorker())
                {
                    worker.DoWork += (a, b) =>
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() => { xcedBusy.IsActive = true; }));

                        dispToRefresh.WorkflowVersionsViewModel.Clear();
                        ExpandDisplayName(dispToRefresh);
                    };

                    worker.RunWorkerCompleted += (a, b) =>
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            UnselectTreeview();

                            lockedMapping = true;
                            W_treeWorkflows.Items.Refresh();
                            lockedMapping = false;

                            xcedBusy.IsActive = false;
                        }));
                    };

                    worker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Same pattern for a version node: it clears its timestamps and reloads them with
        /// ExpandVersion.
        /// </summary>
        private void ui_menuVersionRefresh_Click(object sender, RoutedEventArgs e)
        {
            if (W_treeWorkflows.SelectedItem != null)
            {
                WorkflowVersionViewModel versionToRefresh = W_treeWorkflows.SelectedItem as WorkflowVersionViewModel;

                using (BackgroundWorker worker = new BackgroundWorker())
                {
                    worker.DoWork += (a, b) =>
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() => { xcedBusy.IsActive = true; }));

                        versionToRefresh.WorkflowTimestampsViewModel.Clear();
                        ExpandVersion(versionToRefresh);
                    };

                    worker.RunWorkerCompleted += (a, b) =>
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            UnselectTreeview();

                            lockedMapping = true;
                            W_treeWorkflows.Items.Refresh();
                            lockedMapping = false;

                            xcedBusy.IsActive = false;
                        }));
                    };

                    worker.RunWorkerAsync();
                }
            }
        }

        #endregion

        #region Search field

        /// <summary>
        /// Setting Filter to null first and then assigning the predicate makes the view run
        /// FilterWorkflowsList again against the current text.
        /// </summary>
        private void txtFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            UnselectTreeview();

            ICollectionView view = CollectionViewSource.GetDefaultView(W_treeWorkflows.ItemsSource);
            view.Filter = null;
            view.Filter = FilterWorkflowsList;
        }

        /// <summary>
        /// Only WorkflowCategoryViewModel items can pass, so any other object in the view is
        /// hidden. Blank or whitespace-only search text shows every category.
        /// </summary>
        private bool FilterWorkflowsList(object obj)
        {
            WorkflowCategoryViewModel categoryViewModel = obj as WorkflowCategoryViewModel;
            if (categoryViewModel == null)
            {
                return false;
            }

            string searchText = txtFilter.Text;

            if (searchText.Trim().Length == 0)
                return true;

            // Matching is a case-insensitive substring test, so "inv" matches "Invoice Approval".
            // The subcategory search sits inside this loop and runs only when a display name fails
            // to match. As a result, a category with no display names returns false without
            // looking at its subcategories.
            foreach (WorkflowDisplayNameViewModel child in categoryViewModel.WorkflowDisplayNamesViewModel)
            {
                // look for match in every display name under this category
                if (child.Base.DisplayName != null && child.Base.DisplayName.ToLower().Contains(searchText.ToLower()))
                {
                    // A matching display name is marked through isSelected, and the first match is
                    // enough to accept the whole category.
                    if (!child.isSelected)
                        child.isSelected = true;

                    return true;
                }
                else
                {
                    // look for match in every sub category
                    if (categoryViewModel.WorkflowSubCategoriesViewModel.Count > 0)
                    {
                        foreach (WorkflowCategoryViewModel item in categoryViewModel.WorkflowSubCategoriesViewModel)
                        {
                            if (FilterWorkflowsList(item))
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        #endregion

        #region Unselect Treeviewitem

        /// <summary>
        /// Clears IsSelected on the current tree selection. The GetType checks need an exact type
        /// match, so a derived view-model type would not be cleared here.
        /// </summary>
        public void UnselectTreeview()
        {
            object selecteditem = W_treeWorkflows.SelectedItem;

            if (selecteditem != null && selecteditem.GetType() == typeof(WorkflowCategoryViewModel))
            {
                (selecteditem as WorkflowCategoryViewModel).IsSelected = false;
            }
            else if (selecteditem != null && selecteditem.GetType() == typeof(WorkflowDisplayNameViewModel))
            {
                (selecteditem as WorkflowDisplayNameViewModel).IsSelected = false;
            }
            else if (selecteditem != null && selecteditem.GetType() == typeof(WorkflowVersionViewModel))
            {
                (selecteditem as WorkflowVersionViewModel).IsSelected = false;
            }
            else if (selecteditem != null && selecteditem.GetType() == typeof(WorkflowTimestampViewModel))
            {
                (selecteditem as WorkflowTimestampViewModel).IsSelected = false;
            }
        }

        #endregion

        /// <summary>
        /// Opens a non-modal history dialog, but only when the selection is exactly a display-name
        /// node.
        /// </summary>
        private void ui_menuDisplayNameHistoryClick(object sender, RoutedEventArgs e)
        {
            if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowDisplayNameViewModel))
            {
                var dialog = new dlgDispHistory((W_treeWorkflows.SelectedItem as WorkflowDisplayNameViewModel).Base.ID_WorkflowDisplayName, (W_treeWorkflows.SelectedItem as WorkflowDisplayNameViewModel).Base.DisplayName);
                dialog.Show();
            }
        }

        #region Replace Snippet
        /// <summary>
        /// Expects the tree selection to be a WorkflowTimestampViewModel, because the direct cast
        /// throws otherwise. The timestamp is fetched again from the service so the edit starts
        /// from its stored source.
        /// </summary>
        private void btn_setSnippet_Click(object sender, RoutedEventArgs e)
        {
            WorkflowTimestamp ts = ServiceInterface.GetWorkflowTimestamp(((WorkflowTimestampViewModel)W_treeWorkflows.SelectedItem).Base.ID_Timestamp);

            XmlDocument doc = new XmlDocument();

            doc.PreserveWhitespace = true;
            doc.LoadXml(ts.Source.ToString());

            if (doc.GetElementsByTagName("EncryptedData")[0] != null && doc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
            {
                Decrypt.RijndaelSymetricKeyDecrypt(doc, ServiceInterface.GetString(GlobalData.Instance.msb));
            }

            XElement source = XElement.Load(new XmlNodeReader(doc));

            var selectedSnippet = lv_Snippets.SelectedItem as WfSnippet;

            if (selectedSnippet != null)
            {
                // Each selected broken link is found by comparing its grandparent's XML with
                // Item4. First returns the first match, so identical grandparent elements all map
                // to the earliest one. An exception for one item leaves that item unchanged, and
                // the loop moves on to the rest.
                foreach (var item in lv_snippetActivities.SelectedItems)
                {
                    try
                    {
                        var selected = (Tuple<string, string, string, string>)item;

                        var act = source.Descendants().Where(x => x.Name.LocalName == "WfSnippet" && x.Parent.Parent.ToString() == selected.Item4).Select(a => a).First();

                        // The ID and Name attributes are overwritten in place with the chosen
                        // snippet's values; if either attribute is missing, First throws and the
                        // catch handles it.
                        act.Attributes().First(s => s.Name == "ID").Value = selectedSnippet.ID.ToString();
                        act.Attributes().First(s => s.Name == "Name").Value = selectedSnippet.Name; 
                    }
                    catch
                    {
                    }
                }

                // The edited XElement replaces the document's content so it can be encrypted as an
                // XmlDocument.
                doc.LoadXml(source.ToString());

                // Encryption runs only when the reloaded document contains an element named
                // Activity.
                if (doc.GetElementsByTagName("Activity")[0] != null && doc.GetElementsByTagName("Activity")[0].Name == "Activity")
                {
                    Encrypt.RijndaelSymetricKeyEncrypt(doc, ServiceInterface.GetString(GlobalData.Instance.msb));
                }

                XElement resultSource = XElement.Load(new XmlNodeReader(doc));

                // The timestamp takes the encrypted result, and EditWorkflowTimestamp saves it.
                ts.Source = resultSource;

                ServiceInterface.EditWorkflowTimestamp(ts);

                // ChangeDefaultWorkflowTimestamp is called only for the default timestamp, with
                // IsDefault, which is true at this point.
                if (ts.IsDefault)
                {
                    //re-set persistable state for new default timestamp
                    ServiceInterface.ChangeDefaultWorkflowTimestamp(ts, ts.IsDefault);
                }

                // HasBrokenLinksToSnippets decrypts the saved source again by itself. With no
                // broken links left, the tab is hidden and taskDetails is selected; otherwise the
                // list is rebuilt from the saved source.
                if (!HasBrokenLinksToSnippets(resultSource.ToString()))
                {
                    wfLinkedSnippets_tab.Visibility = Visibility.Collapsed;
                    taskDetails.IsSelected = true;
                }
                else
                {
                    RefreshLinkedSnippets(resultSource.ToString());
                }
            }
        }

        /// <summary>
        /// Only enables the replace button; nothing in this handler disables it when the selection
        /// is cleared.
        /// </summary>
        private void lv_Snippets_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lv_Snippets.SelectedItem != null)
            {
                btn_setSnippet.IsEnabled = true;
            }
        }

        /// <summary>
        /// Sets the localised heading once the TextBlock loads, and ignores senders of any other
        /// type.
        /// </summary>
        private void txt_snippetBrokenLinks_Loaded(object sender, RoutedEventArgs e)
        {
            TextBlock block = sender as TextBlock;

            if (block != null)
            {
                block.Text = LMC.Word["broken_links_to_snippets", LMC.TranslateTypes.UpperFirstLetters];
            }
        }
        #endregion

        #region PersistableActivities
        /// <summary>
        /// Asks the service to toggle the persistable flag, passing null as the value, and then
        /// reads the resulting state back. If the state equals the value the node held before the
        /// toggle, a warning is shown. For example, true before and true after warns, while true
        /// before and false after does not. Either way, the node stores the state the service
        /// reported.
        /// </summary>
        private void btnTogglePersistableActivities_Click(object sender, RoutedEventArgs e)
        {
            if (W_treeWorkflows.SelectedItem == null)
                return;

            if (W_treeWorkflows.SelectedItem is WorkflowTimestampViewModel)
            {
                var selectedTimestamp = (W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base;

                int timestampId = ((WorkflowTimestampViewModel)W_treeWorkflows.SelectedItem).Base.ID_Timestamp;

                bool? tempPersistableValue = null;
                ServiceInterface.TogglePersistableWorkflows(timestampId, tempPersistableValue);

                bool hasPersistableActivity = ServiceInterface.GetPersistableState(((WorkflowTimestampViewModel)W_treeWorkflows.SelectedItem).Base.ID_Timestamp);

                var oldValue = (W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base.PersistableValue;

                if (oldValue == hasPersistableActivity)
                {
                    MessageBox.Show(LMC.Phrase["Persistable state cannot be changed because the workflow contains activities which will cause the workflow to be persisted at runtime/ during execution"],
                        LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                (W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base.PersistableValue = hasPersistableActivity;
            }
        }

        /// <summary>
        /// Shows a localised explanation of the persistable toggle.
        /// </summary>
        private void btnHelpPersistable_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(LMC.Phrase["Toggle Persistable State - This button sets the persistence flag for all the Workflow activities which have this flag, to true / false"],
                       LMC.Phrase["Info"], MessageBoxButton.OK, MessageBoxImage.Information);
        }
        #endregion

        /// <summary>
        /// Opens the staging dialog modally for the selected timestamp, together with the selected
        /// scripts. The script list is null if ItemsSource is not a List&lt;CScript&gt;.
        /// </summary>
        public void ui_menuStageToFlowsterInstance_Click(object sender, RoutedEventArgs e)
        {
            if (W_treeWorkflows.SelectedItem == null)
                return;

            if (W_treeWorkflows.SelectedItem is WorkflowTimestampViewModel)
            {
                var ts = (W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel).Base;

                (new dlgStageToFlowsterInstance(ts, lstSelectedScripts.ItemsSource as List<CScript>)).ShowDialog();
            }
        }
    }
}
