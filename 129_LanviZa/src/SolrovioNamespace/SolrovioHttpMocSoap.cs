namespace LanviZa.SolrovioNamespace {
    using System.Threading.Tasks;
    using System.Xml;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.solrovio.de", ConfigurationName="SolrovioNamespace.SolrovioHttpMocSoap")]
    public interface SolrovioHttpMocSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/CreateAsset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode CreateAsset(string xmlassetdata, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/CreateAsset", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> CreateAssetAsync(string xmlassetdata, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/CreateClient", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode CreateClient(string hostname, string displayname, string domain, string ip, string mac, string hwprofileguid, string groupguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/CreateClient", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> CreateClientAsync(string hostname, string displayname, string domain, string ip, string mac, string hwprofileguid, string groupguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/CreateJobTarget", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode CreateJobTarget(string jobguid, string machineguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/CreateJobTarget", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> CreateJobTargetAsync(string jobguid, string machineguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/DeleteClientLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode DeleteClientLog(string dnsname, string untildate, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/DeleteClientLog", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> DeleteClientLogAsync(string dnsname, string untildate, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/DeleteGenericData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode DeleteGenericData(int dataid, string loginid, string[] p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/DeleteGenericData", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> DeleteGenericDataAsync(int dataid, string loginid, string[] p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/DeleteInventoryScanInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode DeleteInventoryScanInfo(string machineguid, string scantime, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/DeleteInventoryScanInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> DeleteInventoryScanInfoAsync(string machineguid, string scantime, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/DeleteJobTarget", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode DeleteJobTarget(string job, string machine, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/DeleteJobTarget", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> DeleteJobTargetAsync(string job, string machine, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/DeleteUserJobData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode DeleteUserJobData(string jobguid, string machineguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/DeleteUserJobData", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> DeleteUserJobDataAsync(string jobguid, string machineguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetADInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetADInfo(string guid, string type, string groupguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetADInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetADInfoAsync(string guid, string type, string groupguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetADSyncJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetADSyncJob(string jobname, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetADSyncJob", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetADSyncJobAsync(string jobname, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetApplicationInfoN", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetApplicationInfoN(string appguid, string getautdata, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetApplicationInfoN", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetApplicationInfoNAsync(string appguid, string getautdata, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetApplicationInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetApplicationInfo(string appguid, uint options, uint alldetails, uint getaut, uint getautsummary, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetApplicationInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetApplicationInfoAsync(string appguid, uint options, uint alldetails, uint getaut, uint getautsummary, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetManagedApplicationInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetManagedApplicationInfo(string appguid, uint options, uint alldetails, uint getaut, uint getautsummary, uint showinstallstate, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetManagedApplicationInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetManagedApplicationInfoAsync(string appguid, uint options, uint alldetails, uint getaut, uint getautsummary, uint showinstallstate, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetBaselineInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetBaselineInfo(string groupguid, string dyngroupguid, string machineguid, string baselineguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetBaselineInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetBaselineInfoAsync(string groupguid, string dyngroupguid, string machineguid, string baselineguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetBundleHistory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetBundleHistory(string bundleguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetBundleHistory", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetBundleHistoryAsync(string bundleguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetBundleInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetBundleInfo(string bundlename, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetBundleInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetBundleInfoAsync(string bundlename, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetClientLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetClientLog(string dnsname, string sincedate, string todate, string errorsonly, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetClientLog", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetClientLogAsync(string dnsname, string sincedate, string todate, string errorsonly, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetClientInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetClientInfo(string dnsname, string groupguid, string dyngroupguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetClientInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetClientInfoAsync(string dnsname, string groupguid, string dyngroupguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/FindClient", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode FindClient(string dnsname, string reguser, string user, string groupguid, string dyngroupguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/FindClient", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> FindClientAsync(string dnsname, string reguser, string user, string groupguid, string dyngroupguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetClientList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetClientList(string groupguid, string dyngroupguid, string recursive, string orgunitinfo, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetClientList", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetClientListAsync(string groupguid, string dyngroupguid, string recursive, string orgunitinfo, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetDownloadJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetDownloadJob(string jobname, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetDownloadJob", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetDownloadJobAsync(string jobname, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetDynamicGroups", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetDynamicGroups(string guid, string groupguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetDynamicGroups", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetDynamicGroupsAsync(string guid, string groupguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetGenericData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetGenericData(int dataid, string loginid, string[] p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetGenericData", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetGenericDataAsync(int dataid, string loginid, string[] p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetGenericDataShort", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetGenericDataShort(int dataid, string loginid, string[] p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetGenericDataShort", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetGenericDataShortAsync(int dataid, string loginid, string[] p);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetGroupInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetGroupInfo(string groupname, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetGroupInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetGroupInfoAsync(string groupname, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetGroupStatistic", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetGroupStatistic(string groupguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetGroupStatistic", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetGroupStatisticAsync(string groupguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetHttpMocInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetHttpMocInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetHttpMocInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetHttpMocInfoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetInstalledSoftware", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetInstalledSoftware(string machineguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetInstalledSoftware", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetInstalledSoftwareAsync(string machineguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetInventoryScanInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetInventoryScanInfo(string machineguid, string scantime, string scantype, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetInventoryScanInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetInventoryScanInfoAsync(string machineguid, string scantime, string scantype, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetJobGroupInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetJobGroupInfo(string groupguid, string statistics, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetJobGroupInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetJobGroupInfoAsync(string groupguid, string statistics, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetJobInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetJobInfo(string jobname, string groupguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetJobInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetJobInfoAsync(string jobname, string groupguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetJobTarget", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetJobTarget(string jobname, string machinename, string jobgroupguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetJobTarget", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetJobTargetAsync(string jobname, string machinename, string jobgroupguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetJobTargetStatistic", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetJobTargetStatistic(string jobguid, string machineguid, string groupguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetJobTargetStatistic", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetJobTargetStatisticAsync(string jobguid, string machineguid, string groupguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetJobTargetSteps", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetJobTargetSteps(string jobguid, string machineguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetJobTargetSteps", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetJobTargetStepsAsync(string jobguid, string machineguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetLog();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetLog", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetLogAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetMachinePatchState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetMachinePatchState(string machineguid, string withinstalled, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetMachinePatchState", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetMachinePatchStateAsync(string machineguid, string withinstalled, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetOperatingSystemInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetOperatingSystemInfo(string osguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetOperatingSystemInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetOperatingSystemInfoAsync(string osguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetOrgUnits", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetOrgUnits(string parent, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetOrgUnits", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetOrgUnitsAsync(string parent, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetPatchData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetPatchData(string fulldetails, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetPatchData", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetPatchDataAsync(string fulldetails, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetPatchScan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetPatchScan(string machineguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetPatchScan", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetPatchScanAsync(string machineguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetSyncJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetSyncJob(string jobname, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetSyncJob", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetSyncJobAsync(string jobname, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetDip", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetDip(string guid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetDip", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetDipAsync(string guid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetTestData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetTestData(string datatext, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetTestData", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetTestDataAsync(string datatext, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetUserJobAssignment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetUserJobAssignment(string adguid, string jobguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetUserJobAssignment", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetUserJobAssignmentAsync(string adguid, string jobguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetUserJobData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetUserJobData(string jobguid, string machineguid, string groupguid, string adguid, string appguid, string filter, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetUserJobData", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetUserJobDataAsync(string jobguid, string machineguid, string groupguid, string adguid, string appguid, string filter, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetUserProfile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetUserProfile(string name, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetUserProfile", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetUserProfileAsync(string name, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/Login", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode Login(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/Login", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> LoginAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/SetAsset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SetAsset(string xmlassetdata, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/SetAsset", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> SetAssetAsync(string xmlassetdata, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/SetAssetEx", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SetAssetEx(string assetguid, string ownerguid, string ownertype, string action, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/SetAssetEx", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> SetAssetExAsync(string assetguid, string ownerguid, string ownertype, string action, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/SetClient", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SetClient(string machineguid, string hostname, string displayname, string domain, string ip, string mac, string hwprofileguid, string groupguid, string comment, string user, string special, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/SetClient", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> SetClientAsync(string machineguid, string hostname, string displayname, string domain, string ip, string mac, string hwprofileguid, string groupguid, string comment, string user, string special, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/SetClientVariable", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SetClientVariable(string dnsname, string category, string name, string val, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/SetClientVariable", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> SetClientVariableAsync(string dnsname, string category, string name, string val, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/SetData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SetData(string id, string guid, string loginid, string[] xp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/SetData", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> SetDataAsync(string id, string guid, string loginid, string[] xp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/SetTimeout", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SetTimeout(int newtimeout, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/SetTimeout", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> SetTimeoutAsync(int newtimeout, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/StartJobTarget", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode StartJobTarget(string jobguid, string machineguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/StartJobTarget", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> StartJobTargetAsync(string jobguid, string machineguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/StopJobTarget", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode StopJobTarget(string jobguid, string machineguid, string terminate, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/StopJobTarget", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> StopJobTargetAsync(string jobguid, string machineguid, string terminate, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/ResumeJobTarget", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode ResumeJobTarget(string jobguid, string machineguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/ResumeJobTarget", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> ResumeJobTargetAsync(string jobguid, string machineguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetAsset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetAsset(string name, string guidowner, string guidreference, string guidtype, string guidouhierarchical, string include, string loginid, string withEnergyInformation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetAsset", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetAssetAsync(string name, string guidowner, string guidreference, string guidtype, string guidouhierarchical, string include, string loginid, string withEnergyInformation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetAssetType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetAssetType(string name, string guidowner, string geticons, string getsummary, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetAssetType", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetAssetTypeAsync(string name, string guidowner, string geticons, string getsummary, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetAUTStatistic", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetAUTStatistic(string appguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetAUTStatistic", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetAUTStatisticAsync(string appguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetAUTTrend", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetAUTTrend(string appguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetAUTTrend", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetAUTTrendAsync(string appguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetPatchVersionInstalledOnClient", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetPatchVersionInstalledOnClient(string appguid, string filter, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetPatchVersionInstalledOnClient", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetPatchVersionInstalledOnClientAsync(string appguid, string filter, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetInventoryScanRules", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetInventoryScanRules(string ruleguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetInventoryScanRules", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetInventoryScanRulesAsync(string ruleguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetInventoryScanRuleClients", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetInventoryScanRuleClients(string ruleguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetInventoryScanRuleClients", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetInventoryScanRuleClientsAsync(string ruleguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetInstalledSoftwareClients", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetInstalledSoftwareClients(string ruleguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetInstalledSoftwareClients", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetInstalledSoftwareClientsAsync(string ruleguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetApplicationClients", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetApplicationClients(string appguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetApplicationClients", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetApplicationClientsAsync(string appguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetSoftwareReferences", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetSoftwareReferences(string softwareguid, string bundleguid, string osguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetSoftwareReferences", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetSoftwareReferencesAsync(string softwareguid, string bundleguid, string osguid, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetInstalledSoftwareGroup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetInstalledSoftwareGroup(string groupguid, string dyngroupguid, string showinstallstate, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetInstalledSoftwareGroup", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetInstalledSoftwareGroupAsync(string groupguid, string dyngroupguid, string showinstallstate, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetSetting", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetSetting(string module, string param, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/GetSetting", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> GetSettingAsync(string module, string param, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/SetJobVariable", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SetJobVariable(string job, string category, string name, string val, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/SetJobVariable", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> SetJobVariableAsync(string job, string category, string name, string val, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/SetGroupVariable", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SetGroupVariable(string group, string category, string name, string val, string loginid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.solrovio.de/SetGroupVariable", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Xml.XmlNode> SetGroupVariableAsync(string group, string category, string name, string val, string loginid);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface SolrovioHttpMocSoapChannel : SolrovioHttpMocSoap, System.ServiceModel.IClientChannel {
    }
}
