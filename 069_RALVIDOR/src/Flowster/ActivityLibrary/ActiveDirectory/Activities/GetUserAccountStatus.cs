/*
 * Reads one directory entry and reports its account state as a list of "Label: value" strings plus
 * a success flag. Execute resolves the connection, points its entry at the given path, and fills
 * the list step by step inside an inner try. A failure there marks the result unsuccessful but
 * still outputs the lines gathered so far. IsActive reads the disable flag, and GetInt64 reads
 * lastLogon through a base-scope search. Errors outside the inner try are tracked and rethrown
 * only when StopOnError is Yes.
 */
using System;
using System.ComponentModel;
using System.DirectoryServices;
using System.Activities;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

using System.Activities.Expressions;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [CustomDescription("Returns information about an entry, regarding the account status,password,account expiration date, email.")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get User Account Status")]
    [Designer(typeof(GetUserAccountStatusDesigner))]
    public sealed class GetUserAccountStatus : RALVIDORActivityBase
    {
        public GetUserAccountStatus()
        {
        }

        #region Arguments

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [RequiredArgument]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> input { get; set; }

        /// <summary>
        /// Assigned straight to the connection entry's Path, so it has to be a full directory path.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Entry")]
        [Description("Enter the entry path or bind this parameter with the output parameter of a Get Entry activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> entryPath { get; set; }


        //Output Options
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of attributes and their values for the specified entry.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<System.Collections.ObjectModel.Collection<string>> OutputInfo { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the operation succeeded then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output { get; set; }
        #endregion

        /// <summary>
        /// Two error levels: failures before or after the inner try, such as a missing
        /// userAccountControl, skip every output. Failures inside the inner try still set both
        /// outputs, with Output false.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ADirectory.ADConnection con = Helper.CheckPersistanceConnection(input.Get(context));

                    DirectoryEntry de = con.getADConnection();
                    // Overwrites the path of the entry that the connection returned; every later
                    // read uses this path.
                    de.Path = entryPath.Get(context);
                    // Unboxed straight to int, so a missing userAccountControl value throws here
                    // and goes to the outer catch.
                    int flags = (int)de.Properties["userAccountControl"].Value;
                    bool isLocked = false;
                    bool success = false;
                    string error = string.Empty;
                    Collection<string> result = new Collection<string>();

                    // MinValue stands for "no usable expiry date" in the check below.
                    DateTime accountExpires = DateTime.MinValue;
                    try
                    {
                        result.Add("sAMAccountName: " + de.Properties["sAMAccountName"].Value.ToString());
                        object native = de.NativeObject;
                        
                        // IsAccountLocked is read through late-bound reflection on the native ADSI
                        // object, because DirectoryEntry does not expose it directly.
                        if ((bool)native.GetType().InvokeMember("IsAccountLocked", System.Reflection.BindingFlags.GetProperty, null, native, null))
                        {
                            isLocked = true;
                        }
                        try
                        {
                            // Any conversion error, for example a value beyond the DateTime range,
                            // is swallowed and leaves accountExpires at MinValue.
                            if (de.Properties["accountExpires"].Value != null)
                            {
                                accountExpires = DateTime.FromFileTime(ADirectory.ConvertLargeIntegerToLong(de.Properties["accountExpires"].Value));
                            }
                        }
                        catch
                        { }
                        // The "doesn't expire" line is written when the flag bit is set or when no
                        // date could be read; only when the bit is clear and a date was read does
                        // that date appear.
                        if (Convert.ToBoolean(flags & (int)ADirectory.ADS_USER_FLAG_ENUM.ADS_UF_DONT_EXPIRE_PASSWD) || accountExpires.Equals(DateTime.MinValue))
                        {
                            result.Add("Acount Expires: Password Doesn't Expire");
                        }
                        else //returns the Account expire date
                        {
                            result.Add("Acount Expires: " + accountExpires.ToString());
                        }
                        // Comes from bool.ToString, so it reads "True" or "False", while the
                        // Locked line below is upper-cased to "TRUE" or "FALSE".
                        result.Add("Enabled: " + this.IsActive(de).ToString());
                        result.Add("Locked: " + isLocked.ToString().ToUpper());
                        // badPwdCount, logonCount, whenChanged and whenCreated are read without
                        // null checks, so if any of them is missing the inner catch ends the list
                        // at that point.
                        result.Add("Bad password count: " + de.Properties["badPwdCount"].Value.ToString());

                        // mail is optional and only listed when present.
                        if (de.Properties["mail"].Value != null)
                        {
                            result.Add("Mail: " + de.Properties["mail"].Value.ToString());
                        }
                        //shows last lockout time
                        if (de.Properties["LockOutTime"].Value != null)
                        {
                            // A stored value of 0 is printed as is instead of being turned into a
                            // date.
                            if (ADirectory.ConvertLargeIntegerToLong(de.Properties["LockOutTime"].Value) == 0) //if time is 0, informs the user that the user was never locked out
                            {
                                result.Add("LockOutTime: 0");
                            }
                            else //if the time isn't 0, shows the time the account was locked out
                            {
                                result.Add("LockOutTime: " + DateTime.FromFileTime(ADirectory.ConvertLargeIntegerToLong(de.Properties["LockOutTime"].Value)).ToString());
                            }
                        }

                        //quantity of successful logins
                        result.Add("Logon count: " + de.Properties["logonCount"].Value.ToString());

                        // The value is fetched through GetInt64, not the property cache; a -1
                        // result would make FromFileTime throw and end the list in the inner
                        // catch.
                        if (de.Properties["lastLogon"].Value != null)
                        {
                            result.Add("Last Logon: " + DateTime.FromFileTime(GetInt64(de, "lastLogon")).ToString());
                        }

                        result.Add("Date changed: " + de.Properties["whenChanged"].Value.ToString());
                        result.Add("Date created: " + de.Properties["whenCreated"].Value.ToString());

                        // Reached only when every required line was added.
                        success = true;
                    }
                    catch (Exception exc)
                    {
                        success = false;
                        error = exc.Message;
                    }

                    // Both outputs are set on either inner result, so callers check Output before
                    // relying on the collection.
                    OutputInfo.Set(context, result);
                    Output.Set(context, success);

                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (success)
                        {
                            // On success each line is logged with a "-" label between two
                            // separator lines; on failure only the error text and status are
                            // logged.
                            base.TrackData("", "***************************************", context);
                            for (int f = 0; f < result.Count; f++)
                            {
                                base.TrackData("-", result[f].ToString(), context);
                            }
                            base.TrackData("", "***************************************", context);
                        }
                        else
                        {
                            base.TrackData("Operation failed", error, context);
                            base.TrackData("Status ", success.ToString(), context);
                        }
                    }
                    // Only reached when no outer exception was thrown.
                    Helper.CloseConnection(input.Get(context), con);
                }
                catch (Exception exception)
                {
                    string msg = "An error has occurred. The error is \"" + exception.Message.ToString() + "\"";
                    if (exception.InnerException != null && exception.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + exception.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", "Error : " + msg, context);

                    // Without StopOnError set to Yes, the error is only tracked and both outputs
                    // stay unset.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(msg);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when the entry has no native GUID; otherwise returns true exactly when the
        /// disable bit in userAccountControl is clear.
        /// </summary>
        bool IsActive(DirectoryEntry de)
        {
            if (de.NativeGuid == null)
                return false;

            // Read again from the entry rather than passed in, so a missing value throws here as
            // it does in Execute.
            int flags = (int)de.Properties["userAccountControl"].Value;

            if (!Convert.ToBoolean(flags & (int)ADirectory.ADS_USER_FLAG_ENUM.ADS_UF_ACCOUNTDISABLE))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the first value of attr on the entry itself, or -1 when the search finds nothing
        /// or the result lacks that attribute.
        /// </summary>
        long GetInt64(DirectoryEntry entry, string attr)
        {
            // For attr "lastLogon" the filter is "(lastLogon=*)", only that attribute is loaded,
            // and Base scope limits the search to the entry itself.
            DirectorySearcher searcher = new DirectorySearcher(entry,
            string.Format("({0}=*)", attr),
            new string[] { attr },
            System.DirectoryServices.SearchScope.Base);

            SearchResult result = searcher.FindOne();

            // The first value is unboxed as long, so a value of another type would throw to the
            // caller.
            if (result != null && result.Properties.Contains(attr))
                return (long)result.Properties[attr][0];
            else
                return -1;

        }
    }
}
