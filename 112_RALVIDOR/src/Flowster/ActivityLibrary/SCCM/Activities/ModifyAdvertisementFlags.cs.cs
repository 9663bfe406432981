/*
 * Sets the AdvertFlags bit mask of one Configuration Manager advertisement from a workflow
 * activity. The constructor fills a name-to-bit table and defaults every flag argument to True. At
 * run time Execute resolves the connection, counts all advertisements, then calls
 * ModifyAdvertisementFLGS. That method starts with every table bit set, clears the bit of each
 * argument that reads false, and writes the whole mask back to the SMS_Advertisement instance. Any
 * bit not in the table is therefore zero after the write, whatever the advertisement held before.
 * The success flag and the count go to the two output arguments and, when tracking is on, to the
 * tracking data.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    /// <summary>
    /// These attributes place the activity in the designer toolbox under the given tree path and
    /// give it the info designer. They do not affect what Execute does.
    /// </summary>
    [DisplayName("Modify Advertisement Flags")]
    [CustomDescriptionAttribute("Modifies Advertisement Flags")]
    [ActivityTreePathAttribute("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class ModifyAdvertisementFlags : RALVIDORActivityBase
    {
        /// <summary>
        /// Maps each flag name to its bit in AdvertFlags. ModifyAdvertisementFLGS looks bits up by
        /// these exact keys, so renaming a key here without changing the matching lookup throws
        /// KeyNotFoundException at run time.
        /// </summary>
        Dictionary<string, uint> _advertFlags = new Dictionary<string, uint>();
        public ModifyAdvertisementFlags()
        {
            // Each of the 18 values is a single bit and no two are the same. This is what lets
            // ORing them all build a full mask and XORing one value clear exactly that flag.
            _advertFlags.Add("IMMEDIATE", 0x00000020);
            _advertFlags.Add("ONSYSTEMSTARTUP", 0x00000100);
            _advertFlags.Add("ONUSERLOGON", 0x00000200);
            _advertFlags.Add("ONUSERLOGOFF", 0x00000400);
            _advertFlags.Add("OPTIONALPREDOWNLOAD", 0x00001000);
            _advertFlags.Add("WINDOWS_CE", 0x00008000);
            _advertFlags.Add("ENABLE_PEER_CACHING", 0x00010000);
            _advertFlags.Add("DONOT_FALLBACK", 0x00020000);
            _advertFlags.Add("ENABLE_TS_FROM_CD_AND_PXE", 0x00040000);
            _advertFlags.Add("APTSINTRANETONLY", 0x00080000);
            _advertFlags.Add("OVERRIDE_SERVICE_WINDOWS", 0x00100000);
            _advertFlags.Add("REBOOT_OUTSIDE_OF_SERVICE_WINDOWS", 0x00200000);
            _advertFlags.Add("WAKE_ON_LAN_ENABLED", 0x00400000);
            _advertFlags.Add("SHOW_PROGRESS", 0x00800000);
            _advertFlags.Add("NO_DISPLAY", 0x02000000); 
            _advertFlags.Add("ONSLOWNET", 0x04000000);
            _advertFlags.Add("TARGETTOWINPE", 0x10000000);
            _advertFlags.Add("HIDDENINWINPE",0x20000000);

            // Every flag argument defaults to the string "True". A newly dropped activity
            // therefore writes a mask with all 18 bits set unless the user switches some to False
            // in the designer.
            Immediate = (InArgument<string>)(TrueFalseEditor.TrueFalse.True.ToString());
            OnSystemStartup = (InArgument<string>)(TrueFalseEditor.TrueFalse.True.ToString());
            OnUserLogon = (InArgument<string>)(TrueFalseEditor.TrueFalse.True.ToString());
            ONUSERLOGOFF = (InArgument<string>)(TrueFalseEditor.TrueFalse.True.ToString());
            OptionalPreDownload = (InArgument<string>)(TrueFalseEditor.TrueFalse.True.ToString());
            WindowCE = (InArgument<string>)(TrueFalseEditor.TrueFalse.True.ToString());
            EnablePeerCaching = (InArgument<string>)(TrueFalseEditor.TrueFalse.True.ToString());
            DoNotFallback = (InArgument<string>)(TrueFalseEditor.TrueFalse.True.ToString());
            EnableTSFromCDAndPXE = (InArgument<string>)(TrueFalseEditor.TrueFalse.True.ToString());
            APTSIntranetOnly = (InArgument<string>)(TrueFalseEditor.TrueFalse.True.ToString());
            OverrideServiceWindows = (InArgument<string>)(TrueFalseEditor.TrueFalse.True.ToString());
            RebooTOutsideOfServiceWindwows = (InArgument<string>)(TrueFalseEditor.TrueFalse.True.ToString());
            WakeOnLanEnabled = (InArgument<string>)(TrueFalseEditor.TrueFalse.True.ToString());
            ShowProgress = (InArgument<string>)(TrueFalseEditor.TrueFalse.True.ToString());
            NoDisplay = (InArgument<string>)(TrueFalseEditor.TrueFalse.True.ToString());
            OnSlowNet = (InArgument<string>)(TrueFalseEditor.TrueFalse.True.ToString());
            TargetToWinPE = (InArgument<string>)(TrueFalseEditor.TrueFalse.True.ToString());
            HiddenInWINPE = (InArgument<string>)(TrueFalseEditor.TrueFalse.True.ToString());

        }

        #region Parameters

        /// <summary>
        /// Required. The object is handed to Utils.PersistanceConnectionCheck, which must turn it
        /// into a WqlConnectionManager. It is passed again to Utils.CloseConnection after a
        /// successful run.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Not marked required. A null value is turned into an empty string before the WQL key path
        /// is built, so the instance lookup then runs with an empty AdvertisementID.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Advertisement Id")]
        [Description("Enter the Advertisement Id (Deployment Id) (in order to get a collection of Ids, use 'Get Advertisements' activity). e.g 'FMP1001'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AdvertisementId { get; set; }

        /// <summary>
        /// Each flag argument is read as a string, and only a case-insensitive match of "false"
        /// clears its bit. Any other text, including "no" or an empty string, leaves the flag set.
        /// A null value throws when ToLower is called, and Execute's catch handles that exception.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Advertisement Flags")]
        [DisplayName("IMMEDIATE")]
        [Description("Sets IMMEDIATE flag. Announce the advertisement to the user immediately")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> Immediate { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Advertisement Flags")]
        [DisplayName("ONSYSTEMSTARTUP")]
        [Description("Set the Advertisement flag. Announce the advertisement to the user on system startup")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> OnSystemStartup { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Advertisement Flags")]
        [DisplayName("ONUSERLOGON")]
        [Description("Set the ONUSERLOGON flag. Announce the advertisement to the user on logon")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> OnUserLogon { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Advertisement Flags")]
        [DisplayName("ONUSERLOGOFF")]
        [Description("Set the  ONUSERLOGOFF flag. If the selected architecture and language matches that of the client, the package content will be downloaded in advance")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> ONUSERLOGOFF { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Advertisement Flags")]
        [DisplayName("OPTIONALPREDOWNLOAD")]
        [Description("Set the OPTIONALPREDOWNLOAD flag. If the selected architecture and language matches that of the client, the package content will be downloaded in advance")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> OptionalPreDownload { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Advertisement Flags")]
        [DisplayName("WINDOWS_CE")]
        [Description("Set the WINDOWS_CE flag. The advertisement is for a device client")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> WindowCE { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Advertisement Flags")]
        [DisplayName("ENABLE_PEER_CACHING")]
        [Description("Set the ENABLE_PEER_CACHING flag. This information applies to System Center 2012 Configuration Manager SP1 or later, and System Center 2012 R2 Configuration Manager or later")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> EnablePeerCaching { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Advertisement Flags")]
        [DisplayName("DONOT_FALLBACK")]
        [Description("Set the DONOT_FALLBACK flag. Do not fall back to unprotected distribution points")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> DoNotFallback { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Advertisement Flags")]
        [DisplayName("ENABLE_TS_FROM_CD_AND_PXE")]
        [Description("Set the ENABLE_TS_FROM_CD_AND_PXE flag. The task sequence is available to removable media and the pre-boot execution environment (PXE) service point")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> EnableTSFromCDAndPXE { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Advertisement Flags")]
        [DisplayName("APTSINTRANETONLY")]
        [Description("Set the APTSINTRANETONLY flag")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> APTSIntranetOnly { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Advertisement Flags")]
        [DisplayName("OVERRIDE_SERVICE_WINDOWS")]
        [Description("Set the OVERRIDE_SERVICE_WINDOWS flag. Override maintenance windows in announcing the advertisement to the user")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> OverrideServiceWindows { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Advertisement Flags")]
        [DisplayName("REBOOT_OUTSIDE_OF_SERVICE_WINDOWS")]
        [Description("Set the REBOOT_OUTSIDE_OF_SERVICE_WINDOWS flag. Reboot outside of maintenance windows")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> RebooTOutsideOfServiceWindwows { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Advertisement Flags")]
        [DisplayName("WAKE_ON_LAN_ENABLED")]
        [Description("Set the WAKE_ON_LAN_ENABLED flag. Announce the advertisement to the user with Wake On LAN enabled")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> WakeOnLanEnabled { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Advertisement Flags")]
        [DisplayName("SHOW_PROGRESS")]
        [Description("Set the SHOW_PROGRESS flag. Announce the advertisement to the user showing task sequence progress")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> ShowProgress { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Advertisement Flags")]
        [DisplayName("NO_DISPLAY")]
        [Description("Set the NO_DISPLAY flag. The user should not run programs independently of the assignment")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> NoDisplay { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Advertisement Flags")]
        [DisplayName("ONSLOWNET")]
        [Description("Set the ONSLOWNET flag. Assignments are mandatory over a slow network connection")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> OnSlowNet { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Advertisement Flags")]
        [DisplayName("TARGETTOWINPE")]
        [Description("Set the TARGETTOWINPE flag. Target this deployment to WinPE only")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> TargetToWinPE { get; set; }

        /// <summary>
        /// This is the last of the 18 flag arguments. Each argument in this region has a matching
        /// entry in _advertFlags and a matching if block in ModifyAdvertisementFLGS, so adding a
        /// flag needs all three changes.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Advertisement Flags")]
        [DisplayName("HIDDENINWINPE")]
        [Description("Set the HIDDENINWINPE flag. Target this deployment to WinPE only but hide in WinPE. It can only be used by TS variable SMSTSPreferredAdvertID")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> HiddenInWINPE { get; set; }

        #endregion

        #region Output Parameters

        /// <summary>
        /// Holds the number of SMS_Advertisement instances on the connection, counted before the
        /// flags are changed. It is not the number of advertisements modified, which is at most
        /// one.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of advertisements")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]

        public OutArgument<int> OutputCount { get; set; }

        /// <summary>
        /// Set from ModifyAdvertisementFLGS's return value, which is true whenever the method
        /// returns normally.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }


        #endregion

        /// <summary>
        /// Builds the new mask in two steps, starting from all known bits and removing those the
        /// user set to false, then stores it on the advertisement. It returns true after the write.
        /// Any failure leaves the method by exception instead of a false result.
        /// </summary>
        public bool ModifyAdvertisementFLGS(WqlConnectionManager connection, NativeActivityContext context)
        {
            try
            {
                // The ID is read from the workflow context on each call, so the activity can
                // target a different advertisement in each run.
                string advertId = AdvertisementId.Get(context);
                // Backslashes are doubled before quotes are escaped. In the reverse order, the
                // backslash added in front of each quote would itself be doubled and the escape
                // would be lost. For example, a'b becomes AdvertisementID='a\'b' inside the key
                // path.
                var advert = connection.GetInstance("SMS_Advertisement." + "AdvertisementID='" + (advertId ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'") + "'");
                // The mask starts at zero and gains only table bits. Flags already on the
                // advertisement but absent from the table are not carried over.
                uint adFlags = 0;
                foreach (uint flag in _advertFlags.Values)
                {
                    // ORing all 18 single-bit values gives 0x36FF9720, the mask that is written
                    // when every argument is True.
                    adFlags = adFlags | flag;
                }

                // The comparison text is built from the editor's False enum name and lowercased,
                // so "False", "FALSE" and "false" all match.
                if (Immediate.Get(context).ToLower() == TrueFalseEditor.TrueFalse.False.ToString().ToLower())
                {
                    // XOR clears the bit here only because the loop above has just set it. For
                    // example, 0x36FF9720 ^ 0x20 gives 0x36FF9700 when only IMMEDIATE is False.
                    // This relies on each if block running at most once per call.
                    adFlags = adFlags ^ _advertFlags["IMMEDIATE"];
                }
                if (OnSystemStartup.Get(context).ToLower() == TrueFalseEditor.TrueFalse.False.ToString().ToLower())
                {
                    adFlags = adFlags ^ _advertFlags["ONSYSTEMSTARTUP"];
                }
                if (OnUserLogon.Get(context).ToLower() == TrueFalseEditor.TrueFalse.False.ToString().ToLower())
                {
                    adFlags = adFlags ^ _advertFlags["ONUSERLOGON"];
                }
                if (ONUSERLOGOFF.Get(context).ToLower() == TrueFalseEditor.TrueFalse.False.ToString().ToLower())
                {
                    adFlags = adFlags ^ _advertFlags["ONUSERLOGOFF"];
                }
                if (OptionalPreDownload.Get(context).ToLower() == TrueFalseEditor.TrueFalse.False.ToString().ToLower())
                {
                    adFlags = adFlags ^ _advertFlags["OPTIONALPREDOWNLOAD"];
                }
                if (WindowCE.Get(context).ToLower() == TrueFalseEditor.TrueFalse.False.ToString().ToLower())
                {
                    adFlags = adFlags ^ _advertFlags["WINDOWS_CE"];
                }
                if (EnablePeerCaching.Get(context).ToLower() == TrueFalseEditor.TrueFalse.False.ToString().ToLower())
                {
                    adFlags = adFlags ^ _advertFlags["ENABLE_PEER_CACHING"];
                }
                if (DoNotFallback.Get(context).ToLower() == TrueFalseEditor.TrueFalse.False.ToString().ToLower())
                {
                    adFlags = adFlags ^ _advertFlags["DONOT_FALLBACK"];
                }
                if (EnableTSFromCDAndPXE.Get(context).ToLower() == TrueFalseEditor.TrueFalse.False.ToString().ToLower())
                {
                    adFlags = adFlags ^ _advertFlags["ENABLE_TS_FROM_CD_AND_PXE"];
                }
                if (APTSIntranetOnly.Get(context).ToLower() == TrueFalseEditor.TrueFalse.False.ToString().ToLower())
                {
                    adFlags = adFlags ^ _advertFlags["APTSINTRANETONLY"];
                }
                if (OverrideServiceWindows.Get(context).ToLower() == TrueFalseEditor.TrueFalse.False.ToString().ToLower())
                {
                    adFlags = adFlags ^ _advertFlags["OVERRIDE_SERVICE_WINDOWS"];
                }
                if (RebooTOutsideOfServiceWindwows.Get(context).ToLower() == TrueFalseEditor.TrueFalse.False.ToString().ToLower())
                {
                    adFlags = adFlags ^ _advertFlags["REBOOT_OUTSIDE_OF_SERVICE_WINDOWS"];
                }
                if (WakeOnLanEnabled.Get(context).ToLower() == TrueFalseEditor.TrueFalse.False.ToString().ToLower())
                {
                    adFlags = adFlags ^ _advertFlags["WAKE_ON_LAN_ENABLED"];
                }
                if (ShowProgress.Get(context).ToLower() == TrueFalseEditor.TrueFalse.False.ToString().ToLower())
                {
                    adFlags = adFlags ^ _advertFlags["SHOW_PROGRESS"];
                }
                if (NoDisplay.Get(context).ToLower() == TrueFalseEditor.TrueFalse.False.ToString().ToLower())
                {
                    adFlags = adFlags ^ _advertFlags["NO_DISPLAY"];
                }
                if (OnSlowNet.Get(context).ToLower() == TrueFalseEditor.TrueFalse.False.ToString().ToLower())
                {
                    adFlags = adFlags ^ _advertFlags["ONSLOWNET"];
                }
                if (TargetToWinPE.Get(context).ToLower() == TrueFalseEditor.TrueFalse.False.ToString().ToLower())
                {
                    adFlags = adFlags ^ _advertFlags["TARGETTOWINPE"];
                }
                if (HiddenInWINPE.Get(context).ToLower() == TrueFalseEditor.TrueFalse.False.ToString().ToLower())
                {
                    adFlags = adFlags ^ _advertFlags["HIDDENINWINPE"];
                }

                // The largest possible mask, 0x36FF9720, is below int.MaxValue, so the cast to int
                // keeps the same value for every combination of these flags.
                advert["AdvertFlags"].IntegerValue = (int)adFlags; 
                // Put sends the changed AdvertFlags to the provider; this is where the change
                // actually reaches the site.
                advert.Put();
                // Re-reads the instance after the write. The refreshed object is not returned or
                // checked.
                advert.Get();

                return true;
            }
            catch (SmsException sx)
            {
                // The text is written to the console, and the same exception is then rethrown to
                // Execute. There it is reported through TrackData and, if StopOnError is Yes,
                // thrown again.
                System.Console.WriteLine("Failed to create package. Error: " + sx.Message);
                throw sx;
            }
        }
        /// <summary>
        /// Counts every SMS_Advertisement on the site, not only the one being modified. It returns
        /// 0 when the query fails validation, so a zero count does not by itself mean the site has
        /// no advertisements.
        /// </summary>
        private int CountAdvertisments(WqlConnectionManager connection)
        {
            string wqlInstanceSelectQuery = "select * from SMS_Advertisement";
            int count = 0;

            // Validation runs before execution so that an invalid query gives a count of zero
            // instead of an exception from the query processor.
            if (connection.IsQueryValid(wqlInstanceSelectQuery) == true)
            {
                var advertInstances = connection.QueryProcessor.ExecuteQuery(wqlInstanceSelectQuery);

                // Each result is only counted, never read; the loop exists because the query
                // result is enumerated, not sized.
                foreach (IResultObject instance in advertInstances)
                {
                    count++;
                }
            }

            return count;
        }
        /// <summary>
        /// Does nothing, and sets no outputs, unless the base class's Enabled property equals the
        /// Yes value as a string. Otherwise it connects, counts, modifies, publishes both outputs
        /// and closes the connection, in that order.
        /// </summary>
        protected override void Execute(NativeActivityContext context)

        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Turns the connection argument into a live WqlConnectionManager. Both the
                    // count and the modify call share this one manager.
                    WqlConnectionManager sccmconnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    // The count is taken before the modify call, but since only flags change, the
                    // number of advertisements is the same either way.
                    int cnt = CountAdvertisments(sccmconnection);
                    // An SmsException or any other exception from here skips the output and
                    // tracking steps and goes to the catch block below.
                    bool got = ModifyAdvertisementFLGS(sccmconnection, context);

                    // Outputs are set only on the success path. After a caught error with
                    // StopOnError not Yes, OutputCount and Output keep whatever values the
                    // workflow already held.
                    Output.Set(context, got);
                    OutputCount.Set(context, cnt);

                    // Tracking is a separate opt-in. The outputs above are set whether or not
                    // TrackOutputs is Yes.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Records the count in the form "Advertisements Count: 42" under the
                        // "Output" category.
                        TrackData("Output", "Advertisements Count: " + cnt, context);

                        if (got == true)
                        {
                            TrackData("Output", "Advertisement Flags Modified", context);

                        }
                        else
                        {
                            TrackData("Output", "Advertisement Flags failed to be modified", context);

                        }
                    }
                    // Called with both the original argument and the resolved manager, so the
                    // helper can tell which connection to close. It is reached only after the
                    // modify and tracking steps complete.
                    Classes.Utils.CloseConnection(connection.Get(context), sccmconnection);


                }
                catch (Exception x)
                {
                    // The message is wrapped in double quotes. For example, an exception saying
                    // "Not found" becomes: An error has occurred. The error is "Not found".
                    string error = "An error has occurred. The error is \"" + x.Message.ToString() + "\"";
                    // The inner exception's full ToString is added, including its type and stack
                    // trace, not just its message. This is done only when that text is non-empty.
                    if (x.InnerException != null && x.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + x.InnerException.ToString() + "\"";
                    }

                    // The error is tracked with an empty category, unlike the success messages,
                    // which use "Output".
                    TrackData("", error, context);

                    // When StopOnError is not Yes, the exception is swallowed after tracking and
                    // the workflow continues with this activity's outputs left unchanged.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Rethrows as a plain Exception carrying the combined text. The original
                        // exception type is not preserved for callers that catch by type.
                        throw new Exception(error);
                    }
                }
            }



        }
    }
}
