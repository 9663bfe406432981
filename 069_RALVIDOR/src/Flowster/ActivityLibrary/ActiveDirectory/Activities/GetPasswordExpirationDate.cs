/*
 * Reads the password expiration date of a directory entry, and the whole days until that date, as
 * a workflow activity. Execute points the connection's DirectoryEntry at entryPath and reads
 * userAccountControl. When the 0x10000 flag is clear, it asks for PasswordExpirationDate through
 * InvokeGet; when the flag is set, it tracks that the password never expires. OutputDate stays
 * null and OutputDays stays 0 unless the lookup succeeds. Errors outside the InvokeGet block are
 * tracked and are rethrown only when StopOnError is Yes.
 */
using System;
using System.ComponentModel;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.DirectoryServices;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [CustomDescription("Returns the password expiration date")]
    [ActivityTreePathAttribute("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get Password Expiration Date")]
    [Designer(typeof(GetPasswordExpirationDateDesigner))]
    public sealed class GetPasswordExpirationDate : RALVIDORActivityBase
    {
        public GetPasswordExpirationDate()
            : base()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> input { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Entry")]
        [Description("Enter the entry path or bind this parameter with the output parameter of a Get Entry activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> entryPath { get; set; }

        
        /// <summary>
        /// Null both when the never-expires flag is set and when the InvokeGet lookup throws, so a
        /// null does not by itself tell these two cases apart.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Date")]
        [Description("Outputs the expiration date for the specified user. If NULL is returned then the user password never expires")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<DateTime?> OutputDate { get; set; }

        /// <summary>
        /// Holds the whole days of the TimeSpan from now to the expiry date, so it can be negative;
        /// it is 0 when no date was read.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Days")]
        [Description("Outputs the number of days until/since the expiration date. If it is negative it means that the password is already expired")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Int32> OutputDays { get; set; }



        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ADConnection ac = RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers.Helper.CheckPersistanceConnection(input.Get(context));
                    DirectoryEntry de = ac.getADConnection();
                    // Retargets the connection's entry to the requested object, so the property
                    // reads below come from that object.
                    de.Path = entryPath.Get(context);
                    // Unboxing to int throws if the attribute is absent or not an Int32, and that
                    // error goes to the outer catch.
                    int flags = (int)de.Properties["userAccountControl"].Value;
                    DateTime? r;
                    r = null;
                    int days = 0;
                    // When the 0x10000 bit is set, the else branch reports that the password never
                    // expires, and both outputs keep their defaults.
                    if(!Convert.ToBoolean(flags & 0x10000))
                    {

                        try
                        {
                            r = Convert.ToDateTime(de.InvokeGet("PasswordExpirationDate"));
                            // InvokeGet is called a second time for the day count. TimeSpan.Days
                            // truncates toward zero, so an expiry 2.7 days ahead gives 2 and one
                            // 1.5 days past gives -1. If this second call fails after the first
                            // one succeeded, r keeps its date while days stays 0.
                            days = (Convert.ToDateTime(de.InvokeGet("PasswordExpirationDate")) - DateTime.Now).Days;
                            if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                base.TrackData("PasswordExpirationDate", r.ToString(), context);
                                base.TrackData("Days Until Expiry", days.ToString(), context);
                            }
                        }
                        catch
                        {
                            // need to do this here, since Exceptions don't seem to be catchable when using InvokeGet
                            // problem description: https://social.technet.microsoft.com/Forums/en-US/366ffeb7-105c-4408-8260-bcdbb4c3c072/getting-the-pwdlastset-attribute-with-invokeget
                        }
                    }
                    else
                    {
                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("", "Password never expires", context);
                        }
                    }

                    // The connection is released before the outputs are set, and both outputs are
                    // assigned even when no date was found.
                    RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers.Helper.CloseConnection(input.Get(context), ac);
                    OutputDate.Set(context, r);
                    OutputDays.Set(context, days);
                }
                catch (Exception err)
                {
                    string errorString = "An error has occurred. The error is \"" + err.Message.ToString() + "\"";

                    // trap for an inner exception as well ...
                    if (err.InnerException != null && err.InnerException.ToString().Length > 0)
                    {
                        errorString = errorString + "\nAdditional error info: \"" + err.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", "Error : " + errorString, context);
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // re-throw so calling workflow can fail graciously (any other activities after this one in the workflow should still work ...)
                        throw new Exception(errorString);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when the entry has no NativeGuid or when bit 0x0002 of userAccountControl
        /// is set; the cast throws if that attribute is missing.
        /// </summary>
        private bool IsActive(DirectoryEntry de)
        {
            //http://msdn.microsoft.com/en-us/library/ms680832(VS.85).aspx
            if (de.NativeGuid == null) return false;

            // disabled
            //http://support.microsoft.com/kb/305144/en-us
            if (Convert.ToBoolean(((int)de.Properties["userAccountControl"].Value) & 0x0002)) return false;

            return true;
        }

        /// <summary>
        /// Reads a single 64-bit attribute from the entry itself, returning -1 when the entry has
        /// no value for it.
        /// </summary>
        private long GetInt64(DirectoryEntry entry, string attr)
        {
            // A base-scope search matches only the entry itself, and the filter requires the
            // attribute to be present; for attr x the filter is (x=*), and only x is loaded.
            DirectorySearcher search = new DirectorySearcher(entry, String.Format("({0}=*)", attr), new[] { attr }, SearchScope.Base);
            SearchResult result = search.FindOne();
            if (result != null && result.Properties.Contains(attr))
            {
                // Takes the first value; the unboxing cast to long throws if the stored value is
                // not an Int64.
                return (long)result.Properties[attr][0];
            }
            else
            {
                return -1;
            }
        }

    }
}
