/*
 * Runs "quota show" through the connection's SSH client and turns each four-column row of the
 * reply into Vserver, Volume, State and ScanStatus pairs. The pairs are published as a flat list
 * in Quotas and as one list per row in QuotasList. Tracking happens after parsing and reads the
 * flat list, so it reports whatever rows were collected even if parsing stopped on an exception.
 * Parse failures are tracked as "failed" without a rethrow. The outer handler rethrows only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xaml;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Quotas List")]
    [CustomDescription("Returns a list of Quotas")]
    [ActivityTreePath("Flowster Solutions/Storage/Galdalor/Quota")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetContactsDesigner))]
    public sealed class GetQuotas : RALVIDORActivityBase
    {
        #region Constructors
        public GetQuotas()
        {
        }
        #endregion

        #region Instance Properties

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("GaldaLor Host connection.The Output from Connect to GaldaLor activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> NaConnection { get; set; }


        /// <summary>
        /// Holds four pairs per row in a fixed order, so pairs 4n to 4n+3 belong to row n.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Quotas")]
        [Description("Outputs a list of Quotas. In order to retrieve Quotas use the following keys: Vserver, Volume, State, ScanStatus")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> Quotas { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Quotas List")]
        [Description("Outputs a list of lists of Quotas. In order to retrieve Quotas use the following keys: Vserver, Volume, State, ScanStatus")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<List<KeyValuePair<string, string>>>> QuotasList { get; set; }

        #endregion

        #region Execute
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    // These lists are declared outside the inner try so the tracking loop below
                    // can still read them after a failure. The outputs themselves are set only
                    // when the loop finishes.
                    var outList = new List<KeyValuePair<string, string>>();
                    var outListComplete = new List<List<KeyValuePair<string, string>>>();
                    try
                    {
                        // The first three non-empty lines are dropped before rows are read. A cast
                        // failure or a null connection throws here and lands in the inner catch.
                        var si = ((GaldalorConnection)NaConnection.Get(context)).SshClient.RunCommand("quota show").Result.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Skip(3).ToList();
                        // The bound Count()-1 leaves the last line unread. For example, 5 lines
                        // give indexes 0 to 3. An empty list gives a bound of -1, so the loop does
                        // not run.
                        for (int i =0; i< si.Count()-1; i++)
                        {
                            var inList = new List<KeyValuePair<string, string>>();
                            var data = si[i].Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                            // Only rows with exactly four space-separated tokens are kept. A
                            // wrapped line, or a value containing spaces, gives a different count
                            // and is skipped without notice.
                            if(data.Count() == 4)
                            {
                          
                                // The same four pair instances are added to both the flat list and
                                // this row's list below.
                                var Vserver = new KeyValuePair<string, string>("Vserver", data[0]);
                                var Volume = new KeyValuePair<string, string>("Volume", data[1]);
                                var State = new KeyValuePair<string, string>("State", data[2]);
                                var ScanStatus = new KeyValuePair<string, string>("ScanStatus", data[3]);
                                outList.Add(Vserver);
                                outList.Add(Volume);
                                outList.Add(State);
                                outList.Add(ScanStatus);
                                inList.Add(Vserver);
                                inList.Add(Volume);
                                inList.Add(State);
                                inList.Add(ScanStatus);
                                outListComplete.Add(inList);
                            }
                            
                        }
                        // Both outputs are set together, and only when the loop finishes without
                        // an exception.
                        Quotas.Set(context, outList);
                        QuotasList.Set(context, outListComplete);
                    }
                    catch (Exception es)
                    {
                        TrackData(es.Message, "failed", context);
                    }

                    if (this.TrackOutputs == YesNo.Yes.ToString())
                    {
                        // index runs from 0 to 3. At 3 a separator is written, and index is reset
                        // to -1 so the increment brings it back to 0. With four pairs per row,
                        // this draws one separator after each row.
                        int index = 0;
                        foreach (var q in outList)
                        {
                            TrackData("", q.Key + ":" + q.Value, context);
                            if(index == 3)
                            {
                                TrackData("",  "---------------------------------------", context);
                                index = -1;
                            }
                            index++;
                        }
                    }


                }
                catch (Exception e)
                {
                    string msg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", msg, context);

                    if (this.StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }
        #endregion
    }
}
