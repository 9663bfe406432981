/*
 * Queries desktop groups over an existing XenDesktop connection with Get-BrokerDesktopGroup and
 * splits the flat PowerShell output into three workflow outputs: the group objects, their names
 * and their count. Execute builds one script whose output has a fixed layout (count first, then
 * the group objects, then the names), runs it through the connection's RunScript, and slices the
 * returned collection by position using that count. Script failures are tracked and rethrown, then
 * caught again by an outer handler that tracks a combined message and throws only when StopOnError
 * is Yes. Nothing runs unless Enabled is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    using System;
    using RALVIDOR.Helpers.Cryptography;
    using System.Activities;
    using System.Activities.Tracking;
    using System.Activities.Presentation.PropertyEditing;
    using System.Collections.ObjectModel;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;
    using System.ComponentModel;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using ActivityLibrary.Citrix.Classes;
    using ActivityLibrary.Citrix.Designers.DesktopVirtualization;


    [ActivityTreeIcon("TalveNix.Common.Resources.Images.folder_16x16.png")]
    [DisplayName("Get DesktopGroup")]
    [CustomDescription("Retrieves a collection of desktop groups (names and PSObjects)")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop 5.x")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetDesktopGroupDesigner))]
    public sealed class GetDesktopGroup : RALVIDORActivityBase
    {
        /// <summary>
        /// Creates an instance of this type.
        /// </summary>
        public GetDesktopGroup()
        {
        }

        /// <summary>
        /// PS connection (object)
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;

        }

        /// <summary>
        /// Group name (string)
        /// </summary>
        [Category("Parameters")]
        [DisplayName("DesktopGroupName")]
        [Description("Name of the group you wish to retrieve. May contain wildcards under Powershell rules in which case the activity might retrieve more than one group.")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DesktopGroupName
        {
            get;
            set;

        }


        /// <summary>
        /// output (Collection<PSObject>)
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("DesktopGroup")]
        [Description("Outputs a Collection<System.Management.Automation.PSObject> that represents the group(s) retrieved. This can be used as input for other activities that expect a collection of Citrix.Broker.Admin.SDK.DesktopGroup")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<PSObject>> DesktopGroup
        {
            get;
            set;

        }


        /// <summary>
        /// Group names (Collection<String>)
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("DesktopGroupNames")]
        [Description("Outputs a Collection<string> that represents the name(s) of the group(s) retrieved")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> DesktopGroupNames
        {
            get;
            set;

        }

        /// <summary>
        /// Number of groups retrieved
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Number of desktops")]
        [Description("Outputs the number of the group(s) retrieved")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Int32> DesktopGroupCount
        {
            get;
            set;

        }

        /// <summary>
        /// Emits one custom tracking record named "*" whose only data entry holds the text under an
        /// empty key, so each call produces a separate record.
        /// </summary>
        void TrackData(string title, string data, NativeActivityContext context)
        {

            CustomTrackingRecord record = new CustomTrackingRecord("*");
            record.Data.Add("", data);
            context.Track(record);
        }

        /// <summary>
        /// Activity code
        /// </summary>
        /// <param name="context">NativeActivityContext</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled, TrackOutputs and StopOnError are compared as strings against the name of
            // the Yes member; when Enabled holds anything else the activity completes without
            // running PowerShell or setting any output.
            if (Enabled == (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    // Turns the connection argument into a DesktopVirtualizationConnection that
                    // holds the encrypted server value and runs scripts; an exception here
                    // bypasses the inner handler and goes straight to the outer catch, where the
                    // text of its inner exception, if any, is appended.
                    DesktopVirtualizationConnection connprestore = HelperXenapp.CheckPersistanceConnection(connection.Get(context));

                    try
                    {


                        // The stored server value is decrypted before it is placed in
                        // -AdminAddress. The group name is wrapped in single quotes with each
                        // embedded ' doubled, so O'Brien becomes 'O''Brien' and cannot end the
                        // literal early; a null name becomes ''. PowerShell wildcards in the name
                        // still apply, so several groups can match.
                        string powershellcmd = "$DesktopGroup = Get-BrokerDesktopGroup -AdminAddress '" + Decrypt.TripleDES(connprestore.Server, Globals.GetString(Globals.lsb)) + "' -name '" + (DesktopGroupName.Get(context) ?? string.Empty).Replace("'", "''") + "';";

                        // The statements below write results in a fixed order that the parsing
                        // depends on: the Count value, then every group object, then every name
                        // gathered into $GroupNameList.
                        powershellcmd += "$DesktopGroup.Count;";
                        powershellcmd += "$DesktopGroup;";
                        powershellcmd += "$GroupNameList = @();";
                        powershellcmd += "foreach($group in $DesktopGroup){ $GroupNameList = $GroupNameList + $group.Name; };";
                        powershellcmd += "$GroupNameList;";


                        // The returned collection is flat; with three matching groups it holds [3,
                        // g1, g2, g3, n1, n2, n3].
                        Collection<PSObject> outputInternal = connprestore.RunScript(powershellcmd, false);

                        int numberofgroups = 0;
                        // Index 0 is read without a length check, so an empty result throws and is
                        // reported through the catch blocks; a non-null count must box an int or
                        // the cast throws.
                        if (outputInternal[0] != null)
                        {
                            numberofgroups = ((int)outputInternal[0].BaseObject);
                        }

                        

                        Collection<PSObject> groups  = new Collection<PSObject>();
                        Collection<string> groupnames = new Collection<string>();

                        // A null or zero count is handled as the single-group layout: index 1 is
                        // taken as the group and index 2 as its name, and the count is set to 1.
                        // If index 1 is null the result is reported as no groups, and the outputs
                        // become two empty collections and a count of 0.
                        if (numberofgroups == 0)
                        {
                            if (outputInternal[1] != null) // one group
                            {
                                groups.Add(outputInternal[1]);
                                groupnames.Add(outputInternal[2].BaseObject.ToString());
                                numberofgroups = 1;
                            }
                            else
                            {
                                TrackData("", "No desktop groups found", context);
                            }
                        }
                        else
                        {
                            // For a count N the objects sit at indices 1 through N; with [3, g1,
                            // g2, g3, n1, n2, n3] this loop takes g1, g2 and g3.
                            for (int i = 1; i <= numberofgroups; i++)
                            {
                                groups.Add(outputInternal[i]);
                          
                            }
                            // Every element after the objects is read as a name, so with N = 3 the
                            // names come from index 4 to the end of the collection.
                            for (int i = numberofgroups + 1; i < outputInternal.Count; i++)
                            {
                                groupnames.Add(outputInternal[i].BaseObject.ToString());
                            }

                        }

                        // Outputs are set in the order objects, count, names, each followed by its
                        // own tracking block when TrackOutputs is Yes.
                        DesktopGroup.Set(context, groups);

                        if (TrackOutputs == (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
                        {
                            for (int i = 0; i < groups.Count; i++)
                            {
                                // Null entries are tracked by their index instead of calling
                                // ToString on them.
                                if (groups[i] != null)
                                {
                                    TrackData("Output", groups[i].ToString(), context);
                                }
                                else
                                {
                                    TrackData("Output", "groups[" + i.ToString() + "] is null", context);

                                }


                            }

                        }

                        DesktopGroupCount.Set(context, numberofgroups);

                        if (TrackOutputs == (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
                        {


                            TrackData("Number of desktops", numberofgroups.ToString(), context);
                        }

                        DesktopGroupNames.Set(context, groupnames);

                        if (TrackOutputs == (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
                        {


                            for (int i = 0; i < groupnames.Count; i++)
                            {


                                TrackData("Desktop Group Names[" + i.ToString() + "]", groupnames[i], context);

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The rethrown exception carries only the prefixed message and no
                        // InnerException, so the outer handler adds no extra detail for script
                        // failures.
                        TrackData("", " Powershell invoke error: " + ex.Message, context);
                        throw new Exception(" Powershell invoke error: " + ex.Message);
                    }
                }
                catch (Exception ex)
                {

                    // Builds the final message from the caught exception and, when present, the
                    // full ToString text of its inner exception.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", errorMessage, context);

                    // When StopOnError is not Yes the error is only tracked and the activity
                    // completes normally, keeping any outputs that were already set.
                    if (StopOnError == (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
                        throw new Exception( errorMessage);
                }
            }
        }

    }
}
