/*
 * A workflow activity that runs a named SAP remote function and returns chosen fields of one
 * structure from its result. Execute reads every argument on the workflow thread, decrypts the
 * password, and builds the RFC connection settings. It lets SAPParameters replace or extend those
 * settings, then creates a bookmark and hands a closure to BookmarkThread. The closure connects,
 * sets inputs from ParametersAndValues, invokes the function and copies the requested fields into
 * a dictionary. Its finally block stores that dictionary in ReturnedProperties and resumes the
 * bookmark. Failures raised before the closure starts go to ThrowException instead.
 */
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.SAP.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Helpers.Cryptography;
using System.Threading;
using TalveNix.Flowster.ActivityLibrary.SAP.Classes;

namespace TalveNix.Flowster.ActivityLibrary.SAP.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Remote Function Call")]
    [CustomDescription("Call a remote SAP function.")]
    [ActivityTreePath("Flowster Solutions/SAP")]
    [ShowInToolbox(true)]
    [Designer(typeof(RemoteFunctionCallDesigner))]
    public class RemoteFunctionCall : RALVIDORActivityBase
    {
        /// <summary>
        /// The base flag lets the activity go idle, which a NativeActivity needs before it can
        /// create the bookmark that Execute waits on. Both collections start empty, so the loops in
        /// Execute do not meet null on a freshly built activity.
        /// </summary>
        public RemoteFunctionCall() : base()
        {
            base._CanInduceIdle = true;
            // A string literal converts implicitly to InArgument<string>, so a new activity sends
            // "60" as IDLE_TIMEOUT unless the designer changes it.
            IdleTimeout = "60";
            ParametersAndValues = new ObservableCollection<NameValuePair>();
            SAPParameters = new ObservableCollection<NameValuePair>();
        }

        #region Activity Parameters

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("SAP Server")]
        [Description("Enter the server address on which to call the remote function.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SAPServer { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("SAP Router")]
        [Description("Enter the SAP router.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SAPRouter { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("SystemNumber")]
        [Description("Enter the port number of the provider system.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SystemNumber { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("SystemID")]
        [Description("Enter the system id.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SystemID { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("User")]
        [Description("Enter the user.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> User { get; set; }

        /// <summary>
        /// A plain string rather than an argument; it holds the encrypted text that Execute
        /// decrypts, and it is read only when PasswordBinding evaluates to null.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Password")]
        [Description("Enter the password for the connection to the SAP Server.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Whenever this evaluates to anything other than null, including an empty string, it is
        /// decrypted instead of Password.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the connection to the SAP Server. (This parameter is used only when the user wants to send an encrypted token from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Client")]
        [Description("Enter the client.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Client { get; set; }

        /// <summary>
        /// Kept as text and passed unparsed as POOL_SIZE, so the connector, not this class, judges
        /// whether it is a valid number.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("PoolSize")]
        [Description("Enter a number to specify the size of the connection pool. The value determines the number of simultaneous connections that are processed in the pool.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PoolSize { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Idle Timeout")]
        [Description("Enter the idle timeout.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> IdleTimeout { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Function Name")]
        [Description("Enter the name of the remote function you wish to call.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> FunctionName { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Structure Name")]
        [Description("Enter the name of the structure you want to get / the remote function call returns.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> StructureName { get; set; }

        [Category("Parameters")]
        [DisplayName("Parameters and values")]
        [Description("Specify the parameters and values of the remote function call.")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> ParametersAndValues { get; set; }

        /// <summary>
        /// Names here are matched against connection keys such as ASHOST or USER, not against
        /// function inputs. The function inputs come only from ParametersAndValues.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("SAP Parameters")]
        [Description("EXPERIMENTAL!: Specify the parameters and values of the remote function call. These are the parameters that will be used to create the RFC Parameters. These parameters will override the provided parameters with the same name.")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> SAPParameters { get; set; }

        /// <summary>
        /// Each name becomes a key in the output dictionary and is read as a string field of the
        /// structure named by StructureName.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Return Properties")]
        [Description("Enter the property names you want to get returned from the remote function call.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<List<string>> ReturnProperties { get; set; }
        #endregion

        #region Activity Outputs

        /// <summary>
        /// Holds whatever entries were added before the call ended, so it is empty if the call
        /// failed before any field was read.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Returned Properties")]
        [Description("Outputs a Dictionary<string, string> with the name and value of the returned values of the remote function call.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, string>> ReturnedProperties { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the text of YesNo.Yes. Any other value skips the activity
            // entirely: no bookmark is created and ReturnedProperties is never set.
            if (Enabled == ((YesNoEditor.YesNo)YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    // Every value the closure needs is resolved here, while the context is valid,
                    // because the closure runs later on another thread where the
                    // NativeActivityContext cannot be used.
                    var paramsAndVals = OverwriteAttribute(context, ParametersAndValues);
                    var sapParams = OverwriteAttribute(context, SAPParameters);
                    var returns = ReturnProperties.Get(context);
                    var structName = StructureName.Get(context);

                    // Both sources are TripleDES-encrypted and decrypted with the same key taken
                    // from Globals. The bound value wins over the typed Password whenever the
                    // binding is not null.
                    string decpassword = string.Empty;
                    if (PasswordBinding.Get(context) != null)
                    {
                        decpassword = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Classes.Globals.lsb));
                    }
                    else
                    {
                        decpassword = Decrypt.TripleDES(Password, Globals.GetString(Classes.Globals.lsb));
                    }

                    // Each unset argument becomes an empty string, so every standard key is
                    // present before the overrides below run.
                    global::SAP.Middleware.Connector.RfcConfigParameters rfcParameters = new global::SAP.Middleware.Connector.RfcConfigParameters();
                    rfcParameters.Add("ASHOST", SAPServer.Get(context) ?? string.Empty);
                    rfcParameters.Add("SAPROUTER", SAPRouter.Get(context) ?? string.Empty);
                    rfcParameters.Add("SYSNR", SystemNumber.Get(context) ?? string.Empty);
                    rfcParameters.Add("SYSID", SystemID.Get(context) ?? string.Empty);
                    rfcParameters.Add("USER", User.Get(context) ?? string.Empty);
                    rfcParameters.Add("PASSWD", decpassword ?? string.Empty);
                    rfcParameters.Add("CLIENT", Client.Get(context) ?? string.Empty);
                    rfcParameters.Add("POOL_SIZE", PoolSize.Get(context) ?? string.Empty);
                    rfcParameters.Add("IDLE_TIMEOUT", IdleTimeout.Get(context) ?? string.Empty);

                    //Overwrite existing parameters or Add new RFC Connection Parameters
                    foreach (var rfcParameter in sapParams)
                    {
                        // Example: an SAPParameters entry ASHOST=host2 replaces the server taken
                        // from SAPServer, while a name not already present is added as a new key.
                        // Because the overrides run after the defaults, they always win.
                        if (rfcParameters.ContainsKey(rfcParameter.Name))
                        {
                            rfcParameters[rfcParameter.Name] = rfcParameter.Value;
                        }
                        else
                        {
                            rfcParameters.Add(rfcParameter.Name, rfcParameter.Value);
                        }
                    }

                    // Read now so that the closure captures a plain string rather than the
                    // argument.
                    var funcName = FunctionName.Get(context);
                    // The bookmark id is the only link between this call and the background work.
                    // The closure uses it to report errors, set the output and resume the
                    // workflow.
                    string bookmarkId = CreateBookmark(context);
                    // Created outside the closure so the finally block can hand it over even when
                    // the try block fails early.
                    Dictionary<string, string> results = new Dictionary<string, string>();

                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                    {
                        try
                        {
                            //Create an RFC connection
                            global::SAP.Middleware.Connector.RfcDestination rfcConnection = global::SAP.Middleware.Connector.RfcDestinationManager.GetDestination(rfcParameters);
                            //Get the repository of the connection
                            global::SAP.Middleware.Connector.RfcRepository rfcRepo = rfcConnection.Repository;
                            //Create an RFC function object
                            global::SAP.Middleware.Connector.IRfcFunction sapFunction = null;
                            //Create the RFC function based on the provided function name
                            sapFunction = rfcRepo.CreateFunction(funcName);

                            // Each pair is set as a function input by name, with its value passed
                            // as the stored string.
                            foreach (var rfcParameter in paramsAndVals)
                            {
                                sapFunction.SetValue(rfcParameter.Name, rfcParameter.Value);
                            }

                            // Blocks this background thread until SAP returns, not the workflow
                            // thread.
                            sapFunction.Invoke(rfcConnection);

                            // Only the structure named by StructureName is read. If it comes back
                            // null, results stay empty and no error is raised.
                            global::SAP.Middleware.Connector.IRfcStructure returnFromRFC = sapFunction.GetStructure(structName);

                            if (returnFromRFC != null)
                            {
                                // Example: with ReturnProperties ["NAME", "CITY"], results becomes
                                // {NAME: field value, CITY: field value}. A repeated name makes
                                // Dictionary.Add throw, and the catch below reports it.
                                foreach (string rp in returns)
                                {
                                    results.Add(rp, returnFromRFC.GetString(rp));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // When TrackOutputs is Yes, the full ex.ToString() text, stack trace
                            // included, is tracked against the bookmark before the exception is
                            // passed on.
                            if (base.TrackOutputs == ((YesNoEditor.YesNo)YesNoEditor.YesNo.Yes).ToString())
                            {
                                base.BookmarkTrackDataWithTitle(bookmarkId, "An error occured during RemoteFunctionCall", ex.ToString());
                            }

                            // The exception is handed to the base class by bookmark id instead of
                            // being thrown, so control still reaches the finally block below.
                            base.BookmarkThrowException(bookmarkId, ex);
                        }
                        finally
                        {
                            // Runs on success and on failure alike, so the waiting workflow is
                            // always resumed. The output is set before the resume so the resumed
                            // workflow already sees it, possibly partly filled.
                            base.BookmarkSetValue(bookmarkId, ReturnedProperties, results);
                            base.ResumeBookmark(bookmarkId);
                        }
                    });
                }
                catch (Exception ex)
                {
                    // Catches failures raised before the background work starts, such as reading
                    // arguments, decrypting, building the settings or creating the bookmark.
                    // Errors inside the closure go through the bookmark instead.
                    ThrowException(context, ex);
                }
            }
        }

        /// <summary>
        /// Builds the error text, tracks it under the title "Error", and throws only when
        /// StopOnError is Yes. With any other setting, the error is recorded and Execute returns
        /// normally.
        /// </summary>
        private void ThrowException(NativeActivityContext context, Exception ex)
        {
            StringBuilder error = new StringBuilder();
            // Example: a message "Bad data" with an inner message "Length is invalid" gives two
            // lines, the second prefixed "Additional info ->". Only one level of inner exception
            // is included.
            error.AppendLine("An error has occurred -> '" + ex.Message + "'");
            if (ex.InnerException != null)
            {
                error.AppendLine("Additional info -> '" + ex.InnerException.Message + "'");
            }

            TrackData("Error", error.ToString(), context);

            if (StopOnError == ((YesNoEditor.YesNo)YesNoEditor.YesNo.Yes).ToString())
            {
                // The new exception carries only the composed text; the original exception is not
                // attached as its InnerException.
                throw new Exception(error.ToString());
            }
        }
    }
}
