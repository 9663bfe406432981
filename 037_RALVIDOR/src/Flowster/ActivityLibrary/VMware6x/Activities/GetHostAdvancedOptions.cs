/*
 * Reads every advanced option of one host and returns them as a list of key/value string pairs,
 * plus a second list holding only the options the caller named. The host is addressed either by
 * its reference value (HostID), which wins when set, or by an IP lookup through the connection.
 * Execute goes from the host's ConfigManager to its advanced OptionManager, splits all settings
 * into the two outputs, and checks that every requested name was found. Any failure is tracked by
 * the catch block and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// This is the Get Host Advanced Options activity.
    /// </summary>
    
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Advanced Options from Host")]
    [CustomDescription("Gets and returns all the advanced setting values for a specified Host")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Host")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetHostAdvancedOptionsDesigner))]
    public sealed partial class GetHostAdvancedOptions : RALVIDORActivityBase
    {
        #region Constructor

        public GetHostAdvancedOptions() : base() { }

        #endregion

        #region Properties

        #region Input
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Used only when LocationID is null or empty; it is passed to VMwareSVC.findByIp, and a
        /// null result from that lookup is treated as not found.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// Comma-separated names, each compared exactly and case-sensitively with the option keys;
        /// leaving it empty turns off both the filtering and the not-found check.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Selected Attribute")]
        [Description("Specify an attribute for which you want a separate output. For more attributes, please enter each attribute followed by a comma. E.g. \"Disk.DiskMaxIOSize, FT.FillAffinity\"")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SelectedAttribute { get; set; }

        #endregion

        #region Output

        /// <summary>
        /// Same shape as Output but limited to the requested keys, in the order the host returns
        /// its settings rather than the order typed in SelectedAttribute; empty when no attribute
        /// was requested.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Selected Attr Output")]
        [Description("Outputs the values of the specified 'Selected Attribute' parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> SelectedOutput { get; set; }

        /// <summary>
        /// Each inner collection holds two strings, "Key: name" and "Value: value", one per setting
        /// on the host.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of sub-collections containing all the advanced setting values")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        #endregion

        #endregion

        #region Execute

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect connObj = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    Collection<Collection<string>> output = new Collection<Collection<string>>();
                    Collection<Collection<string>> outSelectedAttributes = new Collection<Collection<string>>();
                    // Splits on commas and trims each piece, so "Disk.DiskMaxIOSize,
                    // FT.FillAffinity" becomes two names; null or empty input gives an empty
                    // array.
                    var attributes = string.IsNullOrEmpty(this.SelectedAttribute.Get(context)) ? new string[0] : this.SelectedAttribute.Get(context).ToString().Split(',').Select(att => att.Trim()).ToArray();

                    // This placeholder is filled in place on the ID branch and replaced on the IP
                    // branch, so the null check below can only trip after an IP lookup.
                    ManagedObjectReference hMoref = new ManagedObjectReference();

                    #region User Code
                    //Using ID
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        // A HostID is used as is, without a lookup; an ID that does not exist
                        // passes the null check and fails at the GetView call below.
                        hMoref.Type = "HostSystem";
                        hMoref.Value = LocationID.Get(context);
                    }
                    //Using IP
                    else if (Location.Get(context) != null && Location.Get(context) != string.Empty)
                    {
                        hMoref = VMwareSVC.findByIp(connObj.client, null, Location.Get(context), false);
                    }
                    else
                        throw new Exception("The specified location is invalid or it was not found.");

                    if (hMoref == null)
                    {
                        // For tracking and logging
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }


                    // Two views are fetched: the host, for its ConfigManager, and the advanced
                    // OptionManager that ConfigManager points to, whose Setting array holds every
                    // option.
                    HostConfigManager hCfgMgr = ((HostSystem)connObj.client.GetView(hMoref, null)).ConfigManager;
                    OptionManager oMgr = (OptionManager)connObj.client.GetView(hCfgMgr.AdvancedOption, null);
                    OptionValue[] oVs = oMgr.Setting;

                    for (int i = 0; i < oVs.Length; i++)
                    {
                        OptionValue op = oVs[i];

                        // A setting is added to Output whether or not it matches; only exact key
                        // matches also go to the selected list.
                        if (attributes.Any(att => att.Equals(op.Key)))
                        {
                            // A setting whose Value is null makes ToString throw, ending the run
                            // through the catch block.
                            outSelectedAttributes.Add(new Collection<string> { "Key: " + op.Key, "Value: " + op.Value.ToString() });
                        }
                        output.Add(new Collection<string> { "Key: " + op.Key, "Value: " + op.Value.ToString() });
                    }

                    // When names were requested but none matched, one general error is thrown
                    // instead of a list of names.
                    if (outSelectedAttributes.Count == 0 && attributes.Count() != 0)
                    {
                        throw new Exception("None of the selected attributes were found");
                    }

                    else if (outSelectedAttributes.Count != attributes.Count())
                    {
                        // For a partial match the missing names are listed. With A and B requested
                        // and only A found, the counts are 1 and 2 and B occurs in no "Key: "
                        // string. The message becomes "The following attributes could not be
                        // found: B , ", and cutting at the last comma leaves "...found: B ".
                        string notFound = "The following attributes could not be found: ";

                        foreach (var att in attributes)
                        {
                            // Presence is tested as a substring of the stored "Key: name" text
                            // rather than by equality, so a name contained in some found key is
                            // not listed.
                            if (!outSelectedAttributes.Any(item => item[0].Contains(att)))
                            {
                                notFound += att + " , ";
                            }

                        }
                        notFound = notFound.Remove(notFound.LastIndexOf(','));

                        throw new Exception(notFound);
                    }

                    // Set the otuput
                    Output.Set(context, output);
                    // Both outputs are set only after validation passes; a not-found error leaves
                    // them unset.
                    SelectedOutput.Set(context, outSelectedAttributes);

                    //For tracking/logging
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // When a filter matched, only the selected pairs are tracked; otherwise
                        // every setting is. In both cases each pair is preceded by a separator
                        // line and labeled Output[j][i].
                        if (outSelectedAttributes.Count != 0)
                        {
                            for (int j = 0; j < outSelectedAttributes.Count; j++)
                            {
                                TrackData("", "***************************************", context);

                                for (int i = 0; i < outSelectedAttributes[j].Count; i++)
                                {
                                    TrackData("Output[" + j + "][" + i + "]", outSelectedAttributes[j][i].ToString(), context);
                                }
                            }
                        }
                        else
                        {
                            for (int j = 0; j < output.Count; j++)
                            {
                                TrackData("", "***************************************", context);

                                for (int i = 0; i < output[j].Count; i++)
                                {
                                    TrackData("Output[" + j + "][" + i + "]", output[j][i].ToString(), context);
                                }
                            }
                        }

                    }
                    #endregion

                    //close the connection
                    Classes.Utils.CloseConnection(connection.Get(context), connObj);

                }
                catch (Exception ex)
                {
                    // Same message format as GetHost; because CloseConnection sits at the end of
                    // the try body, it is skipped whenever this catch runs.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    //Track data:
                    TrackData("", msg, context);

                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }

        #endregion
    }
}
