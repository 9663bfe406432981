/*
 * Removes the DNS records for a given name from Infoblox: PTR records, A records or both,
 * depending on RecordType. Each selected type goes through the same steps against its own WAPI
 * object. The steps are a GET on the record collection, a DELETE filtered by name, and then
 * reading the name field from the first element of the reply so it can be tracked. PTR is handled
 * before A on the same connection. Output becomes true only after every selected branch has
 * finished without an exception.
 */
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json.Linq;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Infoblox.Activities
{
    [DisplayName("Remove Record")]
    [CustomDescription("Remove Record from Infoblox based on the given DNS Name")]
    [ActivityTreePath("Flowster Solutions/Network/Infoblox")]
    [Designer(typeof(DeleteIPReservationDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class RemoveRecordDNS : RALVIDORActivityBase
    {
        public RemoveRecordDNS() 
        {

            // RecordType is a plain string set at design time rather than an InArgument, and it
            // defaults to the text of Both so that both branches run.
            RecordType = InfoBloxRecordTypeEditor.InfoBloxRecordTypeEnum.Both.ToString();
        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Infoblox Connection. The Output from Connect To Infoblox activity should be used as Input for this parameter")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        [RequiredArgument]
        [Browsable(true)]
        [Description("Enter the type of the record: A, PTR, Both. PTR -> this will be the value (the reverse DNS) for your host / computer within your domain e.g. 27/1.168.192.in-addr.arpa, A -> maps a domain name to the IP address (IPv4) of the computer hosting the domain e.g. api.dnsimple.com")]
        [Category("Parameters")]
        [DisplayName("Record Type")]
        [Editor(typeof(InfoBloxRecordTypeEditor), typeof(PropertyValueEditor))]
        public string RecordType { get; set; }

        [Description("Enter the DNS Name e.g. ns1.customer.com")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("DNS Name")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DNSName { get; set; }
        
        [Category("Read-Only Output")]
        [DisplayName("Execution Status")]
        [Description("Outputs True if the operation succeeded, otherwise False")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Holds only names removed by the PTR branch; the A branch keeps its own list.
                    List<string> RemovedRecords = new List<string>();

                    PersistableInfobloxConnection connection = (PersistableInfobloxConnection)Session.Get(context);


                    #region PTR REMOVAL
                    if (RecordType == InfoBloxRecordTypeEditor.InfoBloxRecordTypeEnum.PTR.ToString()  || RecordType == InfoBloxRecordTypeEditor.InfoBloxRecordTypeEnum.Both.ToString())
                    {
                        string str = Classes.Infoblox.Invoke(connection, "record:ptr?_return_as_object=1", "GET");
                        string resID = ((string)(JToken.Parse(str).First.First.First.First.First)).Split('/')[1].Split(':')[0];

                        // The name filter is part of the DELETE path, and the reply text is then
                        // parsed as a JSON array.
                        str = Classes.Infoblox.Invoke(connection, "record:ptr?name=" + DNSName.Get(context), "DELETE");

                        // Only element 0 of the reply is examined, and a JObject holds each key
                        // once, so at most one name is added per branch.
                        foreach (var field in JToken.Parse(str)[0].Value<JObject>())
                        {
                            try
                            {
                                if (field.Key == "name")
                                {
                                    string output = field.Value.ToString();

                                    RemovedRecords.Add(output);
                                }
                            }
                            catch
                            {
                            }
                        }

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Tracked per branch under its own label, so with Both the PTR results
                            // appear before the A results.
                            this.TrackData("Output PTR", "The following record(s) were removed for host " + DNSName.Get(context), context);
                            foreach (string s in RemovedRecords)
                            {
                                this.TrackData("Record", s, context);
                            }
                        }
                    }
                    #endregion

                    #region A REMOVAL
                    if (RecordType == InfoBloxRecordTypeEditor.InfoBloxRecordTypeEnum.A.ToString() || RecordType == InfoBloxRecordTypeEditor.InfoBloxRecordTypeEnum.Both.ToString())
                    {

                        string str2 = Classes.Infoblox.Invoke(connection, "record:a?_return_as_object=1", "GET");
                        string resID2 = ((string)(JToken.Parse(str2).First.First.First.First.First)).Split('/')[1].Split(':')[0];

                        // Runs after the PTR branch, so a failure here leaves the PTR records
                        // already deleted while Output ends up false.
                        str2 = Classes.Infoblox.Invoke(connection, "record:a?name=" + DNSName.Get(context), "DELETE");

                        List<string> RemovedARecords = new List<string>();

                        foreach (var field in JToken.Parse(str2)[0].Value<JObject>())
                        {
                            try
                            {
                                if (field.Key == "name")
                                {
                                    string output = field.Value.ToString();

                                    RemovedARecords.Add(output);
                                }
                            }
                            catch
                            {
                            }
                        }

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Output A", "The following record(s) were removed for host " + DNSName.Get(context), context);
                        foreach (string s in RemovedARecords)
                        {
                            this.TrackData("Record", s, context);
                        }
                    }
                    }

                    // Reached only when no selected branch threw, and also when RecordType selects
                    // no branch.
                    Output.Set(context, true);

                    #endregion
                }
                catch (Exception ex)
                {
                    // Any failure sets Output false before tracking, including a Session of the
                    // wrong type or a reply that cannot be indexed as an array.
                    Output.Set(context, false);

                    string trackMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        trackMessage += "\n" + "Additional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", trackMessage, context);

                    // Without StopOnError the workflow continues, and only the false Output and
                    // the tracked message show the failure.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(trackMessage);
                    }
                }
            }
        }
    }
}
