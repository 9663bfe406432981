/*
 * Imports zipped workflow packages found under a folder tree and handles the workflow tree's menu
 * commands for importing, creating, deleting and renaming. DirSearch walks each subdirectory
 * recursively and extracts every zip into a temporary folder under ApplicationData, whose path it
 * keeps in GlobalData.Instance.WorkflowTemporaryPath. From that folder it reads the info text,
 * logs, workflow XAML, images and profile XML, and creates one workflow timestamp per package
 * through ServiceInterface. Counters, failure lists and warnings are carried through the recursion
 * in ref parameters and page fields. The menu handlers check the licence workflow limit, which
 * snippet categories are exempt from, before they create anything on the service, and then update
 * the tree or hand the new timestamp to the designer.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using RALVIDOR.Flowster.Administrator.ExecutionController;
using RALVIDOR.Flowster.Common.Communication;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for Workflows.xaml
    /// </summary>
    public partial class pgWorkflows : Page
    {
        /// <summary>
        /// Reads only the files inside the subdirectories of sDir, not files lying directly in
        /// sDir; each subdirectory's files are handled first and then its own subdirectories are
        /// visited by the recursive call at the end of the loop. The ref counters and strings add
        /// up across every level, so the caller sees totals for the whole tree.
        /// </summary>
        private void DirSearch(string sDir, WorkflowCategory selectedCat, ref string failedTasks, ref int importedCount, ref int totalCount, ref string linkedSnippetsWarning)
        {
            // An exception at this level, such as a directory that cannot be listed, is only
            // written to the console and ends the walk of the remaining subdirectories of sDir.
            try
            {
                foreach (string d in Directory.GetDirectories(sDir))
                {
                    foreach (string f in Directory.GetFiles(d))
                    {
                        // Each file has its own try block, so a broken package is added to
                        // failedTasks and the loop moves on to the next file.
                        try
                        {
                            bool add = false;
                            // Only names ending in "zip" are counted in totalCount and processed;
                            // every other file is skipped without being reported as failed.
                            if (f.EndsWith("zip"))
                            {
                                totalCount++;
                                ZipFile zipFile = ZipFile.Read(f);
                                // Every package gets a fresh random folder name under
                                // ApplicationData, and later steps and the cleanup code find it
                                // through this shared GlobalData field.
                                GlobalData.Instance.WorkflowTemporaryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.GetRandomFileName());
                                // The trailing separator keeps the prefix test below exact: a root
                                // of "...\abc" would otherwise also match a sibling folder such as
                                // "...\abcd".
                                string extractionRoot = Path.GetFullPath(GlobalData.Instance.WorkflowTemporaryPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                                foreach (ZipEntry zipEntry in zipFile)
                                {
                                    // Resolves where the entry would land; an entry named
                                    // "..\x.txt" resolves to the parent of the root, fails the
                                    // StartsWith test and is not extracted.
                                    string entryTarget = Path.GetFullPath(Path.Combine(extractionRoot, zipEntry.FileName));
                                    if (!entryTarget.StartsWith(extractionRoot, StringComparison.OrdinalIgnoreCase))
                                    {
                                        continue;
                                    }
                                    zipEntry.Extract(GlobalData.Instance.WorkflowTemporaryPath, ExtractExistingFileAction.OverwriteSilently);
                                }
                                // Only files at the top level of the extraction folder are listed,
                                // so package files inside subfolders of the zip are not
                                // considered.
                                var fileInfo = new DirectoryInfo(GlobalData.Instance.WorkflowTemporaryPath).GetFiles();
                                string dispName = "";
                                string displayDescription = "";
                                string displayVersion = "";
                                List<WorkflowLog> wfLogsObj = new List<WorkflowLog>();
                                // The first .txt file is the package description, with the display
                                // name on line one, the description on line two and the version on
                                // line three; a file with fewer lines throws, and the file ends up
                                // in failedTasks.
                                if (fileInfo.Any(x => x.Extension == ".txt"))
                                {
                                    var infoFilePath = fileInfo.First(x => x.Extension == ".txt");
                                    dispName = System.IO.File.ReadAllLines(infoFilePath.FullName)[0];

                                    // The limit check is skipped when this package has the same
                                    // display name as the previous one, so further versions of a
                                    // workflow that was just imported are still accepted; snippet
                                    // categories are never limited.
                                    if (!ServiceInterface.CheckWorkflowLimit() && !selectedCat.IsSnippetCategory && lastDispName != dispName)
                                    {
                                        // messageShown keeps the limit warning to a single dialog,
                                        // however many later packages also exceed the limit.
                                        if (!messageShown)
                                        {
                                            MessageBox.Show(LMC.Phrase["The licence max workflows limit was reached. The import process will stop."]);
                                            messageShown = true;
                                        }
                                        try
                                        {
                                            if (Directory.Exists(GlobalData.Instance.WorkflowTemporaryPath))
                                            {
                                                Directory.Delete(GlobalData.Instance.WorkflowTemporaryPath, true);
                                                GlobalData.Instance.WorkflowTemporaryPath = string.Empty;
                                            }
                                        }
                                        catch { }
                                        // Leaves the file loop of the current directory only,
                                        // without adding the file to failedTasks; the recursive
                                        // call for this directory and its subdirectories still
                                        // runs.
                                        break;
                                    }

                                    // Remembered before the other lines are read, so the next
                                    // package with this display name skips the limit check above.
                                    lastDispName = dispName;

                                    displayDescription = System.IO.File.ReadAllLines(infoFilePath.FullName)[1];
                                    displayVersion = System.IO.File.ReadAllLines(infoFilePath.FullName)[2];
                                }
                                else
                                {
                                    // A package without a .txt description is dropped: its
                                    // temporary folder is removed and the rest of this directory's
                                    // files are skipped, as in the limit case.
                                    try
                                    {
                                        if (Directory.Exists(GlobalData.Instance.WorkflowTemporaryPath))
                                        {
                                            Directory.Delete(GlobalData.Instance.WorkflowTemporaryPath, true);
                                            GlobalData.Instance.WorkflowTemporaryPath = string.Empty;
                                        }
                                    }
                                    catch { }
                                    break;
                                }

                                // The optional .log file holds a serialized List<WorkflowLog>;
                                // when there is none, wfLogsObj stays an empty list, so the Any()
                                // test after creation is false.
                                var logsFile = fileInfo.FirstOrDefault(x => x.Extension == ".log");
                                if (logsFile != null)
                                {
                                    wfLogsObj = ServiceInterface.Deserialize(File.ReadAllText(logsFile.FullName), typeof(List<WorkflowLog>)) as List<WorkflowLog>;
                                }

                                // Without a .xaml file nothing is created, add stays false, and
                                // the cleanup below reports the package in failedTasks.
                                if (fileInfo.Any(x => x.Extension == ".xaml"))
                                {
                                    var newWfTimespamp = new WorkflowTimestamp();

                                    System.IO.FileInfo returnFileInfo = fileInfo.First(x => x.Extension == ".xaml");
                                    var fileName = returnFileInfo.FullName;

                                    System.IO.StreamReader file = new System.IO.StreamReader(fileName);
                                    // The XAML is loaded through XElement first and then reparsed
                                    // as an XmlDocument with whitespace kept, which is the form
                                    // the decryption and the cleaned-source call below take.
                                    string content = XElement.Load(file).ToString();

                                    System.Xml.XmlDocument documentXML = new System.Xml.XmlDocument();
                                    documentXML.PreserveWhitespace = true;
                                    documentXML.LoadXml(content);

                                    // The first element named EncryptedData decides it: when
                                    // present, the document is passed to the Rijndael decryption
                                    // together with the key string from ServiceInterface.GetString
                                    // before any content is read from it.
                                    if (documentXML.GetElementsByTagName("EncryptedData")[0] != null && documentXML.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                                    {
                                        Decrypt.RijndaelSymetricKeyDecrypt(documentXML, ServiceInterface.GetString(GlobalData.Instance.msb));
                                    }

                                    byte[] imageByte = null;
                                    byte[] thumbByte = null;


                                    // Bitmaps are split by name: the one ending in Screenshot.bmp
                                    // becomes the thumbnail, and the first other .bmp becomes the
                                    // icon; either may be missing, and its byte array then stays
                                    // null.
                                    if (fileInfo.Any(x => x.Extension == ".bmp"))
                                    {
                                        var thumbnailFile = fileInfo.Where(x => x.FullName.EndsWith("Screenshot.bmp")).FirstOrDefault();

                                        if (thumbnailFile != null)
                                        {
                                            using (MemoryStream ms = new MemoryStream())
                                            {
                                                var thumnailUri = new Uri(thumbnailFile.FullName, UriKind.Absolute);
                                                BitmapImage thumImage = new BitmapImage();
                                                thumImage.BeginInit();
                                                // OnLoad makes the bitmap decode the whole file
                                                // during EndInit and release it, which lets
                                                // thumbnailFile.Delete below remove the file.
                                                thumImage.CacheOption = BitmapCacheOption.OnLoad;
                                                thumImage.UriSource = thumnailUri;
                                                thumImage.EndInit();
                                                // The bitmap is re-encoded as JPEG, so the bytes
                                                // stored in Screenshot are JPEG data rather than the
                                                // original BMP data.
                                                JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                                                encoder.Frames.Add(BitmapFrame.Create(thumImage));
                                                encoder.Save(ms);
                                                thumbByte = ms.ToArray();
                                            }

                                            thumbnailFile.Delete();
                                        }


                                        // Excludes the screenshot so that the thumbnail is not
                                        // also taken as the icon.
                                        var imageFile = fileInfo.Where(x => x.Extension == ".bmp" && !x.FullName.EndsWith("Screenshot.bmp")).FirstOrDefault();

                                        if (imageFile != null)
                                        {
                                            using (MemoryStream ms = new MemoryStream())
                                            {
                                                var imageUri = new Uri(imageFile.FullName, UriKind.Absolute);
                                                BitmapImage image = new BitmapImage();
                                                image.BeginInit();
                                                image.CacheOption = BitmapCacheOption.OnLoad;
                                                image.UriSource = imageUri;
                                                image.EndInit();
                                                JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                                                encoder.Frames.Add(BitmapFrame.Create(image));
                                                encoder.Save(ms);
                                                imageByte = ms.ToArray();
                                            }

                                            // Deleting the used bitmaps leaves only the files that
                                            // the profile loop below reads in the temporary
                                            // folder.
                                            imageFile.Delete();
                                        }

                                    }
                                    else
                                    {
                                        // A package with no bitmap at all gets the application's
                                        // embedded default icon, encoded as JPEG, while Screenshot
                                        // stays null.
                                        Uri uri = new Uri("pack://application:,,,/Administrator;component/Images/Windows/default.ico", UriKind.RelativeOrAbsolute);
                                        BitmapImage image = new BitmapImage();
                                        image.BeginInit();
                                        image.UriSource = uri;
                                        image.EndInit();
                                        JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                                        encoder.Frames.Add(BitmapFrame.Create(image));
                                        using (MemoryStream ms = new MemoryStream())
                                        {
                                            encoder.Save(ms);
                                            imageByte = ms.ToArray();
                                        }
                                    }

                                    byte[] newIcon = imageByte;
                                    byte[] newThumb = thumbByte;

                                    newWfTimespamp.Comment = "Workflow Imported";
                                    newWfTimespamp.IsDefault = false;
                                    // Source is taken from documentXML after the decryption step,
                                    // so it is the readable XAML, while CleanedSource is built by
                                    // ServiceInterface from the same document text.
                                    newWfTimespamp.Source = XElement.Load(new System.Xml.XmlNodeReader(documentXML));
                                    newWfTimespamp.CleanedSource = ServiceInterface.GetAndEncryptCleanedSource(documentXML.InnerXml);
                                    newWfTimespamp.Timestamp = DateTime.Now;
                                    newWfTimespamp.RolesApproval = new List<ApprovalRole>();
                                    newWfTimespamp.Icon = newIcon;
                                    newWfTimespamp.Screenshot = newThumb;
                                    newWfTimespamp.IsEnabled = true;
                                    // Builds the hierarchy the service expects: the timestamp
                                    // belongs to a version named by line three of the info file,
                                    // which belongs to a display name from line one, which belongs
                                    // to the selected category.
                                    newWfTimespamp.Parent = new WorkflowVersion()
                                    {
                                        VersionName = displayVersion,
                                        Parent = new WorkflowDisplayName()
                                        {
                                            DisplayName = dispName,
                                            OrderIndex = 0,
                                            Parent = selectedCat,
                                        }
                                    };

                                    file.Close();

                                    // The path can be empty here only if it was cleared earlier;
                                    // otherwise each .xml file in the package is saved as a
                                    // profile of this workflow before the timestamp itself is
                                    // created.
                                    if (GlobalData.Instance.WorkflowTemporaryPath != string.Empty)
                                    {
                                        foreach (FileInfo fileToDeserialize in new DirectoryInfo(GlobalData.Instance.WorkflowTemporaryPath).GetFiles())
                                        {
                                            if (fileToDeserialize.Extension == ".xml")
                                            {
                                                var name = fileToDeserialize.FullName;
                                                DateTime profileDateTime = DateTime.Now;

                                                // A profile file named "<name>_<ticks>.xml" carries
                                                // its date in the part after the last underscore;
                                                // that part is read with DateTime.FromBinary and
                                                // removed from the profile name.
                                                if (fileToDeserialize.FullName.Contains('_'))
                                                {
                                                    var nameSplit = Path.GetFileNameWithoutExtension(fileToDeserialize.FullName).Split('_');
                                                    string dateTicks = nameSplit.Last();
                                                    try
                                                    {
                                                        // If the trailing part does not parse as Int64, the
                                                        // empty catch keeps the current time and the
                                                        // unchanged name; a parsed date before 1754-01-01 is
                                                        // also replaced by the current time.
                                                        profileDateTime = DateTime.FromBinary(Int64.Parse(dateTicks));
                                                        if (profileDateTime < new DateTime(1754, 1, 1))
                                                        {
                                                            profileDateTime = DateTime.Now;
                                                        }
                                                        name = name.Replace("_" + dateTicks, "");
                                                    }
                                                    catch (Exception)
                                                    {

                                                    }
                                                }

                                                var serializedXml = System.IO.File.ReadAllText(fileToDeserialize.FullName);
                                                // The profile is tied to the workflow through the
                                                // display name and version strings set just above,
                                                // not through the timestamp ID, which does not exist
                                                // yet at this point.
                                                ServiceInterface.SaveProfile(new WorkflowProfile()
                                                {
                                                    Name = Path.GetFileNameWithoutExtension(name),
                                                    WorkflowName = newWfTimespamp.Parent.Parent.DisplayName,
                                                    WorkflowVersion = newWfTimespamp.Parent.VersionName,
                                                    SerializedXML = serializedXml,
                                                    Date = profileDateTime,
                                                    Notes = "This Profile was imported with the Workflow.",
                                                    TriggerDependencyOnNext = newWfTimespamp.TriggerDependencyOnNext,
                                                    TriggerDependencyOnNextPerGroup = newWfTimespamp.TriggerDependencyOnNextPerGroup

                                                }, newWfTimespamp);
                                            }
                                        }
                                    }

                                    // Sets the category link, snippet flag, names and descriptive
                                    // fields on the timestamp just before it is sent to the
                                    // service, so the values the service receives match the
                                    // selected category.
                                    newWfTimespamp.Parent.Parent.Parent.ID_Category = selectedCat.ID_Category;
                                    newWfTimespamp.IsSnippet = selectedCat.IsSnippetCategory;
                                    newWfTimespamp.Parent.Parent.DisplayName = dispName;
                                    newWfTimespamp.Parent.VersionName = displayVersion;
                                    newWfTimespamp.Parent.Parent.Parent = selectedCat;
                                    // The timestamp is created with no runtime group (-1), the
                                    // "action" type and an empty user/group list.
                                    newWfTimespamp.IDRuntimeGroup = -1;
                                    newWfTimespamp.Type = "action";
                                    newWfTimespamp.UsersGroups = new List<GroupUserBase>();
                                    newWfTimespamp.Description = displayDescription;
                                    newWfTimespamp.Filename = Path.GetFileNameWithoutExtension(returnFileInfo.FullName);
                                    newWfTimespamp.Icon = newIcon;
                                    newWfTimespamp.Screenshot = newThumb;

                                    // An ID above -1 means the service created the timestamp; any
                                    // other value leaves add false, and the package is reported in
                                    // failedTasks.
                                    int IDworkflowTS = ServiceInterface.CreateWorkflowTimestamp(newWfTimespamp, false);
                                    if (IDworkflowTS > -1)
                                    {
                                        newImportedTimestampsIds.Add(IDworkflowTS);
                                        if (wfLogsObj.Any())
                                        {
                                            // Logs are sent in batches of at most 100, so 250 logs
                                            // take three calls of 100, 100 and 50 entries; the
                                            // failures returned by each call are collected in the
                                            // page's failedLogs list.
                                            foreach (var chunk in wfLogsObj.Chunk(100))
                                            {
                                                failedLogs.AddRange(ServiceInterface.ImportLogsForTimestamp(IDworkflowTS, chunk.ToList()).Value);
                                            }
                                        }

                                        // The workflow is still imported when its XAML has broken
                                        // snippet links; it is only listed in
                                        // linkedSnippetsWarning by display name and timestamp.
                                        if (HasBrokenLinksToSnippets(newWfTimespamp.Source.ToString()))
                                        {
                                            linkedSnippetsWarning += "DisplayName: '" + newWfTimespamp.Parent.Parent.DisplayName + "' Timestamp: '" + newWfTimespamp.Timestamp + "'" + Environment.NewLine;
                                        }
                                        // LastInsertedWF and newImportedTimestampsIds keep the IDs
                                        // from the last and from every successful import for use
                                        // after the walk.
                                        LastInsertedWF = IDworkflowTS;
                                        importedCount++;
                                        add = true;
                                    }
                                }
                                // The temporary folder is removed after every package that reaches
                                // this point, and the shared path is cleared so that no later step
                                // reads a stale folder.
                                if (Directory.Exists(GlobalData.Instance.WorkflowTemporaryPath))
                                {
                                    Directory.Delete(GlobalData.Instance.WorkflowTemporaryPath, true);
                                    GlobalData.Instance.WorkflowTemporaryPath = string.Empty;
                                }

                                if (!add)
                                {
                                    failedTasks += f + Environment.NewLine + Environment.NewLine;
                                }

                            }
                        }
                        catch (Exception)
                        {
                            // Any exception while a package is handled, such as a bad zip, missing
                            // info lines or a service error, lands here; the file path is added to
                            // failedTasks, followed by a blank line.
                            failedTasks += f + Environment.NewLine + Environment.NewLine;
                        }
                    }
                    // Runs after all files of d, including after a limit or missing-info break, so
                    // the subfolders of d are always searched.
                    DirSearch(d, selectedCat, ref failedTasks, ref importedCount, ref totalCount, ref linkedSnippetsWarning);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #region Workflows treeview menu

        /// <summary>
        /// Imports one workflow chosen in the upload dialog; the dialog builds the timestamp and
        /// its logs, and this handler checks the limit, creates the timestamp and then notifies the
        /// designer.
        /// </summary>
        private void ui_menuImportWorkflow_Click(object sender, RoutedEventArgs e)
        {
            dlgUploadEditWorkflow dlg = new dlgUploadEditWorkflow(ref W_treeWorkflows);
            dlg.ShowDialog();
            if (dlg.DialogResult == true)
            {
                // The limit check runs after the dialog because only then is the target category
                // known; snippet categories are not counted against the licence.
                if (!ServiceInterface.CheckWorkflowLimit() && !dlg.selectedWorkflow.Base.Parent.Parent.Parent.IsSnippetCategory)
                {
                    MessageBox.Show(string.Format(LMC.Word["MG282", LMC.TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                int IDworkflowTS = ServiceInterface.CreateWorkflowTimestamp(dlg.selectedWorkflow.Base, false);
                if (IDworkflowTS > -1)
                {
                    if (dlg.ui_uploadControl1.wfLogsObj.Any())
                    {
                        // Unlike the folder import, the logs are sent in one call here; failures
                        // are shown to the user instead of being collected.
                        var logsResult = ServiceInterface.ImportLogsForTimestamp(IDworkflowTS, dlg.ui_uploadControl1.wfLogsObj);
                        if (logsResult.Value.Any())
                        {
                            string failedUsers = "Import Logs failed for the following users: " + Environment.NewLine;
                            // Several failed logs can belong to the same account, so Distinct
                            // leaves one Domain\sAmAccountName line per user.
                            var displayOnly = logsResult.Value.Select(x => x.Domain + "\\" + x.sAmAccountName).Distinct();
                            new CustomMessageBox(failedUsers + string.Join(Environment.NewLine, displayOnly), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]).ShowDialog();
                        }
                    }
                    // The designer is told about the new timestamp only after the logs have been
                    // imported; nothing is sent when creation returns -1.
                    DesignerCommunication.Instance().OnWorkflowReceived(new workflowReceivedEventArg(IDworkflowTS, true, false, -1, true));
                }
            }
        }

        /// <summary>
        /// Creates an empty workflow and opens it checked out in the designer.
        /// </summary>
        private void ui_menuNewWorkflow_Click(object sender, RoutedEventArgs e)
        {
            dlgNewWorkflow dlg = new dlgNewWorkflow(ref W_treeWorkflows);
            // GetType() is compared exactly, so only a selected WorkflowCategoryViewModel
            // preselects a category in the dialog, and only then can the limit be checked before
            // the dialog opens.
            if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowCategoryViewModel))
            {
                var cat = ((WorkflowCategoryViewModel)W_treeWorkflows.SelectedItem).Base;
                if (!ServiceInterface.CheckWorkflowLimit() && !cat.IsSnippetCategory)
                {
                    MessageBox.Show(string.Format(LMC.Word["MG282", LMC.TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                dlg.SelectCategotyID(cat.ID_Category);
            }
            dlg.ShowDialog();

            // The limit is checked again after the dialog because the user may have picked a
            // different category than the one selected in the tree.
            if (dlg.newWfTimespamp != null)
            {
                if (!ServiceInterface.CheckWorkflowLimit() && !dlg.newWfTimespamp.Parent.Parent.Parent.IsSnippetCategory)
                {
                    MessageBox.Show(string.Format(LMC.Word["MG282", LMC.TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                int IDworkflowTS = ServiceInterface.CreateWorkflowTimestamp(dlg.newWfTimespamp, false);
                if (IDworkflowTS > -1)
                {
                    // The new timestamp is opened checked out in the designer, with the snippet
                    // flag chosen in the dialog.
                    DesignerCommunication.Instance().StartDesigner(IDworkflowTS, CommandLineArguments.CheckOut, true, dlg.newWfTimespamp.IsSnippet);
                }
            }
        }

        /// <summary>
        /// Deletes the selected display name only when none of its timestamps is checked out,
        /// scheduled, exposed as a web service or waiting for approval, and the user confirms.
        /// </summary>
        private void ui_menuDisplayNameDeleteClick(object sender, RoutedEventArgs e)
        {
            if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowDisplayNameViewModel))
            {
                WorkflowDisplayNameViewModel dispViewModel = (WorkflowDisplayNameViewModel)W_treeWorkflows.SelectedItem;
                WorkflowDisplayName disp = dispViewModel.Base;

                // Deleting a snippet display name affects every workflow that uses the snippet, so
                // it needs an extra Yes before the other checks run.
                if (dispViewModel.Base.Parent.IsSnippetCategory)
                {
                    if (MessageBox.Show(LMC.Phrase["Deleting the Workflow Snippets will affect all the workflows that use it. Do you wish to continue?"], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                    {
                        return;
                    }
                }

                // The finally block turns the progress ring off again on every path out of the
                // try, including the early returns after a failed check.
                App.mainView.progressRing.IsActive = true;
                try
                {
                    // HasCheckout returns the name of a checked-out item, or null or empty when
                    // nothing is checked out, so a non-empty result blocks the delete.
                    string CheckedOutDisplayName = ((WorkflowDisplayNameViewModel)W_treeWorkflows.SelectedItem).HasCheckout();
                    if (!string.IsNullOrEmpty(CheckedOutDisplayName))
                    {
                        MessageBox.Show(CheckedOutDisplayName + Environment.NewLine + LMC.Word["MG279", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }

                    // Both repetitive and one-time schedules are fetched and passed to the service
                    // check, so a display name with either kind of scheduled timestamp cannot be
                    // deleted.
                    List<WorkflowSchedule> repetitive = ServiceInterfaceController.GetRepetitiveTimestampsScheduledAll();
                    List<WorkflowStartParameters> nonRepetitive = ServiceInterfaceController.GetTimestampsScheduled();
                    if (ServiceInterface.WorkflowDisplaNameHasScheduled(dispViewModel, repetitive, nonRepetitive))
                    {
                        MessageBox.Show(LMC.Phrase["Display Name cannot be deleted because it contains scheduled timestamps!"]);
                        return;
                    }

                    List<WebserviceInstance> webservices = ServiceInterface.GetWebservices();
                    if (ServiceInterface.WorkflowDisplaNameHasWebservice(dispViewModel, webservices))
                    {
                        MessageBox.Show(string.Format(LMC.Word["MG284", LMC.TranslateTypes.UpperFirstLetters], disp.DisplayName), LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }

                    if (ServiceInterface.WorkflowDisplaNameHasApproval(dispViewModel))
                    {
                        MessageBox.Show(string.Format(LMC.Word["MG285", LMC.TranslateTypes.UpperFirstLetters], disp.DisplayName), LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }

                    // The second argument tells the confirmation whether the display name still
                    // has versions under it.
                    if (GetConfirmationDelete("display name: " + disp.DisplayName, dispViewModel.WorkflowVersionsViewModel.Any()))
                    {
                        // The service record is deleted first; the tree is then updated by
                        // locating the parent category and display name view models through
                        // WorkflowHelper and removing the display name from the category's
                        // collection.
                        ServiceInterface.DeleteWorkflowDisplayName(disp.ID_WorkflowDisplayName);

                        WorkflowCategoryViewModel parentCat = WorkflowHelper.FindCategory(disp.Parent.ID_Category, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                        WorkflowDisplayNameViewModel VMDispName = WorkflowHelper.FindDisplayName(disp.ID_WorkflowDisplayName, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                        parentCat.WorkflowDisplayNamesViewModel.Remove(VMDispName);

                        W_treeWorkflows.Items.Refresh();
                    }
                }
                catch (Exception)
                {

                }
                finally
                {
                    App.mainView.progressRing.IsActive = false;
                }
            }
        }

        /// <summary>
        /// Renames the selected display name through the edit dialog.
        /// </summary>
        private void ui_menuDisplayNameEditClick(object sender, RoutedEventArgs e)
        {
            if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowDisplayNameViewModel))
            {
                WorkflowDisplayName Base = ((WorkflowDisplayNameViewModel)W_treeWorkflows.SelectedItem).Base;
                dlgEditDisplayName dlg = new dlgEditDisplayName(Base);
                dlg.ShowDialog();
                // The name from the dialog's dispToEdit is copied onto the model held by the tree,
                // and then SelectWorkflowOrFirst reselects that display name by its ID so the tree
                // shows the new name.
                Base.DisplayName = dlg.dispToEdit.DisplayName;
                SelectWorkflowOrFirst(Base.ID_WorkflowDisplayName, Base, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }
        }

        #endregion
    }
}
