/*
 * Retrieves Citrix broker sessions over a connection from an earlier connect activity, optionally
 * limited to a single user name. The sessions are returned as raw PSObjects, as lists of
 * name/value pairs built from each session's non-blank string properties, and as a count. Every
 * object the script writes is taken as a session, so the count is simply the number of objects
 * collected. When TrackOutputs is Yes, the count and every pair are written as tracking records.
 * Errors are tracked, and they are rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Sessions")]
    [CustomDescriptionAttribute("Retrieves the user sessions")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop\\XenApp 7.x")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetUserSessionsDesigner))]

    public sealed class GetUserSessions : RALVIDORActivityBase
    {
        public GetUserSessions()
            : base()
        {
        }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a Collection<System.Management.Automation.PSObject> that represents the session(s) retrieved. This can be used as input for other activities that expect a collection of BrokerSession objects")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<PSObject>> Sessions { get; set; }

        /// <summary>
        /// Optional. A blank value leaves out the -UserName argument, so Get-BrokerSession runs
        /// without a user filter.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("UserName")]
        [Description("Specify the username for the session(s). E.g. 'MyDomain\\MyUser'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserName { get; set; }

        /// <summary>
        /// Parallel to Sessions: inner collection i holds the non-blank string properties of
        /// session i as name/value pairs.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Sessions Collection")]
        [Description("Outputs a collection of collections containing the BrokerSession Type items with their properties. To use the elements of the collection, use the 'Get KeyValuePair' activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<KeyValuePair<string, string>>>> SessionsCollection { get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of sessions retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> SessionsCount { get; set; }

        /// <summary>
        /// Writes data as a custom tracking record named "*", with the data stored under an empty
        /// key.
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            var myRecord = new System.Activities.Tracking.CustomTrackingRecord("*") { Data = { { "", data } } };
            context.Track(myRecord);
        }

        /// <summary>
        /// Doubles every ASCII and typographic single quote so the value stays literal inside a
        /// single-quoted PowerShell string. Null gives an empty string.
        /// </summary>
        private static string EscapeScriptValue(string value)
        {
            var escaped = new StringBuilder();
            foreach (char c in value ?? "")
            {
                if ("'\u2018\u2019\u201A\u201B".IndexOf(c) >= 0)
                {
                    escaped.Append(c);
                }
                escaped.Append(c);
            }
            return escaped.ToString();
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var dvc = HelperXenapp.CheckPersistanceConnection(connection.Get(context));
                    try
                    {
                        // For example, MyDomain\O'Hara gives " -UserName 'MyDomain\O''Hara'",
                        // while a blank user name gives an empty fragment.
                        string usernamevar = string.IsNullOrWhiteSpace(UserName.Get(context)) ? "" : string.Format(" -UserName '{0}'", EscapeScriptValue(UserName.Get(context)));
                        string script = string.Format("$sessions = Get-BrokerSession {0} ;", usernamevar);
                        // $sessions is the script's only output, so each returned object is
                        // treated as a session and nothing has to be skipped by position.
                        script += "$sessions;";

                        var result = dvc.RunScript(script,true);

                        var sessionsRetrieved = new Collection<PSObject>();
                        var collectionSessionInfo = new Collection<Collection<KeyValuePair<string, string>>>();
                        // An empty result only adds a tracking record. The outputs below are still
                        // set, to empty collections and a count of 0.
                        if (result.Any())
                        {
                            foreach (var sess in result)
                            {
                                sessionsRetrieved.Add(sess);
                                var sessioninfo = new Collection<KeyValuePair<string, string>>();
                                foreach (var sessProp in sess.Properties)
                                {
                                    // The as-cast yields null for non-string values, such as
                                    // numbers or dates, so only non-blank string properties become
                                    // pairs.
                                    if (!string.IsNullOrWhiteSpace(sessProp.Value as string))
                                    {
                                        sessioninfo.Add(new KeyValuePair<string, string>(sessProp.Name, sessProp.Value.ToString()));
                                    }
                                }
                                collectionSessionInfo.Add(sessioninfo);
                            }
                        }
                        else
                        {
                            TrackData("", "No sessions found",context);
                        }

                        Sessions.Set(context, sessionsRetrieved);
                        // The count is taken from the collected list rather than from the script,
                        // so it always matches Sessions.
                        SessionsCount.Set(context, sessionsRetrieved.Count);

                        if (TrackOutputs==YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Number of sessions", sessionsRetrieved.Count.ToString(),context);
                        }

                        SessionsCollection.Set(context, collectionSessionInfo);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Each pair is tagged with its session index in the collection order.
                            // Unlike the machine listing, no separator record is written between
                            // sessions.
                            for (int i = 0; i < collectionSessionInfo.Count; i++)
                            {
                                foreach (KeyValuePair<string, string> kvp in collectionSessionInfo[i])
                                {
                                    TrackData("Session[" + i.ToString() + "]", kvp.Key + ":" + kvp.Value, context);
                                }
                            }
                        }
                        // The connection is closed only on success, because any exception goes to
                        // the catch below first.
                        HelperXenapp.CloseConnection(connection.Get(context), dvc);
                    }
                    catch (Exception ex)
                    {
                        TrackData("", " Powershell invoke error: " + ex.Message, context);
                        // Rethrows with a prefix so the outer handler can track it and apply
                        // StopOnError.
                        throw new System.Exception(" Powershell invoke error: " + ex.Message);
                    }
                }
                catch (Exception ex)
                {
                    string strErrorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Exceptions rethrown by the inner handler carry no InnerException, so this
                    // detail only shows for errors from CheckPersistanceConnection or other code
                    // outside that block.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strErrorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", strErrorMessage, context);
                    // When StopOnError is not Yes, the error is only tracked and none of the
                    // outputs are set for this run.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new System.Exception(strErrorMessage); }
                }
            }
        }
    }
}
