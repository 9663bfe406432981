/*
 * Asks the SCCM provider to refresh collections matched by CollectionId or, when that is blank, by
 * name, refreshing only results whose CollectionType is 2. Execute checks Enabled, gets a
 * WqlConnectionManager from the connection argument and calls RequestRefreshCollection. Its return
 * code only drives the tracking message, because the activity has no output argument. Errors are
 * logged and then rethrown or swallowed according to StopOnError.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes; 

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [DisplayName("Refresh Device Collection")]
    [CustomDescription("Refreshes the specified device collection")]
    [ActivityTreePath(@"Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [System.ComponentModel.Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class RefreshDeviceCollection 
    : RALVIDORActivityBase
    {
        #region Parameters

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Checked first; when it holds text, CollectionName is ignored.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Collection Id")]
        [Description("Enter the collection Id. This parameter takes precedence over the 'Collection Name' parameter (In order to get a list of all collection names and ids, please use 'List Collections' activity). E.g. 'SMS00001'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionId { get; set; }

        /// <summary>
        /// Used only when CollectionId is blank. Every row matching the name is visited, not just
        /// the first.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Collection Name")]
        [Description("Enter the collection name. E.g. 'All Systems'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionName { get; set; }

        #endregion

        public RefreshDeviceCollection()
        {
        }

        /// <summary>
        /// Doubles backslashes before escaping quotes, so the backslash added before a quote is not
        /// doubled again; null is returned unchanged.
        /// </summary>
        private static string EscapeWql(string value)
        {
            if (value == null)
                return value;
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Queries SMS_Collection by id or name and calls RequestRefresh on each result whose
        /// CollectionType equals 2. ret starts at -1 and each refresh overwrites it, so it ends as
        /// the last refreshed collection's ReturnValue. It stays -1 when the query finds nothing or
        /// nothing of that type, and Execute then tracks "Failed to refresh with code:-1". When two
        /// name matches are both refreshed, only the second one's code is returned.
        /// </summary>
        public int RequestRefreshCollection(WqlConnectionManager connection, NativeActivityContext context)
        {
            int ret = -1;
            try
            {
                IResultObject iResults = null;
                if (!string.IsNullOrWhiteSpace(CollectionId.Get(context)))
                {
                    iResults = connection.QueryProcessor.ExecuteQuery(@"select * from SMS_Collection where CollectionID = '" + EscapeWql(this.CollectionId.Get(context)) + "'");
                }
                else if (!string.IsNullOrWhiteSpace(CollectionName.Get(context)))
                {
                    iResults = connection.QueryProcessor.ExecuteQuery(@"select * from SMS_Collection where name = '" + EscapeWql(this.CollectionName.Get(context)) + "'");
                }
                else
                {
                    throw new Exception("Please set collection id or collection name");
                }
                                
                foreach (IResultObject iResult in iResults)
                {
                    // Rows of any other CollectionType are skipped without error and leave ret
                    // unchanged.
                    if (iResult["CollectionType"].IntegerValue == 2)
                    {
                        ret = iResult.ExecuteMethod("RequestRefresh", null)["ReturnValue"].IntegerValue;
                    }
                }
                return ret;
            }
            catch(Exception ee)
            {
                throw ee;
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                return;

            #region Gather parameters

            try
            {
                WqlConnectionManager mgr = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                // No output argument is set; the result reaches the workflow only through
                // TrackData when TrackOutputs is Yes.
                int ret = RequestRefreshCollection(mgr,context);

                if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                {
                    // 0 is the only code reported as success, so the -1 left when nothing was
                    // refreshed is tracked as a failure.
                    if(ret == 0)
                    {
                        TrackData("Output", "Succesfully refreshed!", context);
                    }
                    else
                    {
                        TrackData("Output", "Failed to refresh with code:" + ret.ToString(), context);
                    }                    
                }

                Classes.Utils.CloseConnection(connection.Get(context), mgr);
            }
            catch (Exception e)
            {
                // Builds the message from the exception and any inner exception, tracks it, and
                // rethrows only when StopOnError is Yes.
                string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                //Get any additional details of the exception
                if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                {
                    message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                }

                //Log the error
                TrackData("", message, context);

                //Throw exception or just return
                if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    throw new Exception(message);
                else
                    return;
            }

            #endregion
        }     
    }
}
