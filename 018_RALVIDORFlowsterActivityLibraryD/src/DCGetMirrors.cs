/*
 * Returns mirror data by running Get-DcsMirror in an in-process PowerShell session, optionally
 * filtered to one virtual disk. The script is the decrypted connection string, then the cmdlet,
 * then the disconnect string, all run by a single Invoke. Each returned object that carries an id
 * property contributes one caption and a list of "Name : value" lines. When no such object is
 * found, an error is raised and passes through the catch block, which tracks the message and
 * rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers.Cryptography;
using System.Management.Automation;
using System.Management.Automation.Language;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Mirrors")]
    [CustomDescription("Returns mirror data for mirrored virtual disks from the specified DataCore account")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [Designer(typeof(DCGetMirrorsDesigner))]
    public sealed class DCGetMirrors : RALVIDORActivityBase
    {
        public DCGetMirrors()
        {
        }
        #region Parameters
        /// <summary>
        /// Must be the connection object from the connect activity. It is cast to
        /// DataCoreConnection, and an object of any other type fails inside the try block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Optional. If it is left blank, the -VirtualDisk filter is omitted and Get-DcsMirror runs
        /// with no arguments.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Virtual Disk")]
        [Description("Enter the name or ID of the Virtual Disk")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> specifiedVDisk { get; set; }
        #endregion

        #region Read-Only Output
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of collections containing information about the mirrors")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        /// <summary>
        /// Holds one entry per matched object, in pipeline order. Entry i is tracked under the key
        /// Mirror[i].
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Captions")]
        [Description("Outputs the Caption for each mirror found")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Captions { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A blank or whitespace-only value yields an empty filter, so the command
                    // becomes " Get-DcsMirror ; ". Otherwise disk1 becomes -VirtualDisk 'disk1',
                    // with any single quotes inside doubled.
                    string virtualDisk = string.IsNullOrWhiteSpace(specifiedVDisk.Get(context)) ? string.Empty : string.Format("-VirtualDisk '{0}'", CodeGeneration.EscapeSingleQuotedStringContent(specifiedVDisk.Get(context)));

                    RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter.DataCoreConnection dtConn = (RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter.DataCoreConnection)session.Get(context);
                    // The decrypted connection text starts the script, and the cmdlet and
                    // disconnect text follow it, so connecting and disconnecting happen in the
                    // same run.
                    string scriptToRun = Decrypt.TripleDES(dtConn.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    scriptToRun += string.Format(" Get-DcsMirror {0}; ", virtualDisk);
                    scriptToRun += dtConn.getDisconnectString();

                    PowerShell ps = PowerShell.Create();
                    ps.AddScript(scriptToRun);
                    Collection<PSObject> psOutput = ps.Invoke();
                    // The runspace is closed and the instance disposed once Invoke has returned
                    // its objects.
                    ps.Runspace.Close();
                    ps.Dispose();

                    Collection<Collection<string>> results = new Collection<Collection<string>>();
                    Collection<string> captions = new Collection<string>();
                    foreach (PSObject p in psOutput)
                    {
                        // A fresh list is built for each object to hold its "Name : value" lines.
                        Collection<string> result = new Collection<string>();
                        // Only objects with an id property count as mirrors. The name match
                        // ignores case and surrounding spaces.
                        if (p.Properties.Any(x => x.Name.Trim().ToLower().Equals("id")))
                        {
                            // Takes the value of the property named exactly Caption. If there is
                            // no such property, FirstOrDefault gives null, and null is still
                            // added, so captions stays aligned with the matched objects.
                            string caption = p.Properties.Where(x => x.Name.Equals("Caption")).Select(x => x.Value.ToString()).FirstOrDefault();
                            captions.Add(caption);

                            foreach (PSPropertyInfo ppi in p.Properties)
                            {
                                // Any non-null value is kept and converted with ToString, whatever
                                // its type.
                                if (ppi.Value != null)
                                    result.Add(ppi.Name + " : " + ppi.Value.ToString());
                            }
                        }                        
                    }
                    // Finding no matched object counts as failure. The exception is caught below,
                    // so with StopOnError set to No the activity completes without setting either
                    // output.
                    if (captions.Count == 0)
                    {
                        throw new Exception("No mirrors were found");
                    }
                    Output.Set(context, (object)results);
                    Captions.Set(context, captions);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Captions are tracked first, each under Mirror[i], where i is its
                        // position.
                        for (int i = 0; i < captions.Count; i++)
                            TrackData("Mirror[" + i.ToString() + "]", captions[i], context);

                        for (int i = 0; i < results.Count; i++)
                        {
                            TrackData("Mirror[" + i.ToString() + "]", "-------------------------", context);
                            foreach (string s in results[i])
                            {
                                // Splitting on ':' recovers the property name, and Substring skips
                                // that name plus one character. For "Size : 10", the key is "Size
                                // " and the tracked value is " 10". A value that itself contains
                                // colons stays whole, because only the key length is used.
                                string key = s.Split(new char[] { ':' })[0];
                                TrackData(key, s.Substring(key.Length+1), context);
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    // The message is always tracked, with the inner exception text added when
                    // present. It is rethrown only when StopOnError is Yes.
                    string errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", errorMsg, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMsg);

                }
            }
        }
    }
}
