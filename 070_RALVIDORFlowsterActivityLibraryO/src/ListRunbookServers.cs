/*
 * Workflow activity that lists the runbook servers known to an Orchestrator server, giving the Id
 * and Name of each as a string dictionary. It gets the data service context from the Session
 * argument and enumerates what a single Execute call on RunbookServers returns. It then sets
 * Output, optionally traces each server and closes the connection. Any exception is tracked as one
 * message and rethrown only when StopOnError is Yes.
 */
using Microsoft.VisualBasic;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Data.Services.Client;
using System.Activities.Expressions;
using System.Activities.Presentation.Model;
using System.Data.Services.Providers;
using RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.SCOService;
using RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Activities
{
    /// <summary>
    /// The attributes only position and label the activity in the designer. Enabled, TrackOutputs
    /// and StopOnError come from RALVIDORActivityBase.
    /// </summary>
    [ShowInToolbox(true)]
    [Designer(typeof(ListRunbookServersDesigner))]
    [ActivityTreePath("Flowster Solutions/Orchestrator/Microsoft System Center")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Runbook Servers")]
    [CustomDescription("Lists all the Runbook Servers from the Microsoft Orchestrator Server")]
    public sealed class ListRunbookServers : RALVIDORActivityBase
    {
        public ListRunbookServers()
            : base()
        {
        }
        #region --- Parameters ---
            /// <summary>
            /// The only input. It is passed unchanged to Helper.CheckPersistanceConnection for the
            /// OrchestratorContext and later to Helper.CloseConnection.
            /// </summary>
            [ShowDropDown(true)]
            [RequiredArgument()]
            [DefaultValue("")]
            [Category("Parameters")]
            [DisplayName("Connection")]
            [Description("Orchestrator Connection. The Output from Connect To Orchestrator activity should be used as Input for this parameter.")]
            [Browsable(true)]
            [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
            public InArgument<Object> Session { get; set; }

        #endregion
        
        #region --- Outputs ---
            /// <summary>
            /// Each element has exactly the keys Id and Name. No servers gives an empty collection
            /// rather than null.
            /// </summary>
            [ShowDropDown(true)]
            [Category("Read-Only Output")]
            [DisplayName("Output")]
            [Description("Outputs a collection of dictionaries containing the 'Id' and 'Name' for each Runbook Server. In order to use the output you can iterate through the elements and use the GeyKeyValuePair activity with the keys: 'Id' and 'Name'")]
            [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
            public OutArgument<Collection<Dictionary<String, String>>> Output { get; set; }
        #endregion 

        #region --- Execute ---
            /// <summary>
            /// Skipped entirely unless Enabled equals the text of YesNo.Yes, in which case Output
            /// stays unset.
            /// </summary>
            protected override void Execute(NativeActivityContext context)
            {
                if (Enabled.Equals(YesNoEditor.YesNo.Yes.ToString()))
                {
                    try
                    {
                        Collection<Dictionary<string, string>> dictionaryCollection = new Collection<Dictionary<string, string>>();
                        // The context is used for the one query below and is then handed back with
                        // the session to CloseConnection.
                        OrchestratorContext orchestratorContext = Helper.CheckPersistanceConnection(Session.Get(context));
                    
                        // No filter is applied, so every server in this response is included.
                        // Unlike the paged activities, no continuation token is requested here,
                        // and a query error goes straight to the outer catch.
                        foreach (RunbookServer rbServer in orchestratorContext.RunbookServers.Execute())
                        {
                            // One new dictionary per server, so the two Add calls cannot meet a
                            // duplicate key.
                            Dictionary<string, string> dictionary = new Dictionary<string, string>();
                            dictionary.Add("Id", rbServer.Id.ToString());
                            dictionary.Add("Name", rbServer.Name);
                            dictionaryCollection.Add(dictionary);
                        }
                    
                        // Set only once enumeration has finished. A failure during the query
                        // leaves Output unset.
                        Output.Set(context, dictionaryCollection);

                        #region --- Trace ---
                            // When tracing is on, it logs the row count and then one entry per
                            // server named by index, for example RunbookServer[0].
                            if (TrackOutputs.Equals(YesNoEditor.YesNo.Yes.ToString()))
                            {
                                TrackData("Output Rows", dictionaryCollection.Count.ToString(), context);
                                for (int i = 0; i < dictionaryCollection.Count; i++) { TrackData("RunbookServer[" + i.ToString() + "]", String.Format("Id = {0}\n\tName = {1}", dictionaryCollection[i]["Id"], dictionaryCollection[i]["Name"]), context); }
                            }
                            // Closes the connection whether or not tracing ran.
                            Helper.CloseConnection(Session.Get(context), orchestratorContext);
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        #region --- Trace ---
                            // The plain message is tracked first, and the composed text after it.
                            TrackData("", "Error: " + ex.Message, context);
                            string result = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                            // The inner exception's ToString, including its stack trace, is added
                            // only when an inner exception exists.
                            if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                            {
                                result = result + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                            }

                            TrackData("", result, context);
                        #endregion
                        
                        #region --- On Error ---
                            // Yes rethrows a new Exception carrying only the composed text. Any
                            // other value lets the workflow continue after tracking.
                            if (StopOnError.Equals(YesNoEditor.YesNo.Yes.ToString())) { throw new Exception(result); }
                        #endregion
                    }
                }
            }
        #endregion
    }
}
