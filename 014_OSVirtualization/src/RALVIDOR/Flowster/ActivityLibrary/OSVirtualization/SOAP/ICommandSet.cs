namespace RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.citrix.com/pvs/mapi/commandset", ConfigurationName="SOAP.ICommandSet")]
    public interface ICommandSet
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteMapiReturnNext", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteMapiReturnNextResponse")]
        MapiReturn ExecuteMapiReturnNext(out System.Collections.Generic.KeyValuePair<string, MapiReturn>[] records, out string message, string nextGUID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteAdd", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteAddResponse")]
        MapiReturn ExecuteAdd(out string resultId, string command, System.Collections.Generic.KeyValuePair<string, string>[] record);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteDelete", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteDeleteResponse")]
        MapiReturn ExecuteDelete(string command, System.Collections.Generic.KeyValuePair<string, string>[] parameters);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteGet", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteGetResponse")]
        MapiReturn ExecuteGet(out System.Collections.Generic.KeyValuePair<string, string>[][] records, string command, System.Collections.Generic.KeyValuePair<string, string>[] parameters, string sortField, bool ascending, string[] fields);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteGetFirst", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteGetFirstResponse")]
        MapiReturn ExecuteGetFirst(out System.Collections.Generic.KeyValuePair<string, string>[][] records, out int totalCount, out string nextGUID, string command, System.Collections.Generic.KeyValuePair<string, string>[] parameters, string sortField, bool ascending, string[] fields);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteGetNext", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteGetNextResponse")]
        MapiReturn ExecuteGetNext(out System.Collections.Generic.KeyValuePair<string, string>[][] records, string nextGUID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteInfo", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteInfoResponse")]
        MapiReturn ExecuteInfo(out System.Collections.Generic.KeyValuePair<string, string>[][] records, string command, System.Collections.Generic.KeyValuePair<string, string>[] parameters, string[] fields);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteRun", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteRunResponse")]
        MapiReturn ExecuteRun(string command, System.Collections.Generic.KeyValuePair<string, string>[] parameters);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteRunWithReturn", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteRunWithReturnRespons" +
            "e")]
        MapiReturn ExecuteRunWithReturn(out string rv, string command, System.Collections.Generic.KeyValuePair<string, string>[] parameters);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteRunByteArrayInput", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteRunByteArrayInputRespo" +
            "nse")]
        MapiReturn ExecuteRunByteArrayInput(string command, System.Collections.Generic.KeyValuePair<string, string>[] parameters, byte[] dataIn);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteRunByteArrayInputFirst", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteRunByteArrayInputFirs" +
            "tResponse")]
        MapiReturn ExecuteRunByteArrayInputFirst(string command, System.Collections.Generic.KeyValuePair<string, string>[] parameters, byte[] dataIn, int totalLength, string nextGUID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteRunByteArrayInputNext", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteRunByteArrayInputNext" +
            "Response")]
        MapiReturn ExecuteRunByteArrayInputNext(string nextGUID, byte[] dataIn);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteRunByteArrayOutput", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteRunByteArrayOutputRespo" +
            "nse")]
        MapiReturn ExecuteRunByteArrayOutput(out byte[] dataOut, string command, System.Collections.Generic.KeyValuePair<string, string>[] parameters);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteRunByteArrayOutputFirst", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteRunByteArrayOutputFirs" +
            "tResponse")]
        MapiReturn ExecuteRunByteArrayOutputFirst(out byte[] dataOut, out int totalLength, out string nextGUID, string command, System.Collections.Generic.KeyValuePair<string, string>[] parameters);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteRunByteArrayOutputNext", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteRunByteArrayOutputNext" +
            "Response")]
        MapiReturn ExecuteRunByteArrayOutputNext(out byte[] dataOut, string nextGUID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteSet", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteSetResponse")]
        MapiReturn ExecuteSet(string command, System.Collections.Generic.KeyValuePair<string, string>[] parameters, System.Collections.Generic.KeyValuePair<string, string>[] fields);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteSetList", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteSetListResponse")]
        MapiReturn ExecuteSetList(string command, System.Collections.Generic.KeyValuePair<string, string>[] parameters, System.Collections.Generic.KeyValuePair<string, string>[][] records);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteMacroSet", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/ExecuteMacroSetResponse")]
        MapiReturn ExecuteMacroSet(TransactionCommand[] commands);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/KeepAlive", ReplyAction="http://www.citrix.com/pvs/mapi/commandset/ICommandSet/KeepAliveResponse")]
        int KeepAlive(int data);
    }
}
