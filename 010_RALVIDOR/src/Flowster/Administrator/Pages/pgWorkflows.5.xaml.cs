/*
 * Page-level handlers behind the workflow tree's category commands: collapsing version nodes,
 * adding root and child categories, editing, deleting after guard checks, and exporting a category
 * to a folder tree on disk. New and deleted root categories change the shared items collection,
 * and the tree is rebound to a copy sorted by OrderIndex. Child categories change their parent's
 * WorkflowSubCategoriesViewModel, followed by Items.Refresh. Deletion runs the recursive
 * hasCheckout, hasScheduled, hasWebservice and hasApproval checks in that order. hasCheckout
 * leaves its text in the messageCheckout field for the delete handler to show. There are two
 * export paths: one runs on a BackgroundWorker and writes zips from a fresh service fetch, and the
 * other runs inline and writes XAML from the tree's view models.
 */
using System;
using System.Windows;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Administrator.Dialogs;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System.Linq;
using RALVIDOR.Flowster.Administrator.Classes;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.ComponentModel;
using System.IO;
using System.Xml.Linq;
using Microsoft.Win32;
using System.Activities;
using System.Collections.Generic;
using System.Activities.Core.Presentation;
namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgWorkflows.xaml
    /// </summary>
    public partial class pgWorkflows : Page
    {
        /// <summary>
        /// Closes the open context first, then applies SetExpandedTree to the root items with the
        /// flags true, true, false; the call recurses from the roots, so deeper nodes are reached
        /// through them.
        /// </summary>
        private void btnVersionCollapse_Click(object sender, RoutedEventArgs e)
        {
            CloseContextFromButton();
            SetExpandedTree(true, true, false, W_treeWorkflows.Items);
        }
        /// <summary>
        /// The prompt is built as MG269 text plus input, then MG270 text only when hasChildren is
        /// true, then MG271 text. Yes is the default button, so pressing Enter confirms. Only a Yes
        /// answer returns true.
        /// </summary>
        private bool GetConfirmationDelete(string input, bool hasChildren)
        {
            string NotificationMessage = LMC.Word["MG269", LMC.TranslateTypes.UpperFirstLetters] + input;
            if (hasChildren)
                NotificationMessage += LMC.Word["MG270", LMC.TranslateTypes.UpperFirstLetters];
            NotificationMessage += LMC.Word["MG271", LMC.TranslateTypes.UpperFirstLetters];
            MessageBoxResult boxResult = MessageBox.Show(NotificationMessage, LMC.Word["confirmation", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes);
            if (boxResult == MessageBoxResult.Yes)
                return true;
            else return false;
        }

        /// <summary>
        /// A parent ID of -1 asks the dialog for a root category, matching the ParentID == -1 root
        /// test in the delete handler.
        /// </summary>
        public void ui_menuCategoryAddNew_Click(object sender, RoutedEventArgs e)
        {
            dlgCategory categWindow = new dlgCategory(-1, false);
            categWindow.ShowDialog();
            if (categWindow.DialogResult == true)
            {
                items.Add(new WorkflowCategoryViewModel(categWindow.categResult, false));
                // The tree is rebound to a new sorted copy rather than to items itself, because
                // Add appends at the end and display order must follow OrderIndex. For example,
                // adding a category with OrderIndex 0 to roots ordered 0, 1 puts it first in the
                // tree even though it is last in items.
                W_treeWorkflows.ItemsSource = new ObservableCollection<WorkflowCategoryViewModel>(items.OrderBy(x => x.Base.OrderIndex));
                W_treeWorkflows.Items.Refresh();
            }
            SelectWorkflowOrFirst(categWindow.categResult.ID_Category, categWindow.categResult, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
        }

        /// <summary>
        /// The exact GetType comparison means only a WorkflowCategoryViewModel, not a derived type,
        /// opens the subcategory dialog; any other selection does nothing.
        /// </summary>
        public void ui_menuSubCategoryAddNew_Click(object sender, RoutedEventArgs e)
        {
            //verifica daca itemul este treeview item
            if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowCategoryViewModel))
            {
                // Records which category nodes are expanded before the dialog opens and the tree
                // is refreshed.
                saveExpandedWorkflows(W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList(), true);

                WorkflowCategoryViewModel selectedItem = (WorkflowCategoryViewModel)W_treeWorkflows.SelectedItem;
                // The dialog gets the selected category's ID as parent and its IsSnippetCategory
                // flag.
                dlgCategory categWindow = new dlgCategory(selectedItem.Base.ID_Category, selectedItem.Base.IsSnippetCategory);
                categWindow.ShowDialog();
                if (categWindow.DialogResult == true)
                {
                    // The new node goes into the parent view model's child collection, not into
                    // items, so only a refresh is needed rather than a rebind.
                    selectedItem.WorkflowSubCategoriesViewModel.Add(new WorkflowCategoryViewModel(categWindow.categResult, false));

                    W_treeWorkflows.Items.Refresh();
                    SelectWorkflowOrFirst(categWindow.categResult.ID_Category, categWindow.categResult, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                }
            }
        }

        /// <summary>
        /// Depth-first search over the service's category model. It checks every category at the
        /// current level first, then descends into each subcategory list in order and returns the
        /// first match, or null. For example, with roots A(1) holding C(3) and B(2) holding D(4), a
        /// search for 4 finds nothing at the root level, finds nothing under A, and then returns D
        /// from B's list. An empty list returns null.
        /// </summary>
        public WorkflowCategory GetCategoryRecursive(List<WorkflowCategory> CatList, int catid)
        {
            WorkflowCategory CategResult = CatList.FirstOrDefault(x => x.ID_Category == catid);
            if (CategResult != null)
                return CategResult;
            else
            {
                foreach (WorkflowCategory wc in CatList)
                {
                    if (wc.WorkflowSubCategories.Count > 0)
                    {
                        WorkflowCategory CategSearched = GetCategoryRecursive(wc.WorkflowSubCategories, catid);
                        if (CategSearched != null)
                            return CategSearched;
                    }
                }
            }
            return null;
        }
        public void ui_menuCategoryExport_Click(object sender, RoutedEventArgs e)
        {
            bool isEnabledTask = false;

            // Windows Forms folder picker; ShowNewFolderButton lets the user create the target
            // directory from the dialog.
            System.Windows.Forms.FolderBrowserDialog categoryOutputDirectory = new System.Windows.Forms.FolderBrowserDialog();
            categoryOutputDirectory.ShowNewFolderButton = true;
            if (categoryOutputDirectory.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The as cast accepts any WorkflowCategoryViewModel; for anything else the MG272
                // warning is shown and nothing is written.
                var selected_category = W_treeWorkflows.SelectedItem as WorkflowCategoryViewModel;
                if (selected_category == null)
                {
                    MessageBox.Show(LMC.Word["MG272", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }


                // The export root is a folder named after the category's Name, inside the chosen
                // path.
                string category_folder = System.IO.Path.Combine(categoryOutputDirectory.SelectedPath, selected_category.Base.Name);


                bool isCancelledTask = false;
                // If the folder already exists, answering No cancels. Answering Yes writes into
                // the existing folder without emptying it first, so earlier files stay unless
                // overwritten.
                if (Directory.Exists(category_folder))
                    if (MessageBox.Show(string.Format(LMC.Word["MG273", LMC.TranslateTypes.UpperFirstLetters], category_folder), "Warning", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    {
                        isCancelledTask = true;
                    }

                if (!isCancelledTask)
                {
                    try
                    {

                        // DoWork runs off the UI thread, so changes to the shared backgroundTasks
                        // list are marshalled through the dispatcher.
                        using (BackgroundWorker bgWorker = new BackgroundWorker())
                        {



                            bgWorker.DoWork += new DoWorkEventHandler(delegate (object o, DoWorkEventArgs args)
                            {
                                App.Current.Dispatcher.Invoke(() =>
                                {
                                    wndMain.backgroundTasks.Add(LMC.Phrase["Export category"]);
                                });
                                Directory.CreateDirectory(category_folder);

                                // The category is fetched fresh from ServiceInterface.GetWorkflows
                                // and located by ID. The exported content therefore comes from the
                                // service model, not from the tree's view models.
                                WorkflowCategory currentCat = GetCategoryRecursive(ServiceInterface.GetWorkflows(), selected_category.Base.ID_Category);

                                iterateAndExport(currentCat, category_folder);
                            });

                            // RunWorkerCompleted stops the progress ring and removes the same
                            // phrase string that DoWork added, so the Remove matches by value.
                            bgWorker.RunWorkerCompleted += delegate (object o, RunWorkerCompletedEventArgs args)
                            {
                                App.Current.Dispatcher.Invoke(() =>
                                {
                                    App.mainView.progressRing.IsActive = false;
                                    wndMain.backgroundTasks.Remove(LMC.Phrase["Export category"]);
                                });

                                // The flag is set just before it is tested, so completion reports
                                // with the MG274 message.
                                isEnabledTask = true;

                                if (isEnabledTask)
                                {
                                    MessageBox.Show(LMC.Word["MG274", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);

                                }
                                else
                                {
                                    // if there are no timestamps enabled for one workflow in particular, the directory is empty and needs to be delete as is not helpful.
                                    if (Directory.Exists(category_folder) && Directory.GetFiles(category_folder).Count() == 0)
                                    {
                                        Directory.Delete(category_folder, true);
                                    }
                                    MessageBox.Show(LMC.Word["MG275", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                                }
                            };

                            // RunWorkerAsync returns at once, so the click handler ends while the
                            // export is still running. The surrounding try only covers the worker
                            // setup, not the work inside DoWork.
                            bgWorker.RunWorkerAsync();

                        }
                    }

                    catch (Exception)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Recursively writes the layout category/DisplayName/VersionName/timestamp/Filename.zip.
        /// The timestamp folder name uses year.month.day-hour.minute.second on a 24-hour clock.
        /// Each subcategory gets its own Name folder under its parent, and the same layout repeats
        /// inside it.
        /// </summary>
        public void iterateAndExport(WorkflowCategory currentCat, string category_folder)
        {
            foreach (WorkflowDisplayName displName in currentCat.WorkflowsDisplayName)
            {
                string workflow_folder = System.IO.Path.Combine(category_folder, displName.DisplayName);

                Directory.CreateDirectory(workflow_folder);
                foreach (var version in displName.WorkflowVersions)
                {

                    string version_folder = System.IO.Path.Combine(workflow_folder, version.VersionName);
                    // Directory.CreateDirectory also creates any missing parents. A later version
                    // therefore still gets its path even if a disabled timestamp removed
                    // workflow_folder earlier in the loop.
                    Directory.CreateDirectory(version_folder);
                    foreach (var ts in version.WorkflowTimestamps)
                    {
                        // Only enabled timestamps are written; each is zipped by
                        // exportIndividualWfinZip into its own timestamp folder.
                        if (ts.IsEnabled)
                        {
                            string timestamp_folder = System.IO.Path.Combine(version_folder, ts.Timestamp.ToString("yyyy.MM.dd-HH.mm.ss"));
                            Directory.CreateDirectory(timestamp_folder);
                            string exportFileName = System.IO.Path.Combine(timestamp_folder, ts.Filename + ".zip");

                            exportIndividualWfinZip(exportFileName, ts);
                        }
                        else
                        {
                            // A disabled timestamp triggers pruning of the version folder and then
                            // the workflow folder. The emptiness test looks only at files directly
                            // inside each folder, not at subfolders, and the delete is recursive.
                            if (Directory.Exists(version_folder) && Directory.GetFiles(version_folder).Count() == 0)
                            {
                                Directory.Delete(version_folder, true);
                            }
                            if (Directory.Exists(workflow_folder) && Directory.GetFiles(workflow_folder).Count() == 0)
                            {
                                Directory.Delete(workflow_folder, true);
                            }
                        }


                    }
                }

            }

            // Subcategories are exported depth-first, each into a folder named after it beneath
            // the current folder.
            if (currentCat.WorkflowSubCategories.Count > 0)
            {
                foreach (WorkflowCategory wc in currentCat.WorkflowSubCategories)
                {
                    string subcategory_folder = System.IO.Path.Combine(category_folder, wc.Name);

                    Directory.CreateDirectory(subcategory_folder);
                    iterateAndExport(wc, subcategory_folder);

                }
            }

        }


        /// <summary>
        /// Inline export that runs on the UI thread and reads from the selected node's view models.
        /// It walks only that category's own display names, not its subcategories, and writes each
        /// enabled timestamp's Source as Filename.xaml.
        /// </summary>
        public void ui_menuCategoryExport_Click2(object sender, RoutedEventArgs e)
        {
            // Becomes true once any file is written. It decides between the MG276 and MG277
            // messages, and whether the empty category folder is removed.
            bool isWorkflowExported = false;

            System.Windows.Forms.FolderBrowserDialog categoryOutputDirectory = new System.Windows.Forms.FolderBrowserDialog();
            categoryOutputDirectory.ShowNewFolderButton = true;
            if (categoryOutputDirectory.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var selected_category = W_treeWorkflows.SelectedItem as WorkflowCategoryViewModel;
                if (selected_category == null)
                {
                    MessageBox.Show(LMC.Word["MG272", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }


                string category_folder = System.IO.Path.Combine(categoryOutputDirectory.SelectedPath, selected_category.Base.Name);


                bool isCancelledTask = false;

                // Same overwrite prompt as the other export. Here the title is looked up under the
                // "warning" key rather than being a fixed string.
                if (Directory.Exists(category_folder))
                    if (MessageBox.Show(string.Format(LMC.Word["MG273", LMC.TranslateTypes.UpperFirstLetters], category_folder), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    {
                        isCancelledTask = true;
                    }

                if (!isCancelledTask)
                {
                    try
                    {
                        Directory.CreateDirectory(category_folder);

                        foreach (WorkflowDisplayNameViewModel wdn in selected_category.WorkflowDisplayNamesViewModel)
                        {
                            string workflow_folder = System.IO.Path.Combine(category_folder, wdn.Base.DisplayName);
                            Directory.CreateDirectory(workflow_folder);
                            foreach (WorkflowVersionViewModel vwm in wdn.WorkflowVersionsViewModel)
                            {

                                string version_folder = System.IO.Path.Combine(workflow_folder, vwm.Base.VersionName);
                                Directory.CreateDirectory(version_folder);
                                foreach (WorkflowTimestampViewModel ts in vwm.WorkflowTimestampsViewModel)
                                {
                                    if (ts.Base.IsEnabled)
                                    {
                                        string timestamp_folder = System.IO.Path.Combine(version_folder, ts.Base.Timestamp.ToString("yyyy.MM.dd-HH.mm.ss"));
                                        Directory.CreateDirectory(timestamp_folder);
                                        // The append argument is false, so an existing file of the
                                        // same name is overwritten.
                                        StreamWriter sw = new StreamWriter(System.IO.Path.Combine(timestamp_folder, ts.Base.Filename + ".xaml"), false);
                                        ts.Base.Source.Save(sw);
                                        sw.Close();
                                        isWorkflowExported = true;
                                    }
                                    else
                                    { // if there are no timestamps enabled for one workflow in particular, the directory is empty and needs to be delete as is not helpful.
                                        // Same pruning as in iterateAndExport. Only files directly
                                        // in the folder count, and the delete removes subfolders
                                        // too.
                                        if (Directory.Exists(version_folder) && Directory.GetFiles(version_folder).Count() == 0)
                                        {
                                            Directory.Delete(version_folder, true);
                                        }
                                        if (Directory.Exists(workflow_folder) && Directory.GetFiles(workflow_folder).Count() == 0)
                                        {
                                            Directory.Delete(workflow_folder, true);
                                        }
                                    }

                                }
                            }
                        }
                        // When nothing was written, the category folder is removed if it has no
                        // direct files, and MG277 is shown instead of MG276.
                        if (isWorkflowExported)
                        {
                            MessageBox.Show(LMC.Word["MG276", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);

                        }
                        else
                        {
                            // if there are no timestamps enabled for one workflow in particular, the directory is empty and needs to be delete as is not helpful.
                            if (Directory.Exists(category_folder) && Directory.GetFiles(category_folder).Count() == 0)
                            {
                                Directory.Delete(category_folder, true);
                            }
                            MessageBox.Show(LMC.Word["MG277", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

        public void ui_menuCategoryDelete_Click(object sender, RoutedEventArgs e)
        {
            // Deletion is refused outright while any designer is open; no guard checks or service
            // calls run.
            if (DesignerCommunication.designers_Openned())
            {
                MessageBox.Show(LMC.Word["MG278", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK);
            }
            else
            {
                if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowCategoryViewModel))
                {
                    // The progress ring is reset in finally, so it turns off on every path,
                    // including the guard messages and logged exceptions.
                    App.mainView.progressRing.IsActive = true;
                    try
                    {
                        WorkflowCategoryViewModel categVM = (WorkflowCategoryViewModel)W_treeWorkflows.SelectedItem;
                        WorkflowCategory categ = categVM.Base;
                        // The guards run in this order: checkout, scheduled, webservice, approval,
                        // then confirmation. The first that matches shows its message and ends the
                        // attempt. hasCheckout must run before this message because it fills
                        // messageCheckout.
                        if (hasCheckout(categVM))
                        {
                            MessageBox.Show(messageCheckout + Environment.NewLine + LMC.Word["MG279", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                        //verifica daca categoria are scheduled 
                        else if (hasScheduled(categVM))
                        {
                            MessageBox.Show(LMC.Phrase["Category cannot be deleted as it contains scheduled timestamps."]);
                        }
                        // verifica daca categoria are webservice
                        else if (hasWebservice(categVM))
                        {
                            MessageBox.Show(LMC.Word["category", LMC.TranslateTypes.UpperFirstLetters] + ":" + categ.Name + LMC.Word["MG280", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                        // verifica daca categoria are approval
                        else if (hasApproval(categVM))
                        {

                            MessageBox.Show(LMC.Word["category", LMC.TranslateTypes.UpperFirstLetters] + ":" + categ.Name + LMC.Word["MG281", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                        //stegere sigura
                        else if (GetConfirmationDelete("category: " + categ.Name, categVM.WorkflowDisplayNamesViewModel.Any()))
                        {
                            // The service delete runs before the local collections change. If it
                            // throws, the exception is logged and the tree stays as it was.
                            ServiceInterface.DeleteWorkflowCategory(categ.ID_Category);
                            //stergerea din collection

                            if (categVM.Base.ParentID == -1)
                            {
                                //root category
                                if (items.Remove(categVM))
                                {
                                    // Closes the gap in sibling order. For example, roots at 0, 1,
                                    // 2, 3 with 1 deleted leave 2 and 3 renumbered to 1 and 2,
                                    // giving 0, 1, 2.
                                    foreach (WorkflowCategoryViewModel wc in items.Where(x => (x.Base.OrderIndex > categVM.Base.OrderIndex)))
                                    {
                                        wc.Base.OrderIndex--;
                                    }
                                }

                                // Rebinding to a sorted copy keeps the displayed root order in
                                // line with the renumbered OrderIndex values.
                                W_treeWorkflows.ItemsSource = new ObservableCollection<WorkflowCategoryViewModel>(items.OrderBy(x => x.Base.OrderIndex));

                            }
                            else
                            {
                                // For a child category, the parent is found from the current root
                                // list by ParentID, then the remaining siblings are renumbered the
                                // same way as roots.
                                WorkflowCategoryViewModel catcurent = WorkflowHelper.FindCategory(categVM.Base.ParentID, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                                if (catcurent.WorkflowSubCategoriesViewModel.Remove(categVM))
                                {
                                    foreach (WorkflowCategoryViewModel cwm in catcurent.WorkflowSubCategoriesViewModel.Where(x => (x.Base.OrderIndex > categVM.Base.OrderIndex)))
                                    {
                                        cwm.Base.OrderIndex--;
                                    }
                                }
                            }
                            // Refresh redraws the tree after the change to a child collection or a
                            // rebind.
                            W_treeWorkflows.Items.Refresh();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.LogException(ex, "pgWorkflows.ui_menuCategoryDelete_Click");
                    }
                    finally
                    {
                        App.mainView.progressRing.IsActive = false;
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first check of the category and all its descendants. At the first non-empty
        /// HasCheckout text it stores that text in messageCheckout and returns true, without
        /// looking at the rest. When it returns false, messageCheckout keeps whatever value it held
        /// before.
        /// </summary>
        public bool hasCheckout(WorkflowCategoryViewModel cat)
        {
            // if there is checkout can't delete 

            string categCheckout = cat.HasCheckout();
            if (!string.IsNullOrEmpty(categCheckout))
            {

                messageCheckout = categCheckout;
                return true;
            }
            else
            {
                if (cat.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    foreach (WorkflowCategoryViewModel cwm in cat.WorkflowSubCategoriesViewModel)
                    {
                        if (hasCheckout(cwm))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Walks every timestamp in the category and its subtree and compares each with the tree
        /// selection. For the first match whose version reports a checkout, it returns that
        /// version's text; otherwise it returns an empty string. The selection is cast explicitly
        /// to WorkflowTimestampViewModel, so the selected item must be one of those, or null, for
        /// the comparison to run.
        /// </summary>
        public string hasCheckoutTimestamp(WorkflowCategoryViewModel wc)
        {
            foreach (WorkflowDisplayNameViewModel wdn in wc.WorkflowDisplayNamesViewModel)
            {
                foreach (WorkflowVersionViewModel vwm in wdn.WorkflowVersionsViewModel)
                {
                    foreach (WorkflowTimestampViewModel twm in vwm.WorkflowTimestampsViewModel)
                    {
                        if (twm == (WorkflowTimestampViewModel)W_treeWorkflows.SelectedItem)
                        {

                            string timestampCheckout = vwm.HasCheckout();
                            if (!string.IsNullOrEmpty(timestampCheckout))
                            {
                                return timestampCheckout;
                            }
                        }
                    }
                }
            }
            // Subcategories are searched only after all timestamps of this category, and the first
            // non-empty result is returned.
            if (wc.WorkflowSubCategoriesViewModel.Count > 0)
            {
                foreach (WorkflowCategoryViewModel caview in wc.WorkflowSubCategoriesViewModel)
                {
                    string timestampsCheckout = hasCheckoutTimestamp(caview);
                    if (!string.IsNullOrEmpty(timestampsCheckout))
                    {
                        return timestampsCheckout;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Asks the service about this category and then about each descendant depth-first,
        /// stopping at the first true. Each level makes its own service call, so a tree of n
        /// categories can cost up to n calls.
        /// </summary>
        public bool hasWebservice(WorkflowCategoryViewModel cat)
        {
            // if there is a webservice can't delete 
            if (ServiceInterface.WorkflowCategoryHasWebservice(cat))
            {
                return true;
            }
            else
            {
                if (cat.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    foreach (WorkflowCategoryViewModel cwm in cat.WorkflowSubCategoriesViewModel)
                    {
                        if (hasWebservice(cwm))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same depth-first pattern as hasWebservice, using the service's scheduled-timestamp query
        /// for each category.
        /// </summary>
        public bool hasScheduled(WorkflowCategoryViewModel cat)
        {
            // if there is a scheduled timestamp can't delete 
            if (ServiceInterface.WorkflowCategoryHasScheduled(cat))
            {
                return true;
            }
            else
            {
                if (cat.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    foreach (WorkflowCategoryViewModel cwm in cat.WorkflowSubCategoriesViewModel)
                    {
                        if (hasScheduled(cwm))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same depth-first pattern, using the service's approval query for each category; the
        /// first true ends the search.
        /// </summary>
        public bool hasApproval(WorkflowCategoryViewModel cat)
        {
            // daca exista approvale nu poate sterge

            if (ServiceInterface.WorkflowCategoryHasApproval(cat))
            {
                return true;
            }
            else
            {
                if (cat.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    foreach (WorkflowCategoryViewModel cwm in cat.WorkflowSubCategoriesViewModel)
                    {
                        if (hasApproval(cwm))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public void ui_menuCategoryEdit_Click(object sender, RoutedEventArgs e)
        {
            //verifica daca itemul este treeview item
            if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowCategoryViewModel))
            {
                // The exact type check means only a plain WorkflowCategoryViewModel selection
                // opens the edit dialog.
                WorkflowCategory wc = ((WorkflowCategoryViewModel)W_treeWorkflows.SelectedItem).Base;
                // The category model is passed by ref, so the dialog can change wc directly. The
                // selection call afterwards uses wc's ID whether or not the dialog was confirmed.
                dlgCategory categWindow = new dlgCategory(ref wc);
                categWindow.ShowDialog();
                SelectWorkflowOrFirst(wc.ID_Category, wc, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }
        }
    }
}
