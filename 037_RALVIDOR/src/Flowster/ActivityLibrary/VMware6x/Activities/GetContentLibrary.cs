/*
 * Fetches content library items through a PowerShell Get-ContentLibraryItem script run over the
 * VMware connection and returns each item as a list of name/value pairs plus a count. Execute
 * builds the script from optional item-type, id and name filters, each single-quoted by
 * QuoteArgument. The script writes the item count first and then the items, so the code reads
 * index 0 as the count and indices 1 onward as items. Only properties whose values are non-empty
 * strings are kept. Errors are tracked and rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Management.Automation;
using System.Management.Automation.Language;
using System.ComponentModel;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [CustomDescription("Gets the specified Content Library Items")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Content Library")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetContentLibraryDesigner))]
    [DisplayName("Get Content Library Items")]
    public sealed class GetContentLibrary : RALVIDORActivityBase
    {

        public GetContentLibrary()
            : base()
        {
            // Defaults to local execution; the property is a plain string, so the designer value
            // "True" or "False" is what Execute compares against.
            UseRemotely = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Ignored when LibraryId is filled; when both are blank the script runs with no name or id
        /// filter.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Specify the Content Library Template name")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> LibraryName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Id")]
        [Description("Specify the Content Library Template ID. If this parameter is specified the 'Name' parameter will be ignored")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> LibraryId { get; set; }


        /// <summary>
        /// Added as an -ItemType filter only when it has non-whitespace content.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Item Type")]
        [Description("Specify the Content Library Template type. E.g. 'ovf'")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public  InArgument<string> ItemType { get; set; }

        /// <summary>
        /// Only the exact string "True" selects remote execution in the RunScript call; any other
        /// value, including empty, runs locally.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Use Remote Connection")]
        [Description("Choose whether to execute remotely via invoke-command on the vmware host")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public string UseRemotely { get; set; }

        /// <summary>
        /// One inner collection per item; items whose properties have no string values produce an
        /// empty inner collection but still count.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Content Library Items")]
        [Description("Outputs a collection of collections containing the ContentLibraryItem Type objects with their properties. To use the elements of the collection, use the 'Get KeyValuePair' activity")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<Collection<Collection<KeyValuePair<string, string>>>> OutputLibraryItems{ get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of Content Library Items retrieved")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<int> OutputLibraryItemsCount { get; set; }

        /// <summary>
        /// Wraps the value in single quotes after doubling any embedded single quote, so input such
        /// as O'Neil becomes 'O''Neil' and is passed to the cmdlet as one literal string instead of
        /// script text.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            return "'" + CodeGeneration.EscapeSingleQuotedStringContent(value) + "'";
        }

        protected override void Execute(NativeActivityContext context)
        {
            if(base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect powerCLI = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    string itemType = "";
                    if (!string.IsNullOrWhiteSpace(ItemType.Get(context)))
                    {
                        itemType = "-ItemType " + QuoteArgument(ItemType.Get(context));
                    }
                    // The output order matters: the count is emitted before the items, which fixes
                    // results[0] as the count and results[1] onward as items.
                    string script = "$items= Get-ContentLibraryItem {0} {1} ;";
                    script += "$items.Count;";
                    script += "$items;";
                    string name = "";
                    // Id takes precedence over Name; both go through QuoteArgument, and the
                    // leading space keeps them apart from the item-type text.
                    if (!string.IsNullOrWhiteSpace(LibraryId.Get(context)))
                    {
                        name = " -Id " + QuoteArgument(LibraryId.Get(context));
                    }
                    else if (!string.IsNullOrWhiteSpace(LibraryName.Get(context)))
                    {
                        name = " -Name " + QuoteArgument(LibraryName.Get(context));
                    }
                    // With ItemType "ovf" and Name "lib" this gives $items= Get-ContentLibraryItem
                    // -ItemType 'ovf'  -Name 'lib' ;$items.Count;$items; with item type placed
                    // before the name filter.
                    script = string.Format(script, itemType, name);
                    Collection<PSObject> results = powerCLI.RunScript(script, UseRemotely == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString(),true);
                    int resCount = 0;
                    // The base object is cast straight to int, so the first script result must be
                    // an integer count.
                    if (results[0] != null)
                    {
                        resCount = (int)results[0].BaseObject;
                    }
                    Collection<Collection<KeyValuePair<string, string>>> libItems = new Collection<Collection<KeyValuePair<string,string>>>();
                    // A zero count with a second result present is treated as one item: that
                    // result is converted and the count is forced to 1.
                    if (resCount == 0)
                    {
                        if (results[1] != null)
                        {
                            Collection<KeyValuePair<string, string>> listItem = new Collection<KeyValuePair<string, string>>();
                            foreach (var prop in results[1].Properties)
                            {
                                // The "as string" test drops every property whose value is not a
                                // string, so numeric, date or object properties never appear in
                                // the output, along with blank strings.
                                if (!string.IsNullOrWhiteSpace(prop.Value as string))
                                {
                                    listItem.Add(new KeyValuePair<string, string>(prop.Name, prop.Value.ToString()));
                                }
                            }
                            libItems.Add(listItem);
                            resCount = 1;
                        }
                        else
                        {
                            base.TrackData("", "No Content Library Items found", context);
                        }
                    }
                    else
                    {
                        // Items sit at indices 1 to resCount because index 0 holds the count; for
                        // a count of 3, results[1] through results[3] are read.
                        for (int i = 1; i <= resCount; i++)
                        {
                            Collection<KeyValuePair<string, string>> listItem = new Collection<KeyValuePair<string, string>>();
                            foreach (var prop in results[i].Properties)
                            {
                                if (!string.IsNullOrWhiteSpace(prop.Value as string))
                                {
                                    listItem.Add(new KeyValuePair<string, string>(prop.Name, prop.Value.ToString()));
                                }
                            }
                            libItems.Add(listItem);
                        }
                    }
                    // The count is set even when no items were found, giving 0 in that case.
                    OutputLibraryItemsCount.Set(context, resCount);
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Number of Content Library Items", resCount.ToString(), context);
                    }
                    OutputLibraryItems.Set(context, libItems);
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each item is tracked after a separator line, with every pair shown as
                        // Key:Value under the label ContentLibraryItem[i].
                        for (int i = 0; i < libItems.Count; i++)
                        {
                            base.TrackData("", "******************************************", context);
                            foreach (KeyValuePair<string, string> pair in libItems[i])
                            {
                                base.TrackData("ContentLibraryItem[" + i.ToString() + "]", pair.Key + ":" + pair.Value, context);
                            }
                        }

                    }
                    // Reached only after both outputs are set and tracked.
                    Classes.Utils.CloseConnection(connection.Get(context), powerCLI);
                }
                catch (Exception ex)
                {
                    // The message combines the outer text with the inner exception's full text
                    // when one exists, so script failures surfaced as inner exceptions are kept.
                    string strException = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strException += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", strException, context);
                    // When StopOnError is not "Yes", the error is only tracked; outputs set before
                    // the failure keep their values and any not yet set stay unset.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strException);
                    }
                }
            }
        }

    }
}
