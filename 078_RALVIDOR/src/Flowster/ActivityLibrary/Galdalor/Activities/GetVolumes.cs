/*
 * Runs "volume show" over the SSH client of the connection passed in and turns its text table into
 * key/value pairs. Each data row that splits into exactly eight fields becomes eight pairs keyed
 * Vserver, Volume, Aggregate, State, Type, Size, Available and Used. The pairs are published
 * twice: as one flat list in row order, and as one inner list per volume. Errors while running or
 * parsing the command are tracked and swallowed. Errors after that go through the shared error
 * path, which rethrows only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Designers;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.down_16x16.png")]
    [DisplayName("Get Volumes List")]
    [CustomDescription("Returns a list of volumes")]
    [ActivityTreePath("Flowster Solutions/Storage/Galdalor")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(GetContactsDesigner))]
    public sealed class GetVolumes : RALVIDORActivityBase
    {
        public GetVolumes() : base() { }

        /// <summary>
        /// Must hold a GaldalorConnection at run time. Execute casts it to reach its SshClient, and
        /// any other type makes the cast throw, which the inner catch logs as "failed".
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("GaldaLor Host connection.The Output from Connect to GaldaLor activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> NaConnection { get; set; }

        /// <summary>
        /// Flat list in which every eight consecutive pairs, in fixed key order, describe one
        /// volume, so consumers read it in strides of eight.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Volumes")]
        [Description("Outputs the storage volumes. In order to retrieve Volumes use the following keys: Vserver, Volume, Aggregate, State, Type, Size, Available, Used")]        
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string,string>>> Volumes { get; set; }

        /// <summary>
        /// Same pair values as Volumes, grouped into one inner list of eight per parsed row.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Volumes List")]
        [Description("Outputs a list of lists of storage volumes. In order to retrieve Volumes use the following keys: Vserver, Volume, Aggregate, State, Type, Size, Available, Used")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<List<KeyValuePair<string,string>>>> VolumesList { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            // Unless Enabled equals the string form of YesNo.Yes, nothing runs and neither output
            // is assigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Declared outside the inner try so the tracking block can still walk any
                    // pairs collected before a parse failure.
                    List<KeyValuePair<string, string>> volumes = new List<KeyValuePair<string, string>>();
                    List<List<KeyValuePair<string, string>>> volumesList = new List<List<KeyValuePair<string, string>>>();

                    try
                    {
                        // Splits the raw output on Environment.NewLine and drops empty lines. It
                        // then skips the first two remaining lines, which are treated as the table
                        // header.
                        List<string> volumeInfo = ((GaldalorConnection)NaConnection.Get(context)).SshClient.RunCommand("volume show").Result.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Skip(2).ToList();

                        // The bound stops one short, so the last remaining line is never parsed.
                        // With four lines left after the header, only indexes 0 to 2 are read.
                        for (int i = 0; i < volumeInfo.Count() - 1; i++)
                        {
                            List<KeyValuePair<string, string>> volume = new List<KeyValuePair<string, string>>();
                            // Removing empty entries collapses the column padding. A row such as
                            // "vs1 vol1 aggr1 online RW 10GB 9GB 10%" gives eight fields; any
                            // other count skips the row silently.
                            string[] s = volumeInfo[i].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                            if (s.Count() == 8)
                            {
                                KeyValuePair<string, string> vServer = new KeyValuePair<string, string>("Vserver", s[0]);
                                KeyValuePair<string, string> vol = new KeyValuePair<string, string>("Volume", s[1]);
                                KeyValuePair<string, string> aggregate = new KeyValuePair<string, string>("Aggregate", s[2]);
                                KeyValuePair<string, string> state = new KeyValuePair<string, string>("State", s[3]);
                                KeyValuePair<string, string> type = new KeyValuePair<string, string>("Type", s[4]);
                                KeyValuePair<string, string> size = new KeyValuePair<string, string>("Size", s[5]);
                                KeyValuePair<string, string> available = new KeyValuePair<string, string>("Available", s[6]);
                                KeyValuePair<string, string> used = new KeyValuePair<string, string>("Used", s[7]);

                                volumes.Add(vServer);
                                volumes.Add(vol);
                                volumes.Add(aggregate);
                                volumes.Add(state);
                                volumes.Add(type);
                                volumes.Add(size);
                                volumes.Add(available);
                                volumes.Add(used);

                                volume.Add(vServer);
                                volume.Add(vol);
                                volume.Add(aggregate);
                                volume.Add(state);
                                volume.Add(type);
                                volume.Add(size);
                                volume.Add(available);
                                volume.Add(used);

                                volumesList.Add(volume);
                            }
                        }
                        // Both outputs are set only once the whole loop finishes, so an exception
                        // leaves them unassigned.
                        Volumes.Set(context, volumes);
                        VolumesList.Set(context, volumesList);
                    }
                    catch (Exception e)
                    {
                        // Does not rethrow, so StopOnError never applies to failures raised while
                        // running or parsing the command.
                        TrackData(e.Message, "failed", context);
                    }

                    // Writes each flat pair as Key:Value, with a dashed separator after every
                    // eighth pair to mark the end of a volume.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        int i = 0;
                        foreach(KeyValuePair<string, string> keyValuePair in volumes)
                        {
                            TrackData("", keyValuePair.Key + ":" + keyValuePair.Value, context);
                            // i runs 0 to 7 within a group. At 7 the separator is written and i is
                            // set to -1, so the increment below returns it to 0.
                            if(i == 7)
                            {
                                TrackData("", "---------------------------------------", context);
                                i = -1;
                            }
                            i++;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Reached by exceptions from the tracking calls, either in the inner catch or
                    // in the loop above. It joins the message with the inner exception's full text
                    // when there is one.
                    string errortext = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errortext = errortext + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", errortext, context);
                    // With StopOnError Yes the combined text is thrown as a new Exception.
                    // Otherwise execution continues with the outputs as they were left.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errortext);
                    }
                }
            }
        }
    }
}
