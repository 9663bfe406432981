/*
 * Returns a contiguous block of lines from a text file, chosen by zero-based start position and
 * count, together with how many lines were returned. The file is read in full with
 * File.ReadAllLines and copied into a List so that GetRange can cut out the block. The result is
 * then wrapped in a Collection<string>. Execution is skipped unless Enabled is "Yes". With
 * TrackOutputs set to "Yes", every returned line and the count are logged. Errors are tracked and
 * rethrown only when StopOnError is "Yes", and neither output is assigned in that case.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.FileOperations.Designers;
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.FileOperations.Activities.TextFile
{
    // Activity's name used in the designer
    [System.ComponentModel.Designer(typeof(getLinesDesigner))]
    [DisplayName("Get Lines")]
    // Activity's tree path
    [ActivityTreePath("Flowster Solutions/File Operations/Text File")]
    // Activity's icon used in the designer
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [CustomDescription("Retrieves lines from a text file based on the specified parameters")]
    [ShowInToolbox(true)]
    public sealed class getLines : RALVIDORActivityBase
    {
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("File")]
        [Description("Specify the full path (including the filename) of the file. If does not exist will be created")]
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor)), ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// Zero-based: 0 starts at the first line of the file. A negative value makes GetRange
        /// throw.
        /// </summary>
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Index")]
        [Description("Specify the line start index from which lines are retrieved from the file")]
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Index { get; set; }

        /// <summary>
        /// Must not be negative, and Index plus Count must not exceed the file's line count, or
        /// GetRange throws.
        /// </summary>
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Count")]
        [Description("Specifies the number of lines to be retrieved starting from the given start index")]
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Count { get; set; }

        // ************************* OUTPUT ***************
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a Collection containing the retrieved lines")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        /// <summary>
        /// On success this always equals the requested Count, because GetRange either returns
        /// exactly that many lines or throws.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("OutputRows")]
        [Description("Outputs the number of retrieved lines")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // get input
                    string filePath = this.FilePath.Get(context);
                    int idx = this.Index.Get(context);
                    int cnt = this.Count.Get(context);

                    // Example: a five-line file with Index 1 and Count 3 yields the second, third
                    // and fourth lines. Index 3 with Count 3 throws ArgumentException, since 3 + 3
                    // exceeds 5. Count 0 gives an empty collection.
                    Collection<string> toReturn = new Collection<string>(new List<string>((File.ReadAllLines(filePath))).GetRange(idx, cnt));

                    this.Output.Set(context, toReturn);
                    this.OutputRows.Set(context, toReturn.Count);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A separator entry marks where the per-line entries begin; each line is
                        // then tracked under a name such as Output[0].
                        this.TrackData("", "***************************************", context);
                        for (int i=0; i<toReturn.Count; i++) {
                            this.TrackData("Output["+i.ToString()+"]", toReturn[i].ToString(), context);
                        }
                    }

                    // The flag is checked a second time so that the row count is tracked after all
                    // the line entries.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("OutputRows", toReturn.Count.ToString(), context);
                    }

                }
                catch (System.Exception e)
                {
                    string errMsg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errMsg += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", "Error : " + errMsg, context);

                    // When StopOnError is "Yes", a new exception carrying only the built message
                    // is thrown; otherwise the error is only tracked.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(errMsg);
                    }

                }


            }

        }

    }

}
