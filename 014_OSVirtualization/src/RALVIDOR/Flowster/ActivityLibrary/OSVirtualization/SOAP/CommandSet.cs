// The rest of the WCF proxy of the Provisioning Services MAPI service (beside ICommandSet.cs):
// its data contracts and the client that sends ICommandSet's operations to the service's endpoint.
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP
{
    /// <summary>The result of a MAPI command: its code and message.</summary>
    [DataContract(Name = "MapiReturn", Namespace = "http://www.citrix.com/pvs/mapi/commandset")]
    public class MapiReturn : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public int returnCode { get; set; }

        [DataMember]
        public string message { get; set; }

        [DataMember]
        public string innerExceptionMessage { get; set; }

        [DataMember]
        public string innerExceptionSource { get; set; }

        [DataMember]
        public string innerExceptionData { get; set; }
    }

    /// <summary>One command of a macro set (ExecuteMacroSet): its name, command, parameters, fields and records.</summary>
    [DataContract(Name = "TransactionCommand", Namespace = "http://www.citrix.com/pvs/mapi/commandset")]
    public class TransactionCommand : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public string name_ { get; set; }

        [DataMember]
        public string command_ { get; set; }

        [DataMember]
        public KeyValuePair<string, string>[] parameters_ { get; set; }

        [DataMember]
        public KeyValuePair<string, string>[] fields_ { get; set; }

        [DataMember]
        public KeyValuePair<string, string>[][] records_ { get; set; }
    }

    /// <summary>The client of the MAPI service: each operation goes to the service over the channel.</summary>
    public class CommandSetClient : ClientBase<ICommandSet>, ICommandSet
    {
        public CommandSetClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public MapiReturn ExecuteMapiReturnNext(out KeyValuePair<string, MapiReturn>[] records, out string message, string nextGUID) { return Channel.ExecuteMapiReturnNext(out records, out message, nextGUID); }
        public MapiReturn ExecuteAdd(out string resultId, string command, KeyValuePair<string, string>[] record) { return Channel.ExecuteAdd(out resultId, command, record); }
        public MapiReturn ExecuteDelete(string command, KeyValuePair<string, string>[] parameters) { return Channel.ExecuteDelete(command, parameters); }
        public MapiReturn ExecuteGet(out KeyValuePair<string, string>[][] records, string command, KeyValuePair<string, string>[] parameters, string sortField, bool ascending, string[] fields) { return Channel.ExecuteGet(out records, command, parameters, sortField, ascending, fields); }
        public MapiReturn ExecuteGetFirst(out KeyValuePair<string, string>[][] records, out int totalCount, out string nextGUID, string command, KeyValuePair<string, string>[] parameters, string sortField, bool ascending, string[] fields) { return Channel.ExecuteGetFirst(out records, out totalCount, out nextGUID, command, parameters, sortField, ascending, fields); }
        public MapiReturn ExecuteGetNext(out KeyValuePair<string, string>[][] records, string nextGUID) { return Channel.ExecuteGetNext(out records, nextGUID); }
        public MapiReturn ExecuteInfo(out KeyValuePair<string, string>[][] records, string command, KeyValuePair<string, string>[] parameters, string[] fields) { return Channel.ExecuteInfo(out records, command, parameters, fields); }
        public MapiReturn ExecuteRun(string command, KeyValuePair<string, string>[] parameters) { return Channel.ExecuteRun(command, parameters); }
        public MapiReturn ExecuteRunWithReturn(out string rv, string command, KeyValuePair<string, string>[] parameters) { return Channel.ExecuteRunWithReturn(out rv, command, parameters); }
        public MapiReturn ExecuteRunByteArrayInput(string command, KeyValuePair<string, string>[] parameters, byte[] dataIn) { return Channel.ExecuteRunByteArrayInput(command, parameters, dataIn); }
        public MapiReturn ExecuteRunByteArrayInputFirst(string command, KeyValuePair<string, string>[] parameters, byte[] dataIn, int totalLength, string nextGUID) { return Channel.ExecuteRunByteArrayInputFirst(command, parameters, dataIn, totalLength, nextGUID); }
        public MapiReturn ExecuteRunByteArrayInputNext(string nextGUID, byte[] dataIn) { return Channel.ExecuteRunByteArrayInputNext(nextGUID, dataIn); }
        public MapiReturn ExecuteRunByteArrayOutput(out byte[] dataOut, string command, KeyValuePair<string, string>[] parameters) { return Channel.ExecuteRunByteArrayOutput(out dataOut, command, parameters); }
        public MapiReturn ExecuteRunByteArrayOutputFirst(out byte[] dataOut, out int totalLength, out string nextGUID, string command, KeyValuePair<string, string>[] parameters) { return Channel.ExecuteRunByteArrayOutputFirst(out dataOut, out totalLength, out nextGUID, command, parameters); }
        public MapiReturn ExecuteRunByteArrayOutputNext(out byte[] dataOut, string nextGUID) { return Channel.ExecuteRunByteArrayOutputNext(out dataOut, nextGUID); }
        public MapiReturn ExecuteSet(string command, KeyValuePair<string, string>[] parameters, KeyValuePair<string, string>[] fields) { return Channel.ExecuteSet(command, parameters, fields); }
        public MapiReturn ExecuteSetList(string command, KeyValuePair<string, string>[] parameters, KeyValuePair<string, string>[][] records) { return Channel.ExecuteSetList(command, parameters, records); }
        public MapiReturn ExecuteMacroSet(TransactionCommand[] commands) { return Channel.ExecuteMacroSet(commands); }
        public int KeepAlive(int data) { return Channel.KeepAlive(data); }
    }
}
