/*
 * Reads the properties of one vDisk from a Provisioning Server and exposes them in several forms.
 * The session argument is resolved to a CommandSetClient, and a "DiskInfo" get is run for the
 * given disk locator, site and store. The returned key/value lists are flattened into a collection
 * of two-item rows (name, value), and the row count goes to OutputRows. The value of one property,
 * chosen by name, is copied to OutputElementValue, and the server's message goes to OutputStatus.
 * The client is closed through HelperPVS on success, and failures are tracked and rethrown only
 * when StopOnError is "Yes".
 */
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes;
using System;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("Get vDisk Info")]
    [CustomDescription("Gets vDisk information")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers.getVdiskInfoDesigner))]
    [ShowInToolbox(true)]        
    public sealed class getVdiskInfo : RALVIDORActivityBase
    {
        public getVdiskInfo()
        { }

        #region Parameters

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("vDisk Name")]
        [Description("Enter the vDisk name (Disk Locator Name)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> diskLocatorName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Store Name")]
        [Description("Enter the Store Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> storeName { get; set; }

        /// <summary>
        /// Property Name is optional. When it is unbound, matching is skipped and
        /// OutputElementValue stays empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Property Name")]
        [Description("Enter the name of the property for which you want to output the value")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> propertyName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Site Name")]
        [Description("Enter the site name of the vDisk")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> siteName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PVS Host Connection. The Output from Connect to PVS activity should be used as input for this parameter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        #endregion

        #region Output parameters

        /// <summary>
        /// Each inner collection always has exactly two strings: index 0 is the property name and
        /// index 1 its value.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output collection")]
        [Description("Outputs collection with items made of 2 columns subcollection (name, value). To use the elements of the collection, use Get Value From Info Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        /// <summary>
        /// OutputRows counts flattened name/value rows across every list returned, not the number
        /// of lists.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Row Count")]
        [Description("Outputs rows count of the returned info")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the activity execution result")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatus { get; set; }

        /// <summary>
        /// This holds the value of the row whose name equals the trimmed Property Name. The match
        /// is exact and case-sensitive.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Property Value")]
        [Description("Outputs the value of the property specified in the 'Property Name' parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputElementValue { get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not "Yes", no request is made and none of the outputs are set.
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    CommandSetClient client = HelperPVS.CheckPersistanceConnection(session.Get(context));
                    Collection<Collection<string>> myResult = new Collection<Collection<string>>();

                    // OutputElementValue is cleared first, so a property name that matches no row
                    // yields an empty string rather than an unset value.
                    OutputElementValue.Set(context, string.Empty);

                    System.Collections.Generic.KeyValuePair<string, string>[][] collections = new System.Collections.Generic.KeyValuePair<string, string>[10][];

                    // These are the three identifying pairs for the DiskInfo query. Their keys
                    // must match the PVS parameter names exactly.
                    System.Collections.Generic.KeyValuePair<string, string>[] collection = new System.Collections.Generic.KeyValuePair<string, string>[] {
                        new System.Collections.Generic.KeyValuePair<string, string>("diskLocatorName", diskLocatorName.Get(context)), 
                        new System.Collections.Generic.KeyValuePair<string, string>("siteName", siteName.Get(context)), 
                        new System.Collections.Generic.KeyValuePair<string, string>("storeName", storeName.Get(context))
                    };
                    // The out parameter replaces the array allocated above with whatever the
                    // client returns. The loops below then walk each returned list.
                    MapiReturn lastResult = client.ExecuteGet(out collections, "DiskInfo", collection, null, true, null);

                    // Lists are flattened in order. For example, one list holding (name, disk1)
                    // and (size, 10) becomes rows [name, disk1] and [size, 10], and OutputRows is
                    // 2.
                    foreach (var itemList in collections)
                    {
                        foreach (var itemKeyPair in itemList)
                        {
                            myResult.Add(new Collection<string> { itemKeyPair.Key, itemKeyPair.Value });
                            // If Property Name is unbound, its value is null and Trim throws. The
                            // empty catch absorbs that, so the row is still added and only the
                            // matching is skipped.
                            try
                            {
                                // Every row is checked, so if the same key appears more than once,
                                // the last matching value wins. With Property Name " size ", the
                                // trimmed "size" matches the [size, 10] row and the output becomes
                                // "10".
                                if (propertyName.Get(context).Trim() == itemKeyPair.Key)
                                {
                                    OutputElementValue.Set(context, itemKeyPair.Value);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    Output.Set(context, myResult);

                    // With TrackOutputs set to "Yes", each row is logged after a separator line,
                    // with labels such as "Output collection[1][0]" for the name and "[1][1]" for
                    // the value.
                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        for (int i = 0; i < myResult.Count; i ++)
                        {
                            this.TrackData("", "***************************************", context);
                            for (int j = 0; j < myResult[i].Count; j ++)
                            {
                                this.TrackData("Output collection[" + i.ToString() + "][" + j.ToString() + "]", myResult[i][j].ToString(), context);
                            }
                        }
                    }
   
                    // The count is read back from the Output argument just set, so it equals
                    // myResult.Count.
                    OutputRows.Set(context, Output.Get(context).Count);

                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Output Row Count", OutputRows.Get(context).ToString(), context);
                    }

                    OutputStatus.Set(context, lastResult.message.ToString());
                    // The status message is tracked on every successful run, with an empty label.
                    this.TrackData("", OutputStatus.Get(context).ToString(), context);
                    // The connection is handed back to HelperPVS only after all outputs are set.
                    // An exception earlier skips this step.
                    HelperPVS.CloseConnection(session.Get(context), client);
                }
                catch (Exception activity_exc)
                {
                    string err = "An error has occurred. The error is \"" + activity_exc.Message.ToString() + "\"";
                    if (activity_exc.InnerException != null && activity_exc.InnerException.ToString().Length > 0)
                    {
                        // The inner exception's full ToString is appended on a separate line.
                        err = err + "\nAdditional error info: \"" + activity_exc.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", err, context);

                    // When StopOnError is not "Yes", execution continues after tracking, and
                    // outputs set before the failure keep their values.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(err);
                    }
                }

            }
        }
    }
}
