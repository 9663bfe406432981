/*
 * Runs a quota policy rule listing for one named policy over the SSH client of the supplied
 * connection and turns the text reply into workflow outputs. Execute sends a single command and
 * parses its output twice. The first non-empty line becomes label/value pairs for PolicyInfo. The
 * lines after the first five become rule rows, published flattened in Rule and one list per row in
 * RulesInfo. Each pair can also be sent to tracking when TrackOutputs is Yes. A failure while
 * running or parsing is tracked as "failed" and is not rethrown.
 */
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Rules By Policy Name")]
    [CustomDescription("Returns a list of rules information by policy name")]
    [ActivityTreePath("Flowster Solutions/Storage/Galdalor/Quota")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetContactsDesigner))]
    public sealed class GetPoliciesByName : RALVIDORActivityBase
    {
        #region Constructors
        public GetPoliciesByName()
        {
        }
        #endregion

        #region Instance Properties

        /// <summary>
        /// At run time this value is cast to GaldalorConnection. Any other object makes the cast
        /// throw, and the inner catch in Execute records it as "failed".
        /// </summary>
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
        /// Filled only from the first non-empty line of the reply. Each space-separated token that
        /// held a ": " separator yields one pair.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Policy Info")]
        [Description("Outputs a list of policy infos.In order to access values use the following keys:Vserver, Policy, Volume")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> PolicyInfo { get; set; }

        /// <summary>
        /// Flat list across every parsed rule row, so each key repeats once per row. Read RulesInfo
        /// to keep the rows apart.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Rule Info")]
        [Description("Outputs a list of rule infos. In order to access values use the following keys: type, target, qtree, user_mapping, disk_limit, soft_disk_limit, files_limit, soft_files_limit, threshold")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> Rule { get; set; }

        /// <summary>
        /// One inner list per parsed rule line. Its pairs are in column order, and it holds at most
        /// nine of them.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Rule Info List")]
        [Description("Outputs a list of lists of rule infos. In order to access values use the following keys: type, target, qtree, user_mapping, disk_limit, soft_disk_limit, files_limit, soft_files_limit, threshold")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<List<KeyValuePair<string, string>>>> RulesInfo { get; set; }

        /// <summary>
        /// A null value is treated as empty before quotes and line breaks are stripped in Execute.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Policy Name")]
        [Description("Enter the policy name e.g. NewPolicyName")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PolicyName { get; set; }

        #endregion

        #region Execute
         protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the name of YesNo.Yes. Any other value skips the whole
            // activity and leaves every output unset.
            if (this.Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    try
                    {
                        // Removing double quotes, CR and LF keeps the name inside the quoted
                        // argument of the one-line command built next. For example, 'new"Pol' is
                        // sent as 'newPol'.
                        var policyName = (PolicyName.Get(context) ?? "").Replace("\"", "").Replace("\r", "").Replace("\n", "");
                        // RunCommand waits for the remote command to finish. Its Result text is
                        // reused for both the policy parse and the rule parse below.
                        var command = ((GaldalorConnection)NaConnection.Get(context)).SshClient.RunCommand(String.Format("volume quota policy rule show \"{0}\"", policyName));
                        // Turning ": " into "~" first joins each label to its value, so the split
                        // on spaces keeps them together. For example, "Vserver: vs1 Policy: p1"
                        // becomes the tokens "Vserver~vs1" and "Policy~p1". Empty output makes
                        // FirstOrDefault return null, and the Split then throws into the inner
                        // catch.
                        var policyInfoList = command.Result.Replace(": ", "~").Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault().Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        List<KeyValuePair<string, string>> disksFromSpecificContainer = new List<KeyValuePair<string, string>>();
                        if (this.TrackOutputs == YesNo.Yes.ToString())
                        {
                            TrackData("", "Policy info", context);
                            TrackData("", "------------------------------------", context);
                        }
                        foreach (string policyID in policyInfoList)
                        {
                            // Each token is guarded on its own. A token with no '~' splits into
                            // one element, so reading index 1 throws and the token is silently
                            // dropped while the others are kept.
                            try
                            {
                                var policyInfoData = policyID.Split('~');
                                var policyInfoKeyValuePair = new KeyValuePair<string, string>(policyInfoData[0], policyInfoData[1]);
                                disksFromSpecificContainer.Add(policyInfoKeyValuePair);
                                if (this.TrackOutputs == YesNo.Yes.ToString())
                                {
                                    TrackData("", policyInfoData[0] + " " + policyInfoData[1], context);
                                }
                            }

                            catch { }
                        }
                        // Set before rule parsing starts, so PolicyInfo keeps its value even if a
                        // later rule line throws.
                        PolicyInfo.Set(context, disksFromSpecificContainer);

                        if (this.TrackOutputs == YesNo.Yes.ToString())
                        {
                            TrackData("", "------------------------------------", context);
                        }


                        // The first five non-empty lines, including the one parsed above, are
                        // never read as rules. Lines are split on Environment.NewLine, so a reply
                        // with other line endings stays a single line.
                        var ruleText = command.Result.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Skip(5).ToList();
                        var rule = new List<KeyValuePair<string, string>>();
                        var rulesList = new List<List<KeyValuePair<string, string>>>();
                        int countLines = ruleText.Count;
                        int currentLine = 0;
                        foreach (var ruleInfo in ruleText)
                        {
                            var ruleInfoKVP = new List<KeyValuePair<string, string>>();
                            // Tokens map to keys by position. A row with fewer than nine tokens
                            // yields fewer pairs. A row with more than nine makes ruleKeys[index]
                            // throw, which ends all rule parsing in the inner catch and leaves
                            // Rule and RulesInfo unset.
                            var ruleData = ruleInfo.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                            string[] ruleKeys = { "type", "target", "qtree", "user_mapping", "disk_limit", "soft_disk_limit", "files_limit", "soft_files_limit", "threshold" };
                            int index = 0;
                            if (this.TrackOutputs == YesNo.Yes.ToString())
                            {
                                TrackData("", "Rule info", context);
                                TrackData("", "------------------------------------", context);
                            }
                            foreach (var ruleD in ruleData)
                            {
                                var ruleKeyValuePairComplete = new KeyValuePair<string, string>(ruleKeys[index], ruleD);
                                // The same pair goes into the cross-row flat list and into this
                                // row's own list.
                                rule.Add(ruleKeyValuePairComplete);
                                ruleInfoKVP.Add(ruleKeyValuePairComplete);
                                if (this.TrackOutputs == YesNo.Yes.ToString())
                                {
                                    TrackData("", ruleKeys[index] + ":" + ruleD, context);
                                }
                                index++;
                            }
                            rulesList.Add(ruleInfoKVP);
                            if (this.TrackOutputs == YesNo.Yes.ToString())
                            {
                                TrackData("", "------------------------------------", context);
                            }
                            if (currentLine == countLines-2) break;
                            currentLine++;
                        }

                        // Both rule outputs are written only once every selected line has parsed
                        // without an exception.
                        Rule.Set(context, rule);
                        RulesInfo.Set(context, rulesList);
                    }
                    catch (Exception es)
                    {
                        // The exception message is passed as the first argument and "failed" as
                        // the second. StopOnError is not checked here, so the activity completes
                        // normally.
                        TrackData(es.Message, "failed", context);
                    }

                }
                catch (Exception e)
                {
                    // InnerException.ToString() includes the inner type and stack trace, so the
                    // tracked message can be long.
                    string msg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", msg, context);

                    if (this.StopOnError == YesNo.Yes.ToString())
                    {
                        // The new exception carries only the built text. The original exception
                        // type is not passed on.
                        throw new Exception(msg);
                    }
                }
            }
        }
        #endregion
    }
}
