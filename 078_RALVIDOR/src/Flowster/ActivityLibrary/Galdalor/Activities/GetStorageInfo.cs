/*
 * Runs "storage show disk" through the connection's SSH client and turns each eight-column row
 * into pairs named Disk, UsableSize, Shelf, Bay, DiskType, ContainerType, ContainerName and Owner.
 * The pairs are published flat in Disks and one list per disk in DisksList. Tracking runs
 * afterwards from the flat list, so it still shows rows collected before any parse failure. Inner
 * failures are tracked as "failed". The outer handler rethrows only when StopOnError is Yes.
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
    [DisplayName("Get Storage Info List")]
    [CustomDescription("Returns a list of disk info")]
    [ActivityTreePath("Flowster Solutions/Storage/Galdalor")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetContactsDesigner))]
    public sealed class GetStorageInfo : RALVIDORActivityBase
    {
        #region Constructors
        public GetStorageInfo()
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
        /// Holds eight pairs per disk in a fixed order, so pairs 8n to 8n+7 describe disk n.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Disks")]
        [Description("Outputs a list of disk infos. In order to retrieve disk info use the following keys: Disk, UsableSize, Shelf, Bay, DiskType, ContainerType, ContainerName, Owner")]      
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> Disks { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Disks List")]
        [Description("Outputs a list of lists of disk infos. In order to retrieve disk info use the following keys: Disk, UsableSize, Shelf, Bay, DiskType, ContainerType, ContainerName, Owner")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<List<KeyValuePair<string, string>>>> DisksList { get; set; }

        #endregion

        #region Execute
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    // These lists are declared outside the inner try so the tracking block can
                    // read them after a failure. The Disks and DisksList outputs are assigned only
                    // if parsing finishes.
                    var disksOutList = new List<KeyValuePair<string, string>>();
                    var disksOutListComplete = new List<List<KeyValuePair<string, string>>>();
                    try
                    {
                        // The first three non-empty lines are dropped. The reply is split on
                        // Environment.NewLine, so other line endings leave it as a single line
                        // that fails the eight-token test.
                        var disks = ((GaldalorConnection)NaConnection.Get(context)).SshClient.RunCommand("storage show disk").Result.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Skip(3).ToList();
                        // The bound Count()-1 leaves the last line unread. For example, 6 lines
                        // give indexes 0 to 4. An empty reply gives a bound of -1, so nothing is
                        // parsed.
                        for (int i =0; i< disks.Count()-1; i++)
                        {
                            var disksSpecificList = new List<KeyValuePair<string, string>>();
                            // Despite its name, this array holds the row's non-empty tokens split
                            // on single spaces.
                            var emptyLines = disks[i].Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                            // Only rows with exactly eight tokens are used. A row with a blank
                            // column, or a value containing a space, has a different count and is
                            // dropped.
                            if(emptyLines.Count() == 8)
                            {
                          
                                // Each pair is built once and added to both lists, keeping the
                                // column order used by the flat list.
                                var Disk = new KeyValuePair<string, string>("Disk", emptyLines[0]);
                                var UsableSize = new KeyValuePair<string, string>("UsableSize", emptyLines[1]);
                                var Shelf = new KeyValuePair<string, string>("Shelf", emptyLines[2]);
                                var Bay = new KeyValuePair<string, string>("Bay", emptyLines[3]);
                                var DiskType = new KeyValuePair<string, string>("DiskType", emptyLines[4]);
                                var ContainerType = new KeyValuePair<string, string>("ContainerType", emptyLines[5]);
                                var ContainerName = new KeyValuePair<string, string>("ContainerName", emptyLines[6]);
                                var Owner = new KeyValuePair<string, string>("Owner", emptyLines[7]);
                                disksOutList.Add(Disk);
                                disksOutList.Add(UsableSize);
                                disksOutList.Add(Shelf);
                                disksOutList.Add(Bay);
                                disksOutList.Add(DiskType);
                                disksOutList.Add(ContainerType);
                                disksOutList.Add(ContainerName);
                                disksOutList.Add(Owner);
                                disksSpecificList.Add(Disk);
                                disksSpecificList.Add(UsableSize);
                                disksSpecificList.Add(Shelf);
                                disksSpecificList.Add(Bay);
                                disksSpecificList.Add(DiskType);
                                disksSpecificList.Add(ContainerType);
                                disksSpecificList.Add(ContainerName);
                                disksSpecificList.Add(Owner);
                                disksOutListComplete.Add(disksSpecificList);
                            }
                            
                        }
                        Disks.Set(context, disksOutList);
                        DisksList.Set(context, disksOutListComplete);
                    }
                    catch (Exception es)
                    {
                        // The message goes in the first argument and "failed" in the second.
                        // Execution then falls through to tracking, and StopOnError is not
                        // checked.
                        TrackData(es.Message, "failed", context);
                    }

                    if (this.TrackOutputs == YesNo.Yes.ToString())
                    {
                        // index counts from 0 to 7. At 7 a separator is written and index is reset
                        // to -1, then incremented back to 0. This gives one separator after each
                        // disk's eight pairs.
                        int index = 0;
                        foreach (var disk in disksOutList)
                        {
                            TrackData("", disk.Key + ":" + disk.Value, context);
                            if(index == 7)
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
                    // InnerException.ToString() adds the inner type and stack trace to the tracked
                    // and rethrown text.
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
