/*
 * Downloads the resource at a URL into a target folder and returns the full path of the saved
 * file. Execute reads both arguments, creates a bookmark and hands the HTTP work to a delegate run
 * through BookmarkThread. That delegate reports results through the bookmark helpers keyed by the
 * bookmark id, and calls ResumeBookmark in its finally block whether or not the download
 * succeeded. The saved name comes from the Content-Disposition header when it can be parsed,
 * otherwise from the last URL segment.
 */
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using DiscUtils;
using DiscUtils.Iso9660;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities
{
    [ActivityTreePath("Flowster Solutions/File Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.previous_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(ImportFromStreamDesigner))]
    [DisplayName("File Download")]
    [CustomDescription("Download a file from a weblink. Not valid characters will be replace with _")]
    public sealed class fileDownload : RALVIDORActivityBase
    {
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string weburl = url.Get(context);
                    string folderPath = targetPath.Get(context);

                    // The same id is passed to every bookmark helper used inside the delegate.
                    string bookmarkId = this.CreateBookmark(context); ;

                    // The delegate uses only captured values (weburl, folderPath, bookmarkId),
                    // never the context.
                    this.BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                    {
                        try
                        {
                            var webRequest = (HttpWebRequest)HttpWebRequest.Create(weburl);

                            var filename = "";
                            using (HttpWebResponse webrespone = (HttpWebResponse)webRequest.GetResponse())
                            {
                                string FileName = "";

                                try
                                {
                                    // For the header 'attachment; filename="report.pdf"', element
                                    // 1 of the split is '"report.pdf"', and removing quotes and
                                    // colons gives report.pdf. A missing header makes the indexer
                                    // return null and a header without '=' makes [1] out of range;
                                    // both cases fall to the catch below.
                                    FileName = webrespone.Headers["Content-Disposition"].Split('=')[1].Replace("\"", "").Replace(":", "");
                                    foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                                    {
                                        FileName = FileName.Replace(c, '_');
                                    }
                                }
                                catch { FileName = weburl.Substring(weburl.LastIndexOf("/") + 1); foreach (char c in System.IO.Path.GetInvalidFileNameChars()) { FileName = FileName.Replace(c, '_'); } }
                                
                                string ExportFolder = folderPath;
                                var responsStreem = webrespone.GetResponseStream();

                                // File.Create overwrites an existing file of that name, and it
                                // throws if the target folder does not exist; that exception goes
                                // to the catch below.
                                using (var fileStream = System.IO.File.Create(Path.Combine(ExportFolder, FileName)))
                                {
                                    responsStreem.CopyTo(fileStream);
                                }
                                // The full path becomes both the tracked text and the Output
                                // value.
                                filename = Path.Combine(ExportFolder, FileName);
                            }

                            this.BookmarkTrackData(bookmarkId, filename);
                            this.BookmarkSetValue(bookmarkId, this.Output, filename);
                        }
                        catch (Exception ex)
                        {
                            // Download failures are handled only here and never consult
                            // StopOnError. The error is tracked and Output set to empty only when
                            // TrackOutputs is Yes.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                this.BookmarkTrackData(bookmarkId, ex.Message);
                                this.BookmarkSetValue(bookmarkId, this.Output, "");
                            }
                        }
                        finally
                        {
                            // Resume bookmark.
                            this.ResumeBookmark(bookmarkId);
                        }


                    });
                    


                }
                catch (Exception ex)
                {
                    // Exceptions thrown inside the delegate are caught there, so this handler sees
                    // only failures raised before or during the handoff.
                    string exMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        exMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + exMsg, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(exMsg); }
                }
            }
        }

        /// <summary>
        /// Passed unchanged to HttpWebRequest.Create; its last segment is the fallback file name.
        /// </summary>
        [Browsable(true), Category("Parameters"), Description("Specify the download url."), DisplayName("Download URL")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue(""), RequiredArgument, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        public InArgument<string> url { get; set; }


        /// <summary>
        /// Folder that receives the file; it is combined with the derived file name.
        /// </summary>
        [Browsable(true), Category("Parameters"), Description("Specify the target folder."), DisplayName("Target Path")]
        [Editor(typeof(FolderBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue(""), RequiredArgument, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        public InArgument<string> targetPath { get; set; }

        [Category("Read-Only Output"), Description("Return the Path and the Filename of zhe downloaded file."), DisplayName("Output"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        public fileDownload()
        {
            _CanInduceIdle = true;
        }
    }
}
