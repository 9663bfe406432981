using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.DirectoryServices;
using System.Threading;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.DirectoryServices.ActiveDirectory;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [CustomDescription("Adds specified user to specified group")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Add user to group extended")]
    [Designer(typeof(AddUserToGroupDesigner))]
    public sealed class AddUserToGroupEx : RALVIDORActivityBase
    {
        #region Properties
        /// <summary>
        /// Every attempt passes this value to Helper.CheckPersistanceConnection. The returned
        /// connection supplies the bind username, password and authentication type for both
        /// entries. The same value is passed to Helper.CloseConnection when closing is requested.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> input { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("User")]
        [Description("Enter the entry path of the user or bind this parameter with the output parameter of a Get Entry activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPath { get; set; }

        /// <summary>
        /// This is the total number of attempts, not extra ones after the first. A value of zero or
        /// less skips the loop, so no output is set.
        /// </summary>
        [DefaultValue("3")]
        [Category("Parameters")]
        [DisplayName("RetryCount")]
        [Description("Enter the amount of retries the activity does every {RetryDelay} in seconds, when the activity fails.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> RetryCount { get; set; }

        /// <summary>
        /// The value is multiplied by 1000 for Thread.Sleep, which blocks the executing thread. It
        /// is applied only between attempts, never after the last one.
        /// </summary>
        [DefaultValue("5")]
        [Category("Parameters")]
        [DisplayName("RetryDelay")]
        [Description("The delay in seconds between each retry.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> RetryDelay { get; set; }

        [DefaultValue(false)]
        [Category("Parameters")]
        [DisplayName("Close AD connection")]
        [Description("Close the AD connection after success or failure.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<bool> CloseConnection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Group")]
        [Description("Enter the LDAP path for the group bind this parameter with the output parameter of a Get Entry activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupPath { get; set; }

        /// <summary>
        /// This is set to false when a path is empty or the final attempt fails, and to true only
        /// after CommitChanges returns.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output success status")]
        [Description("Outputs wheter the activity succeeded or not.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Error message")]
        [Description("The error message from the error that occured (if any).")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ErrorMessage { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("HRESULT Code")]
        [Description("The HRESULT from the error that occured (if any).")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> HResult { get; set; }

        /// <summary>
        /// Only the operation, server-down and COM exception handlers set this, and they do so on
        /// every such attempt, not just the last.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Error Code")]
        [Description("The error code from the error that occured (if any).")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> ErrorCode { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Source")]
        [Description("The source from the error that occured (if any).")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Source { get; set; }

        #endregion Properties


        private void TrackExceptionInformation(Exception ex, NativeActivityContext context, string extendedErrorMessage = "None")
        {
            string errorMessage = $"*commit changes - An error has occurred at assigning user '{UserPath.Get(context)}' to group '{GroupPath.Get(context)}'! The error is \"{ex.Message}\". The extended error message: {extendedErrorMessage}";
            // The inner exception is appended with its full ToString text, including its stack
            // trace, not just its message.
            if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
            {
                errorMessage += $"\nAdditional error info: \"{ex.InnerException}\"";
            }
            TrackData(string.Empty, $"Error : {errorMessage}", context);
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is not enabled it returns before reading any argument, leaving
            // every output unset.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;
            var retryCount = RetryCount.Get(context);
            var retryDelay = RetryDelay.Get(context);
            // Example with RetryCount 3 and RetryDelay 5: if every attempt fails with a retryable
            // error, attempts i=0 and i=1 each sleep 5000 ms. At i=2 the outputs are filled and
            // the exception may be rethrown, after about 10 seconds in all.
            for (int i = 0; i < retryCount; i++)
            {
                bool retry = false;
                Exception exception = null;
                ADConnection connection = null;
                try
                {
                    // The connection is fetched again on each attempt, so it is fetched again even
                    // when the finally block closed it after a failed attempt.
                    connection = Helpers.Helper.CheckPersistanceConnection(input.Get(context));
                    DirectoryEntry adConnection = connection.getADConnection();

                    string userEntryPath = UserPath.Get(context);
                    string groupEntryPath = GroupPath.Get(context);
                    string domainPath = @"LDAP://";

                    // An empty path ends the loop with Success false but leaves ErrorMessage,
                    // HResult and Source unset. The finally block still runs on the way out.
                    if (string.IsNullOrWhiteSpace(userEntryPath))
                    {
                        TrackData(string.Empty, "Invalid input parameter: user path!", context);
                        Success.Set(context, false);
                        break;
                    }

                    if (string.IsNullOrWhiteSpace(groupEntryPath))
                    {
                        TrackData(string.Empty, "Invalid input parameter: group path!", context);
                        Success.Set(context, false);
                        break;
                    }

                    if (!userEntryPath.ToUpper().StartsWith("LDAP"))
                        userEntryPath = domainPath + userEntryPath;

                    if (!groupEntryPath.ToUpper().StartsWith("LDAP"))
                        groupEntryPath = domainPath + groupEntryPath;

                    // Both entries bind with the same credentials as the shared connection entry.
                    // The password comes from the connection object, because the DirectoryEntry
                    // exposes only the username.
                    using (DirectoryEntry user = new DirectoryEntry(userEntryPath, adConnection.Username, connection.pass, adConnection.AuthenticationType))
                    using (DirectoryEntry group = new DirectoryEntry(groupEntryPath, adConnection.Username, connection.pass, adConnection.AuthenticationType))
                    {
                        // Reading Properties is what binds the entry to the directory, so a bad
                        // path or bad credentials surface here as a DirectoryServicesCOMException.
                        // An entry without a distinguishedName value makes ToString throw, and the
                        // general handler treats that as retryable.
                        TrackData(string.Empty, $"User DN: {user.Properties["distinguishedName"].Value.ToString()}", context);
                        TrackData(string.Empty, $"Group DN: {group.Properties["distinguishedName"].Value.ToString()}", context);
                        TrackData(string.Empty, $"User path: {UserPath.Get(context)}", context);
                        TrackData(string.Empty, $"Group path: {GroupPath.Get(context)}", context);

                        string distinguishedName = user.Properties["distinguishedName"].Value as string;
                        // The member value is staged locally and reaches the directory only when
                        // CommitChanges runs.
                        group.Properties["member"].Add(distinguishedName);

                        group.CommitChanges();
                        Success.Set(context, true);
                        break;
                    }
                }
                catch (ActiveDirectoryObjectExistsException ex)
                {
                    // Clearing StopOnError means the failure below is reported through the outputs
                    // but never rethrown. Because it is a member of the activity, the change stays
                    // in effect after this call.
                    TrackExceptionInformation(ex, context);
                    exception = ex;
                    StopOnError = YesNoEditor.YesNo.No.ToString();
                }
                catch (ActiveDirectoryObjectNotFoundException ex)
                {
                    // Not-found and unauthorized errors are final: retry stays false, so the loop
                    // stops after this attempt.
                    TrackExceptionInformation(ex, context);
                    exception = ex;
                }
                catch (ActiveDirectoryOperationException ex)
                {
                    ErrorCode.Set(context, ex.ErrorCode);
                    TrackExceptionInformation(ex, context);
                    exception = ex;
                    retry = true;
                }
                catch (ActiveDirectoryServerDownException ex)
                {
                    ErrorCode.Set(context, ex.ErrorCode);
                    TrackExceptionInformation(ex, context);
                    exception = ex;
                    retry = true;
                }
                catch (DirectoryServicesCOMException ex)
                {
                    // This is the only handler that passes the directory's extended error text to
                    // the log. Only extended error 8235 is retried; every other COM error ends the
                    // loop.
                    TrackExceptionInformation(ex, context, ex.ExtendedErrorMessage);
                    exception = ex;
                    ErrorCode.Set(context, ex.ErrorCode);
                    if (ex.ExtendedError == 8235)
                    {
                        retry = true;
                    }
                }
                catch (UnauthorizedAccessException ex)
                {
                    TrackExceptionInformation(ex, context);
                    exception = ex;
                }
                catch (Exception ex)
                {
                    // Any exception not matched above is treated as transient and retried,
                    // including the one raised by a missing distinguishedName.
                    TrackExceptionInformation(ex, context);
                    exception = ex;
                    retry = true;
                }
                finally
                {
                    // This runs after every attempt, including the successful and validation
                    // breaks, because break inside try still executes finally.
                    if (CloseConnection.Get(context))
                        Helpers.Helper.CloseConnection(input.Get(context), connection);
                }
                if (retry)
                {
                    if (i >= retryCount - 1) // if "trying times" reached... return error
                    {
                        // On the last retryable attempt the outputs describe only that attempt's
                        // exception. Errors from earlier attempts appear only in the tracked log.
                        if (exception != null)
                        {
                            Success.Set(context, false);
                            ErrorMessage.Set(context, exception.Message);
                            HResult.Set(context, exception.HResult);
                            Source.Set(context, exception.Source);
                            // Rethrowing the caught exception object keeps it as thrown, so the
                            // workflow sees the original exception type.
                            if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                                throw exception;
                        }
                    }
                    else
                        Thread.Sleep(retryDelay * 1000);
                }
                else
                {
                    // A non-retryable failure is handled the same way as the last retryable one
                    // and then ends the loop at once.
                    if (exception != null)
                    {
                        Success.Set(context, false);
                        ErrorMessage.Set(context, exception.Message);
                        HResult.Set(context, exception.HResult);
                        Source.Set(context, exception.Source);
                        if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                            throw exception;
                    }
                    break;
                }
            }
        }
    }
}
