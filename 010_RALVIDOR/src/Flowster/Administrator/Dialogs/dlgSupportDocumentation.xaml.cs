/*
 * Packages support material for one workflow timestamp into a zip file the user names. The
 * constructor stores the timestamp, fills the execution status choices and applies translated
 * captions. The Generate handler then writes each ticked section into the chosen folder: a build
 * information PDF, a workflow information PDF, an inner zip with the workflow source, profiles,
 * images and logs, and an execution logs PDF. A final step packs whichever of those files exist
 * into the target zip and deletes them, so every section must finish writing before that step
 * looks for its files. SplitByLength cuts long tracking text into page-sized chunks, and
 * CheckIfNaturalNumber validates the requested execution count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Reflection;
using System.IO;
using System.Globalization;
using MahApps.Metro.Controls;
using PdfSharp.Pdf;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using Microsoft.Win32;
using Ionic.Zip;

using FormsappAdministration = RALVIDOR.Flowster.Administrator.AdministrationService;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgSupportDocumentation.xaml
    /// </summary>
    public partial class dlgSupportDocumentation : MetroWindow
    {
        /// <summary>
        /// Workflow timestamp the dialog documents. Every section of the Generate handler reads it,
        /// and the task file section replaces its Source with a copy fetched from the service
        /// before saving it.
        /// </summary>
        private FormsappAdministration.WorkflowTimestamp selectedWorkflow;

        /// <summary>
        /// Expects selWf to have two levels of Parent set, because the title and later sections
        /// read Parent.VersionName and Parent.Parent.DisplayName.
        /// </summary>
        public dlgSupportDocumentation(FormsappAdministration.WorkflowTimestamp selWf)
        {
            InitializeComponent();
            selectedWorkflow = selWf;
            lblTitle.Content = "Selected workflow '" + selectedWorkflow.Parent.Parent.DisplayName + "'";

            // The log count and status panels start hidden. chkExecutionLogs_Checked reveals them,
            // and chkExecutionLogs_Unchecked hides them again.
            this.pnlExecutions.Visibility = Visibility.Hidden;
            this.pnlExecutionTypes.Visibility = Visibility.Hidden;

            // These literal strings are compared with SelectedItem.ToString() in BtnGenerate_Click
            // to pick which execution list is rendered, so changing or translating them would stop
            // every branch from matching. Index 0 makes All the default.
            this.cbxExecutionStatus.Items.Add("All");
            this.cbxExecutionStatus.Items.Add("Completed");
            this.cbxExecutionStatus.Items.Add("Broken");
            this.cbxExecutionStatus.SelectedIndex = 0;

            TranslateGenerateSupportDocumentation();
        }

        /// <summary>
        /// Replaces the captions of the window and its controls with words looked up by key through
        /// Classes.LMC.Word, each with the UpperFirstLetters option.
        /// </summary>
        private void TranslateGenerateSupportDocumentation()
        {
            this.Title = Classes.LMC.Word["generate_support_documentation", Classes.LMC.TranslateTypes.UpperFirstLetters];
            this.lblTitle.Content = Classes.LMC.Word["selected_workflow", Classes.LMC.TranslateTypes.UpperFirstLetters];
            this.chkFlowsterInfo.Content = Classes.LMC.Word["flowster_studio_release_info", Classes.LMC.TranslateTypes.UpperFirstLetters];
            this.chkTaskInfo.Content = Classes.LMC.Word["task_info", Classes.LMC.TranslateTypes.UpperFirstLetters];
            this.chkTaskFile.Content = Classes.LMC.Word["task_file", Classes.LMC.TranslateTypes.UpperFirstLetters];
            this.grpExecution.Header = Classes.LMC.Word["execution_logs", Classes.LMC.TranslateTypes.UpperFirstLetters];
            this.chkExecutionLogs.Content = Classes.LMC.Word["include_execution_logs", Classes.LMC.TranslateTypes.UpperFirstLetters];
            this.lblLast.Content = Classes.LMC.Word["last", Classes.LMC.TranslateTypes.UpperFirstLetters];
            this.lblExecutions.Content = Classes.LMC.Word["executions", Classes.LMC.TranslateTypes.UpperFirstLetters];
            this.lblTaskExecutionStatus.Content = Classes.LMC.Word["task_execution_status", Classes.LMC.TranslateTypes.UpperFirstLetters];
            this.BtnGenerate.Content = Classes.LMC.Word["generate_documentation", Classes.LMC.TranslateTypes.UpperFirstLetters];
            this.BtnClose.Content = Classes.LMC.Word["close", Classes.LMC.TranslateTypes.UpperFirstLetters];
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        //enable logs options if logs has been checked
        private void chkExecutionLogs_Checked(object sender, RoutedEventArgs e)
        {
            // Re-reads IsChecked instead of assuming it from the event, so the panels are shown
            // only while the box is actually ticked.
            if (chkExecutionLogs.IsChecked == true)
            {
                this.pnlExecutions.Visibility = Visibility.Visible;
                this.pnlExecutionTypes.Visibility = Visibility.Visible;
            }
        }

        //disable logs options if logs has been unchecked
        private void chkExecutionLogs_Unchecked(object sender, RoutedEventArgs e)
        {
            // The count and status inputs are read only when the logs box is ticked, so hiding
            // them here keeps them out of view exactly when they are ignored.
            if (chkExecutionLogs.IsChecked == false)
            {
                this.pnlExecutions.Visibility = Visibility.Hidden;
                this.pnlExecutionTypes.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Runs the whole export inside the click handler, in this order: validate, ask for a
        /// target, write each ticked section beside the target path, pack those files into the
        /// final zip, delete the intermediates, report and close.
        /// </summary>
        private void BtnGenerate_Click(object sender, RoutedEventArgs e)
        {
            //Logs execution options verification
            if (chkExecutionLogs.IsChecked == true && !CheckIfNaturalNumber(this.txtExecutionsNumber.Text))
            {
                // The count is checked only when logs are requested. For example, '0', '-2' or
                // 'ten' stop here with the MG120 message, while '5' passes. Validating first
                // guarantees that the Convert.ToInt32 calls in the logs section receive a positive
                // integer string.
                MessageBox.Show(Classes.LMC.Word["MG120", Classes.LMC.TranslateTypes.UpperFirstLetters], "Info");
                return;
            }

            //Save dialog
            SaveFileDialog sfd = new SaveFileDialog();
            // The dialog supplies only a folder and a base name; nothing is written at the chosen
            // path until the final zip is built there. The suggested name is the workflow file
            // name, and the filter limits choices to .zip.
            sfd.Title = "Export Suport Documentation: " + selectedWorkflow.Parent.Parent.DisplayName;
            sfd.FileName = selectedWorkflow.Filename;
            sfd.Filter = "Zip files (*.zip)|*.zip";
            // ShowDialog returns a nullable bool. An explicit false, as on cancel, ends the
            // handler before any file is written.
            if (sfd.ShowDialog() == false)
                return;
            if (chkFlowsterInfo.IsChecked == true)
            {
                // Builds five labelled lines joined by Environment.NewLine. The build date is the
                // last write time of the running assembly file, formatted with
                // Helpers.Constants.DefaultDateFormat in the invariant culture. The build number
                // joins the version and Build_Number with a dot: version 3.2 with build 417 gives
                // '3.2.417'.
                string total = string.Empty;

                DateTime compiled = new FileInfo(Assembly.GetExecutingAssembly().Location).LastWriteTime;

                string version = "Version: " + Classes.GlobalData.Instance.Version;
                string buildNumber = "Build Number: " + Classes.GlobalData.Instance.Version + "." + Classes.GlobalData.Instance.Build_Number;
                string buildDate = "Build Date: " + compiled.ToString(RALVIDOR.Helpers.Constants.DefaultDateFormat, CultureInfo.InvariantCulture);
                string buildTime = "Build Time: " + Classes.GlobalData.Instance.Build_Time;
                string installDate = "Install Date: " + Classes.ServiceInterface.GetSettingValue(SETTING.InstallDate);

                total = version + Environment.NewLine + buildNumber + Environment.NewLine + buildDate + Environment.NewLine + buildTime + Environment.NewLine + installDate;

                // Single-page PDF. The body goes in a box starting at (40,100) in points, sized to
                // the page's own width and height, and the heading goes in a 200 by 50 box at
                // (40,20). Each box is filled white first, then the formatter centres every line
                // inside it.
                PdfDocument document = new PdfDocument();
                PdfPage pdfPage = document.AddPage();
                PdfSharp.Drawing.XGraphics graph = PdfSharp.Drawing.XGraphics.FromPdfPage(pdfPage);
                PdfSharp.Drawing.XFont fontText = new PdfSharp.Drawing.XFont("Times New Roman", 14, PdfSharp.Drawing.XFontStyleEx.Bold);
                PdfSharp.Drawing.Layout.XTextFormatter tflText = new PdfSharp.Drawing.Layout.XTextFormatter(graph);
                PdfSharp.Drawing.XRect rtfText = new PdfSharp.Drawing.XRect(40, 100, pdfPage.Width, pdfPage.Height);
                graph.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                tflText.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                tflText.DrawString(total, fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);

                rtfText = new PdfSharp.Drawing.XRect(40, 20, 200, 50);
                graph.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                tflText.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                tflText.DrawString("Flowster Build Information", fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);

                // Written beside the chosen zip under a fixed name, which the packing step later
                // finds with File.Exists.
                string finalProfilePath = Path.Combine(Path.GetDirectoryName(sfd.FileName), "FlowsterInfo.pdf");
                document.Save(finalProfilePath);
            }

            if (chkTaskInfo.IsChecked == true)
            {
                // Uses the same page setup as the build information PDF but a 10 point font, with
                // four blocks: general fields top left, parameters top right at x 310, user
                // assignment bottom left at y 400, and approval details bottom right.
                string total = string.Empty;

                string name = "Name: " + selectedWorkflow.Filename;
                string type = "Type: " + selectedWorkflow.Type;
                string displayName = "Display Name: " + selectedWorkflow.Parent.Parent.DisplayName;
                string description = "Description: " + selectedWorkflow.Description;
                string comment = "Check in Comment: " + selectedWorkflow.Comment;
                string version = "Version: " + selectedWorkflow.Parent.VersionName;
                string timestamp = "Timestamp: " + selectedWorkflow.Timestamp;
                // The runtime group ID is resolved to a name through the service instead of being
                // printed as a number.
                string execGroup = "Execution Group: " + Classes.ServiceInterface.GetRuntimeGroupNameForID(selectedWorkflow.IDRuntimeGroup);

                total = name + Environment.NewLine + type + Environment.NewLine + displayName + Environment.NewLine + description + Environment.NewLine + comment + Environment.NewLine + version + Environment.NewLine + timestamp + Environment.NewLine + execGroup;

                PdfDocument document = new PdfDocument();
                PdfPage pdfPage = document.AddPage();
                PdfSharp.Drawing.XGraphics graph = PdfSharp.Drawing.XGraphics.FromPdfPage(pdfPage);
                PdfSharp.Drawing.XFont fontText = new PdfSharp.Drawing.XFont("Times New Roman", 10, PdfSharp.Drawing.XFontStyleEx.Bold);
                PdfSharp.Drawing.Layout.XTextFormatter tflText = new PdfSharp.Drawing.Layout.XTextFormatter(graph);
                PdfSharp.Drawing.XRect rtfText = new PdfSharp.Drawing.XRect(40, 100, pdfPage.Width, pdfPage.Height);
                graph.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                tflText.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                tflText.DrawString(total, fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);

                rtfText = new PdfSharp.Drawing.XRect(40, 20, 200, 50);
                graph.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                tflText.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                tflText.DrawString("Workflow Information", fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);

                string parameters = "Parameters:" + Environment.NewLine;
                // Parameters are read from the service by ID_Timestamp and printed one per line as
                // Name(Type). A parameter 'count' of type Int32 prints 'count(Int32)'.
                List<WorkflowParameter_DTO> params_DTO = Classes.ServiceInterface.GetParametersFromDB(selectedWorkflow.ID_Timestamp);
                foreach (WorkflowParameter_DTO original_parameter in params_DTO)
                {
                    parameters += original_parameter.Name + "(" + original_parameter.Type + ")" + Environment.NewLine;
                }
                rtfText = new PdfSharp.Drawing.XRect(310, 100, 250, 220);
                graph.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                tflText.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                tflText.DrawString(parameters, fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);

                string users = "User Assignment:" + Environment.NewLine;
                // User assignment lines come from the UsersGroups already held on the timestamp
                // object, with no service call.
                foreach (GroupUserBase user_group in selectedWorkflow.UsersGroups)
                {
                    // Uses an exact type comparison: only an entry whose runtime type is
                    // GroupChild shows its DisplayName. Every other entry is cast to
                    // GroupContainer and shows its Name.
                    users += (user_group.GetType() == typeof(GroupChild) ? ((GroupChild)user_group).DisplayName : ((GroupContainer)user_group).Name) + Environment.NewLine;
                }
                rtfText = new PdfSharp.Drawing.XRect(40, 400, 250, 220);
                graph.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                tflText.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                tflText.DrawString(users, fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);

                // Only the exact, case-sensitive type string 'action' shows a single linked
                // approval from GetApprovalMapping. All other types list the names in
                // RolesApproval instead.
                if (selectedWorkflow.Type == "action")
                {
                    ApprovalMapping mapping = Classes.ServiceInterface.GetApprovalMapping(selectedWorkflow.ID_Timestamp);
                    string approval = string.Empty;
                    // A null mapping means no approval is linked, so a fixed message is printed
                    // instead of reading Approval_Timestamp.
                    if (mapping == null)
                    {
                        approval = "No approval linked";
                    }
                    else
                    {
                        approval = "Linked approval name: " + mapping.Approval_Timestamp.Filename;
                    }

                    rtfText = new PdfSharp.Drawing.XRect(310, 400, 250, 220);
                    graph.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                    tflText.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                    tflText.DrawString(approval, fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);
                }
                else
                {
                    List<ApprovalRole> approval = selectedWorkflow.RolesApproval;
                    string role = "Linked approval roles: ";
                    // Each role name is followed by a newline, so the first stays on the label's
                    // line and later ones follow below it.
                    foreach (ApprovalRole aprov in approval)
                    {
                        role += aprov.Name + Environment.NewLine;
                    }

                    rtfText = new PdfSharp.Drawing.XRect(310, 400, 250, 220);
                    graph.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                    tflText.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                    tflText.DrawString(role, fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);
                }

                string finalProfilePath = Path.Combine(Path.GetDirectoryName(sfd.FileName), "WorkflowInfo.pdf");
                document.Save(finalProfilePath);

            }

            // Gathers the workflow's files into a temporary layout beside the target. The source
            // goes in <Filename>.xaml, and a Profiles folder holds profile XML, Details.txt, icon,
            // screenshot and serialized logs. These are packed into <Filename>_Files.zip and the
            // loose copies are removed.
            if (chkTaskFile.IsChecked == true)
            {
                string code = string.Empty;

                // The .xaml is written straight into the chosen folder, overwriting any file of
                // that name, and is deleted again after packing.
                string sourceCode = Path.Combine(Path.GetDirectoryName(sfd.FileName), selectedWorkflow.Filename + ".xaml");
                StreamWriter sw = new StreamWriter(sourceCode, false);
                // The source is fetched again from the service by ID_Timestamp and stored on
                // selectedWorkflow before saving, so the export holds the service's current copy
                // instead of whatever the passed-in object carried.
                selectedWorkflow.Source = Classes.ServiceInterface.GetWorkflowTimestamp(selectedWorkflow.ID_Timestamp).Source;
                selectedWorkflow.Source.Save(sw);
                sw.Close();

                // The variable code holds the Profiles folder path, not source code.
                // CreateDirectory does nothing if the folder already exists.
                code = Path.Combine(Path.GetDirectoryName(sfd.FileName), "Profiles");
                Directory.CreateDirectory(code);

                foreach (WorkflowProfile profile in Classes.ServiceInterface.GetProfilesForWorkflow(selectedWorkflow.Parent.Parent.DisplayName, selectedWorkflow.Parent.VersionName))
                {
                    // File names join the profile name and Date.ToBinary(), a long that encodes
                    // the date and its kind, so profiles sharing a name still get distinct files
                    // when their dates differ. The XML body comes from a second lookup by profile
                    // ID.
                    File.WriteAllText(Path.Combine(code, profile.Name + "_" + profile.Date.ToBinary() + ".xml"), Classes.ServiceInterface.GetProfileById(profile.ID).SerializedXML);
                }

                // Details.txt holds three lines in this order: display name, description and
                // version name.
                File.WriteAllLines(Path.Combine(code, "Details.txt"), new string[] { selectedWorkflow.Parent.Parent.DisplayName, selectedWorkflow.Description, selectedWorkflow.Parent.VersionName });
                string finalProfilePath = Path.Combine(code, selectedWorkflow.Filename + ".bmp");
                // Icon and screenshot bytes are written as .bmp files only when present; a null
                // array simply leaves that file out.
                if (selectedWorkflow.Icon != null)
                {
                    File.WriteAllBytes(finalProfilePath, selectedWorkflow.Icon);
                }
                string finalScreenshotPath = Path.Combine(code, selectedWorkflow.Filename + "Screenshot.bmp");
                if (selectedWorkflow.Screenshot != null)
                {
                    File.WriteAllBytes(finalScreenshotPath, selectedWorkflow.Screenshot);
                }
                try
                {
                    // The service serializes this timestamp's logs to text, which is stored as
                    // <Filename>_Logs.log inside the Profiles folder.
                    string json = Classes.ServiceInterface.Serialize(Classes.ServiceInterface.GetLogsForTimestamp(selectedWorkflow.ID_Timestamp));
                    File.WriteAllText(Path.Combine(code, selectedWorkflow.Filename + "_Logs.log"), json);
                }
                catch (Exception exc)
                {
                    // A failure here is logged and then returns from the whole handler, so neither
                    // the inner zip nor the final zip is built and no success message is shown.
                    Classes.Logging.LogException(exc, "support documentation writing wf logs");
                    return;
                }

                // The inner archive sits beside the target so the final packing step can find it
                // by name.
                string zipPath = Path.Combine(Path.GetDirectoryName(sfd.FileName), selectedWorkflow.Filename + "_Files.zip");

                // Deleting an existing archive first makes DotNetZip start an empty one; a ZipFile
                // opened on an existing path would read its old entries.
                if (File.Exists(zipPath))
                {
                    File.Delete(zipPath);
                }

                ZipFile zip = new ZipFile(zipPath);
                // The empty in-archive path puts the .xaml and the contents of the Profiles folder
                // at the archive root, not under their folder names.
                zip.AddFile(Path.Combine(Path.GetDirectoryName(sfd.FileName), selectedWorkflow.Filename + ".xaml"), "");
                zip.AddDirectory(code, "");
                zip.Save();
                // The archive is saved and disposed before the loose source file and the Profiles
                // folder, with everything in it, are deleted.
                zip.Dispose();
                File.Delete(sourceCode);
                Directory.Delete(code, true);
            }
            if (chkExecutionLogs.IsChecked == true)
            {
                // The three lists use identical GetWfStatistics calls and keep only rows for this
                // timestamp ID, each then taking at most the requested count. The first keeps all
                // rows, the second rows whose ExecStatus contains 'completed', the third rows
                // containing neither 'completed' nor 'started'. With a count of 5 and 12 matching
                // rows, the first 5 are kept; with 3 matching, all 3. All three lists are built
                // whatever status is chosen.
                List<WorkflowReporting> reports_DTO = Classes.ServiceInterface.GetWfStatistics(100, 0, true, false, true, null, null, "", selectedWorkflow.Parent.Parent.DisplayName, "Any", "", -1, "").Where(x => x.ID_WF_Timestamp == selectedWorkflow.ID_Timestamp).Take(Convert.ToInt32(txtExecutionsNumber.Text)).ToList();
                List<WorkflowReporting> reportOk_DTO = Classes.ServiceInterface.GetWfStatistics(100, 0, true, false, true, null, null, "", selectedWorkflow.Parent.Parent.DisplayName, "Any", "", -1, "").Where(x => x.ID_WF_Timestamp == selectedWorkflow.ID_Timestamp && x.ExecStatus.Contains("completed")).Take(Convert.ToInt32(txtExecutionsNumber.Text)).ToList();
                List<WorkflowReporting> reportErr_DTO = Classes.ServiceInterface.GetWfStatistics(100, 0, true, false, true, null, null, "", selectedWorkflow.Parent.Parent.DisplayName, "Any", "", -1, "").Where(x => x.ID_WF_Timestamp == selectedWorkflow.ID_Timestamp && !x.ExecStatus.Contains("completed") && !x.ExecStatus.Contains("started")).Take(Convert.ToInt32(txtExecutionsNumber.Text)).ToList();

                string tags_parameters = string.Empty;
                string track_totalData = string.Empty;

                // One document collects every selected execution. Each execution gets its own
                // first page, plus extra pages when its tracking data is long.
                PdfDocument document = new PdfDocument();

                // Picks the list by the literal combo text set in the constructor. The three
                // branches render pages identically and differ only in which list they loop over.
                if (cbxExecutionStatus.SelectedItem.ToString() == "All")
                {
                    foreach (WorkflowReporting report_DTO in reports_DTO)
                    {
                        tags_parameters = "Name: " + report_DTO.Name +
                            Environment.NewLine + "Version: " + report_DTO.Version +
                            Environment.NewLine + "Timestamp: " + report_DTO.Timestamp +
                            Environment.NewLine + "Start: " + report_DTO.ExecTime +
                            Environment.NewLine + "End: " + report_DTO.ExecEnd +
                            Environment.NewLine + "Status: " + report_DTO.ExecStatus + Environment.NewLine + Environment.NewLine;

                        // Tracking data is fetched per execution by GUID. The two appended
                        // newlines mean the text is never empty, so SplitByLength yields at least
                        // one chunk and dataList.First() always has an element.
                        track_totalData = Classes.ServiceInterface.GetReportingData(report_DTO.GUID).sTrackingData + Environment.NewLine + Environment.NewLine;

                        // Each execution starts a fresh page: header fields in a 250 by 200 box at
                        // (40,100) and an 'Execution Logs' title in a 250 by 50 box at (40,20).
                        PdfPage pageText = document.AddPage();
                        PdfSharp.Drawing.XGraphics graphText = PdfSharp.Drawing.XGraphics.FromPdfPage(pageText);
                        PdfSharp.Drawing.XFont fontText = new PdfSharp.Drawing.XFont("Times New Roman", 10, PdfSharp.Drawing.XFontStyleEx.Bold);
                        PdfSharp.Drawing.Layout.XTextFormatter tflText = new PdfSharp.Drawing.Layout.XTextFormatter(graphText);
                        PdfSharp.Drawing.XRect rtfText = new PdfSharp.Drawing.XRect(40, 100, 250, 200);
                        graphText.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                        tflText.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                        tflText.DrawString(tags_parameters, fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);
                        rtfText = new PdfSharp.Drawing.XRect(40, 20, 250, 50);
                        graphText.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                        tflText.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                        tflText.DrawString("Execution Logs", fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);
                        // Chunks are 1500 characters long. For 3200 characters of tracking text
                        // the chunks are 1500, 1500 and 200: the first goes on this page at y 200,
                        // below the header box, and the other two each get a new page at y 100.
                        List<string> dataList = SplitByLength(track_totalData, 1500).ToList();
                        int numPages = dataList.Count();
                        rtfText = new PdfSharp.Drawing.XRect(40, 200, 250, pageText.Height);
                        graphText.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                        tflText.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                        tflText.DrawString(dataList.First(), fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);

                        if (numPages > 1)
                        {
                            for (int i = 1; i < numPages; i++)
                            {
                                PdfPage pageText1 = document.AddPage();
                                PdfSharp.Drawing.XGraphics graphText1 = PdfSharp.Drawing.XGraphics.FromPdfPage(pageText1);
                                PdfSharp.Drawing.XFont fontText1 = new PdfSharp.Drawing.XFont("Times New Roman", 10, PdfSharp.Drawing.XFontStyleEx.Bold);
                                PdfSharp.Drawing.Layout.XTextFormatter tflText1 = new PdfSharp.Drawing.Layout.XTextFormatter(graphText1);
                                rtfText = new PdfSharp.Drawing.XRect(40, 100, 250, pageText.Height);
                                graphText1.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                                tflText1.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                                tflText1.DrawString(dataList[i], fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);
                            }
                        }

                    }
                }
                else if (cbxExecutionStatus.SelectedItem.ToString() == "Completed")
                {
                    // Same page layout as the All branch, fed from reportOk_DTO.
                    foreach (WorkflowReporting report_DTO2 in reportOk_DTO)
                    {
                        tags_parameters = "Name: " + report_DTO2.Name +
                            Environment.NewLine + "Version: " + report_DTO2.Version +
                            Environment.NewLine + "Timestamp: " + report_DTO2.Timestamp +
                            Environment.NewLine + "Start: " + report_DTO2.ExecTime +
                            Environment.NewLine + "End: " + report_DTO2.ExecEnd +
                            Environment.NewLine + "Status: " + report_DTO2.ExecStatus + Environment.NewLine + Environment.NewLine;

                        track_totalData = Classes.ServiceInterface.GetReportingData(report_DTO2.GUID).sTrackingData + Environment.NewLine + Environment.NewLine;

                        PdfPage pageText = document.AddPage();
                        PdfSharp.Drawing.XGraphics graphText = PdfSharp.Drawing.XGraphics.FromPdfPage(pageText);
                        PdfSharp.Drawing.XFont fontText = new PdfSharp.Drawing.XFont("Times New Roman", 10, PdfSharp.Drawing.XFontStyleEx.Bold);
                        PdfSharp.Drawing.Layout.XTextFormatter tflText = new PdfSharp.Drawing.Layout.XTextFormatter(graphText);
                        PdfSharp.Drawing.XRect rtfText = new PdfSharp.Drawing.XRect(40, 100, 250, 200);
                        graphText.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                        tflText.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                        tflText.DrawString(tags_parameters, fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);
                        rtfText = new PdfSharp.Drawing.XRect(40, 20, 250, 50);
                        graphText.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                        tflText.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                        tflText.DrawString("Execution Logs", fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);
                        List<string> dataList = SplitByLength(track_totalData, 1500).ToList();
                        int numPages = dataList.Count();
                        rtfText = new PdfSharp.Drawing.XRect(40, 200, 250, pageText.Height);
                        graphText.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                        tflText.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                        tflText.DrawString(dataList.First(), fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);

                        if (numPages > 1)
                        {
                            for (int i = 1; i < numPages; i++)
                            {
                                PdfPage pageText1 = document.AddPage();
                                PdfSharp.Drawing.XGraphics graphText1 = PdfSharp.Drawing.XGraphics.FromPdfPage(pageText1);
                                PdfSharp.Drawing.XFont fontText1 = new PdfSharp.Drawing.XFont("Times New Roman", 10, PdfSharp.Drawing.XFontStyleEx.Bold);
                                PdfSharp.Drawing.Layout.XTextFormatter tflText1 = new PdfSharp.Drawing.Layout.XTextFormatter(graphText1);
                                rtfText = new PdfSharp.Drawing.XRect(40, 100, 250, pageText.Height);
                                graphText1.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                                tflText1.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                                tflText1.DrawString(dataList[i], fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);
                            }
                        }
                    }
                }
                else if (cbxExecutionStatus.SelectedItem.ToString() == "Broken")
                {
                    // Same page layout, fed from reportErr_DTO, so executions whose status still
                    // contains 'started' are left out.
                    foreach (WorkflowReporting report_DTO1 in reportErr_DTO)
                    {
                        tags_parameters = "Name: " + report_DTO1.Name +
                            Environment.NewLine + "Version: " + report_DTO1.Version +
                            Environment.NewLine + "Timestamp: " + report_DTO1.Timestamp +
                            Environment.NewLine + "Start: " + report_DTO1.ExecTime +
                            Environment.NewLine + "End: " + report_DTO1.ExecEnd +
                            Environment.NewLine + "Status: " + report_DTO1.ExecStatus + Environment.NewLine + Environment.NewLine;

                        track_totalData = Classes.ServiceInterface.GetReportingData(report_DTO1.GUID).sTrackingData + Environment.NewLine + Environment.NewLine;

                        PdfPage pageText = document.AddPage();
                        PdfSharp.Drawing.XGraphics graphText = PdfSharp.Drawing.XGraphics.FromPdfPage(pageText);
                        PdfSharp.Drawing.XFont fontText = new PdfSharp.Drawing.XFont("Times New Roman", 10, PdfSharp.Drawing.XFontStyleEx.Bold);
                        PdfSharp.Drawing.Layout.XTextFormatter tflText = new PdfSharp.Drawing.Layout.XTextFormatter(graphText);
                        PdfSharp.Drawing.XRect rtfText = new PdfSharp.Drawing.XRect(40, 100, 250, 200);
                        graphText.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                        tflText.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                        tflText.DrawString(tags_parameters, fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);
                        rtfText = new PdfSharp.Drawing.XRect(40, 20, 250, 50);
                        graphText.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                        tflText.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                        tflText.DrawString("Execution Logs", fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);
                        List<string> dataList = SplitByLength(track_totalData, 1500).ToList();
                        int numPages = dataList.Count();
                        rtfText = new PdfSharp.Drawing.XRect(40, 200, 250, pageText.Height);
                        graphText.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                        tflText.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                        tflText.DrawString(dataList.First(), fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);

                        if (numPages > 1)
                        {
                            for (int i = 1; i < numPages; i++)
                            {
                                PdfPage pageText1 = document.AddPage();
                                PdfSharp.Drawing.XGraphics graphText1 = PdfSharp.Drawing.XGraphics.FromPdfPage(pageText1);
                                PdfSharp.Drawing.XFont fontText1 = new PdfSharp.Drawing.XFont("Times New Roman", 10, PdfSharp.Drawing.XFontStyleEx.Bold);
                                PdfSharp.Drawing.Layout.XTextFormatter tflText1 = new PdfSharp.Drawing.Layout.XTextFormatter(graphText1);
                                rtfText = new PdfSharp.Drawing.XRect(40, 100, 250, pageText.Height);
                                graphText1.DrawRectangle(PdfSharp.Drawing.XBrushes.White, rtfText);
                                tflText1.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                                tflText1.DrawString(dataList[i], fontText, PdfSharp.Drawing.XBrushes.Black, rtfText, PdfSharp.Drawing.XStringFormats.TopLeft);
                            }
                        }
                    }
                }

                string finalProfilePath = Path.Combine(Path.GetDirectoryName(sfd.FileName), "ExecutionLogs.pdf");
                // A document without pages is not saved. When no execution matched,
                // ExecutionLogs.pdf is not written and the packing step skips it.
                if (document.PageCount > 0)
                {
                    document.Save(finalProfilePath);
                }
            }

            // Zip all generated files
            string zipFinalPath = Path.Combine(Path.GetDirectoryName(sfd.FileName), Path.GetFileNameWithoutExtension(sfd.FileName) + ".zip");

            // The final name is the chosen file's base name plus .zip, in the same folder:
            // choosing D:\Support\report.zip gives D:\Support\report.zip again. Any old file there
            // is removed so the archive starts empty.
            if (File.Exists(zipFinalPath))
            {
                File.Delete(zipFinalPath);
            }

            ZipFile zipFinal = new ZipFile(zipFinalPath);

            // Each intermediate is added only if it exists, which is how unticked sections are
            // left out. Inclusion rests on File.Exists alone, so a file of the same name already
            // in the folder is also packed and then deleted.
            if (File.Exists(Path.Combine(Path.GetDirectoryName(sfd.FileName), selectedWorkflow.Filename + "_Files.zip")))
            {
                zipFinal.AddFile(Path.Combine(Path.GetDirectoryName(sfd.FileName), selectedWorkflow.Filename + "_Files.zip"), "");
            }

            if (File.Exists(Path.Combine(Path.GetDirectoryName(sfd.FileName), "FlowsterInfo.pdf")))
            {
                zipFinal.AddFile(Path.Combine(Path.GetDirectoryName(sfd.FileName), "FlowsterInfo.pdf"), "");
            }

            if (File.Exists(Path.Combine(Path.GetDirectoryName(sfd.FileName), "WorkflowInfo.pdf")))
            {
                zipFinal.AddFile(Path.Combine(Path.GetDirectoryName(sfd.FileName), "WorkflowInfo.pdf"), "");
            }

            if (File.Exists(Path.Combine(Path.GetDirectoryName(sfd.FileName), "ExecutionLogs.pdf")))
            {
                zipFinal.AddFile(Path.Combine(Path.GetDirectoryName(sfd.FileName), "ExecutionLogs.pdf"), "");
            }

            zipFinal.Save();
            zipFinal.Dispose();

            // Delete auxiliary generated files
            if (File.Exists(Path.Combine(Path.GetDirectoryName(sfd.FileName), "FlowsterInfo.pdf")))
            {
                // Runs after zipFinal is saved and disposed, so each file deleted here is already
                // stored in the final archive.
                File.Delete(Path.Combine(Path.GetDirectoryName(sfd.FileName), "FlowsterInfo.pdf"));
            }

            if (File.Exists(Path.Combine(Path.GetDirectoryName(sfd.FileName), "WorkflowInfo.pdf")))
            {
                File.Delete(Path.Combine(Path.GetDirectoryName(sfd.FileName), "WorkflowInfo.pdf"));
            }

            if (File.Exists(Path.Combine(Path.GetDirectoryName(sfd.FileName), "ExecutionLogs.pdf")))
            {
                File.Delete(Path.Combine(Path.GetDirectoryName(sfd.FileName), "ExecutionLogs.pdf"));
            }

            if (File.Exists(Path.Combine(Path.GetDirectoryName(sfd.FileName), selectedWorkflow.Filename + "_Files.zip")))
            {
                File.Delete(Path.Combine(Path.GetDirectoryName(sfd.FileName), selectedWorkflow.Filename + "_Files.zip"));
            }

            // The MG121 message is followed by the final zip path, then the dialog closes.
            MessageBox.Show(Classes.LMC.Word["MG121", Classes.LMC.TranslateTypes.UpperFirstLetters] + Path.Combine(Path.GetDirectoryName(sfd.FileName), Path.GetFileNameWithoutExtension(sfd.FileName) + ".zip"), "Info");
            this.Close();
        }

        //logs separation method by given length
        public IEnumerable<string> SplitByLength(string str, int maxLength)
        {
            // Yields consecutive slices of at most maxLength characters, the last possibly
            // shorter: length 3200 with 1500 gives indexes 0, 1500 and 3000. An empty string
            // yields nothing. maxLength must be positive, since zero would never advance the
            // index.
            for (int index = 0; index < str.Length; index += maxLength)
            {
                yield return str.Substring(index, Math.Min(maxLength, str.Length - index));
            }
        }

        //verification for natural number
        public bool CheckIfNaturalNumber(string number)
        {
            int num;
            // A TryParse failure gives false, and a parsed value counts only when it is above
            // zero. '7' gives true; '0' and '-1' give false; '3000000000' gives false because it
            // overflows int.
            return int.TryParse(number, out num) ? (num > 0) : false;
        }


        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The theme is applied through Classes.AdministratorThemeManager once the window has
            // loaded.
            Classes.AdministratorThemeManager.ApplyTheme(this);
        }

    }
}
