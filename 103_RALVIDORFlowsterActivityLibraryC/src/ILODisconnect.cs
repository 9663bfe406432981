/*
 * Defines a workflow activity that, when enabled, ends use of an ILO connection by setting its
 * Connection argument to null in the workflow context. Any error from that step is turned into one
 * message. The message is tracked and, when StopOnError is Yes, rethrown as a new exception;
 * otherwise the workflow goes on.
 */
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Converters;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication
{
    #region DisconnectILO

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect from ILO")]
    [CustomDescription("Disconnects from ILO")]
    [ActivityTreePath("Flowster Solutions/Communication/ILO")]
    [System.ComponentModel.Designer(typeof(TelnetDesigner))]
    [ShowInToolbox(true)]
    public sealed class ILODisconnect : RALVIDORActivityBase
    {
        public ILODisconnect()
        {

        }

        /// <summary>
        /// The argument is typed as object, so the bound value is not checked against any
        /// connection type here.
        /// </summary>
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Connection"), Description("ILO Host connection. The Output from Connect to ILO activity should be used as Input here")]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> Connection { get; set; }

        protected override void Execute(NativeActivityContext context)
        {

            // Enabled is compared as a string to the name of the Yes member, so any other value,
            // including null, skips all work.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    // Only this argument's value in the context is set to null; no method is
                    // called on the connection object itself.
                    Connection.Set(context, null); 

               
                }
                catch (Exception ex)
                {

                    // The message is built from the exception, and the inner exception's full text
                    // is appended when present, so the tracked error and the rethrown error carry
                    // the same string.
                    string errString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + errString, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errString);
                    }
                  
                }
                


            }
        }

        

    }

    #endregion DisconnectILO
}
