/*
 * Reads every pool visible through a XenServer connection and returns its main fields as one flat
 * list of string pairs. Execute turns the workflow's connection object into a Session and fetches
 * all pool references. It loads each pool's record and appends five pairs per pool. Then it sets
 * the output, optionally tracks the values and hands the session back to the helper. Any exception
 * becomes a tracked message and is rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{

    using System;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Security;

    using XenAPI;

    using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Pool")]
    [CustomDescription("Retrieves the pool information")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server/Pools")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetVMStorageDesigner))]
    public sealed class GetPool : RALVIDORActivityBase
    {
        #region properties

        #region Parameters

        /// <summary>
        /// Connection object produced by an earlier connect activity; HelperPersistance uses it
        /// both to obtain the Session and to close it.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(
            typeof(ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        #endregion

        #region Output
        /// <summary>
        /// Flat list with five entries per pool, in the order Name, Description, HA, UUID, RefId,
        /// so keys repeat as soon as there is more than one pool.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Pool")]
        [Description("Outputs an object of type List<KeyValuePair<string,string>>. You can access the following items using as key:Name, UUID, HA, Description, RefId")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> OutputStorage { get; set; }
        #endregion

        #endregion
        protected override void Execute(NativeActivityContext context)
        {
            // The flags are compared with the string form of YesNoEditor.YesNo.Yes; with any other
            // value the activity does nothing and leaves the output unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Do the work
                try
                {
                    Session session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    List<KeyValuePair<string, string>> ListStorage = new List<KeyValuePair<string, string>>();

                    // get_all returns references only, so each pool's fields need the separate
                    // get_record call below.
                    var poolRefs = Pool.get_all(session);
                    List<Pool> Storages = new List<Pool>();
                    foreach (var poolRef in poolRefs)
                    {
                        Pool pool = Pool.get_record(session, poolRef.opaque_ref);

                        KeyValuePair<string, string> Name = new KeyValuePair<string, string>("Name", pool.name_label);
                        KeyValuePair<string, string> Description = new KeyValuePair<string, string>("Description", pool.name_description);
                        // bool.ToString yields "True" or "False", so HA always holds one of those
                        // two strings.
                        KeyValuePair<string, string> HA = new KeyValuePair<string, string>("HA", pool.ha_enabled.ToString());
                        KeyValuePair<string, string> UUID = new KeyValuePair<string, string>("UUID", pool.uuid.ToString());
                        KeyValuePair<string, string> RefId = new KeyValuePair<string, string>("RefId", poolRef.opaque_ref);

                        ListStorage.Add(Name);
                        ListStorage.Add(Description);
                        ListStorage.Add(HA);
                        ListStorage.Add(UUID);
                        // Example: with two pools the list holds ten entries; the second pool's
                        // Name is at index 5, and a lookup by the key "Name" finds only the first
                        // pool's.
                        ListStorage.Add(RefId);

                        // The loaded records are kept so tracking can reuse them without asking
                        // the server again.
                        Storages.Add(pool);
                    }
                    // The output is set before tracking, so it keeps its value even if tracking
                    // then throws.
                    OutputStorage.Set(context, ListStorage);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (Pool pool in Storages)
                        {
                            TrackData("Name", pool.name_label, context);
                            TrackData("Description", pool.name_description, context);
                            TrackData("UUID", pool.uuid, context);
                            TrackData("HA Enabled", pool.ha_enabled.ToString(), context);
                        }
                    }
                    HelperPersistance.CloseConnection(xenSession.Get(context), session);
                }
                catch (Exception except)
                {
                    // Builds one message from the exception text and, when present, the inner
                    // exception's full ToString on a second line, both quoted.
                    string trackException = @"An error has occurred. The error is """ + except.Message.ToString() + @"""";
                    if (except.InnerException != null && except.InnerException.ToString().Length > 0)
                    {
                        trackException += "\n" + @"Additional error info: """ + except.InnerException.ToString() + @"""";
                    }
                    TrackData("", trackException, context);

                    // Otherwise the error is only tracked and the workflow continues; an output
                    // already set keeps its value.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(trackException); }
                }
            }
        }
    }
}
