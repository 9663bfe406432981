namespace LanviZa.SolrovioNamespace
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SolrovioHttpMocSoapClient : System.ServiceModel.ClientBase<SolrovioHttpMocSoap>, SolrovioHttpMocSoap
    {
        public SolrovioHttpMocSoapClient()
        {
        }

        public SolrovioHttpMocSoapClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public SolrovioHttpMocSoapClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public SolrovioHttpMocSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public SolrovioHttpMocSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public System.Xml.XmlNode CreateAsset(string xmlassetdata, string loginid)
        {
            return base.Channel.CreateAsset(xmlassetdata, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> CreateAssetAsync(string xmlassetdata, string loginid)
        {
            return base.Channel.CreateAssetAsync(xmlassetdata, loginid);
        }

        public System.Xml.XmlNode CreateClient(string hostname, string displayname, string domain, string ip, string mac, string hwprofileguid, string groupguid, string loginid)
        {
            return base.Channel.CreateClient(hostname, displayname, domain, ip, mac, hwprofileguid, groupguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> CreateClientAsync(string hostname, string displayname, string domain, string ip, string mac, string hwprofileguid, string groupguid, string loginid)
        {
            return base.Channel.CreateClientAsync(hostname, displayname, domain, ip, mac, hwprofileguid, groupguid, loginid);
        }

        public System.Xml.XmlNode CreateJobTarget(string jobguid, string machineguid, string loginid)
        {
            return base.Channel.CreateJobTarget(jobguid, machineguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> CreateJobTargetAsync(string jobguid, string machineguid, string loginid)
        {
            return base.Channel.CreateJobTargetAsync(jobguid, machineguid, loginid);
        }

        public System.Xml.XmlNode DeleteClientLog(string dnsname, string untildate, string loginid)
        {
            return base.Channel.DeleteClientLog(dnsname, untildate, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> DeleteClientLogAsync(string dnsname, string untildate, string loginid)
        {
            return base.Channel.DeleteClientLogAsync(dnsname, untildate, loginid);
        }

        public System.Xml.XmlNode DeleteGenericData(int dataid, string loginid, string[] p)
        {
            return base.Channel.DeleteGenericData(dataid, loginid, p);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> DeleteGenericDataAsync(int dataid, string loginid, string[] p)
        {
            return base.Channel.DeleteGenericDataAsync(dataid, loginid, p);
        }

        public System.Xml.XmlNode DeleteInventoryScanInfo(string machineguid, string scantime, string loginid)
        {
            return base.Channel.DeleteInventoryScanInfo(machineguid, scantime, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> DeleteInventoryScanInfoAsync(string machineguid, string scantime, string loginid)
        {
            return base.Channel.DeleteInventoryScanInfoAsync(machineguid, scantime, loginid);
        }

        public System.Xml.XmlNode DeleteJobTarget(string job, string machine, string loginid)
        {
            return base.Channel.DeleteJobTarget(job, machine, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> DeleteJobTargetAsync(string job, string machine, string loginid)
        {
            return base.Channel.DeleteJobTargetAsync(job, machine, loginid);
        }

        public System.Xml.XmlNode DeleteUserJobData(string jobguid, string machineguid, string loginid)
        {
            return base.Channel.DeleteUserJobData(jobguid, machineguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> DeleteUserJobDataAsync(string jobguid, string machineguid, string loginid)
        {
            return base.Channel.DeleteUserJobDataAsync(jobguid, machineguid, loginid);
        }

        public System.Xml.XmlNode GetADInfo(string guid, string type, string groupguid, string loginid)
        {
            return base.Channel.GetADInfo(guid, type, groupguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetADInfoAsync(string guid, string type, string groupguid, string loginid)
        {
            return base.Channel.GetADInfoAsync(guid, type, groupguid, loginid);
        }

        public System.Xml.XmlNode GetADSyncJob(string jobname, string loginid)
        {
            return base.Channel.GetADSyncJob(jobname, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetADSyncJobAsync(string jobname, string loginid)
        {
            return base.Channel.GetADSyncJobAsync(jobname, loginid);
        }

        public System.Xml.XmlNode GetApplicationInfoN(string appguid, string getautdata, string loginid)
        {
            return base.Channel.GetApplicationInfoN(appguid, getautdata, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetApplicationInfoNAsync(string appguid, string getautdata, string loginid)
        {
            return base.Channel.GetApplicationInfoNAsync(appguid, getautdata, loginid);
        }

        public System.Xml.XmlNode GetApplicationInfo(string appguid, uint options, uint alldetails, uint getaut, uint getautsummary, string loginid)
        {
            return base.Channel.GetApplicationInfo(appguid, options, alldetails, getaut, getautsummary, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetApplicationInfoAsync(string appguid, uint options, uint alldetails, uint getaut, uint getautsummary, string loginid)
        {
            return base.Channel.GetApplicationInfoAsync(appguid, options, alldetails, getaut, getautsummary, loginid);
        }

        public System.Xml.XmlNode GetManagedApplicationInfo(string appguid, uint options, uint alldetails, uint getaut, uint getautsummary, uint showinstallstate, string loginid)
        {
            return base.Channel.GetManagedApplicationInfo(appguid, options, alldetails, getaut, getautsummary, showinstallstate, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetManagedApplicationInfoAsync(string appguid, uint options, uint alldetails, uint getaut, uint getautsummary, uint showinstallstate, string loginid)
        {
            return base.Channel.GetManagedApplicationInfoAsync(appguid, options, alldetails, getaut, getautsummary, showinstallstate, loginid);
        }

        public System.Xml.XmlNode GetBaselineInfo(string groupguid, string dyngroupguid, string machineguid, string baselineguid, string loginid)
        {
            return base.Channel.GetBaselineInfo(groupguid, dyngroupguid, machineguid, baselineguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetBaselineInfoAsync(string groupguid, string dyngroupguid, string machineguid, string baselineguid, string loginid)
        {
            return base.Channel.GetBaselineInfoAsync(groupguid, dyngroupguid, machineguid, baselineguid, loginid);
        }

        public System.Xml.XmlNode GetBundleHistory(string bundleguid, string loginid)
        {
            return base.Channel.GetBundleHistory(bundleguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetBundleHistoryAsync(string bundleguid, string loginid)
        {
            return base.Channel.GetBundleHistoryAsync(bundleguid, loginid);
        }

        public System.Xml.XmlNode GetBundleInfo(string bundlename, string loginid)
        {
            return base.Channel.GetBundleInfo(bundlename, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetBundleInfoAsync(string bundlename, string loginid)
        {
            return base.Channel.GetBundleInfoAsync(bundlename, loginid);
        }

        public System.Xml.XmlNode GetClientLog(string dnsname, string sincedate, string todate, string errorsonly, string loginid)
        {
            return base.Channel.GetClientLog(dnsname, sincedate, todate, errorsonly, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetClientLogAsync(string dnsname, string sincedate, string todate, string errorsonly, string loginid)
        {
            return base.Channel.GetClientLogAsync(dnsname, sincedate, todate, errorsonly, loginid);
        }

        public System.Xml.XmlNode GetClientInfo(string dnsname, string groupguid, string dyngroupguid, string loginid)
        {
            return base.Channel.GetClientInfo(dnsname, groupguid, dyngroupguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetClientInfoAsync(string dnsname, string groupguid, string dyngroupguid, string loginid)
        {
            return base.Channel.GetClientInfoAsync(dnsname, groupguid, dyngroupguid, loginid);
        }

        public System.Xml.XmlNode FindClient(string dnsname, string reguser, string user, string groupguid, string dyngroupguid, string loginid)
        {
            return base.Channel.FindClient(dnsname, reguser, user, groupguid, dyngroupguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> FindClientAsync(string dnsname, string reguser, string user, string groupguid, string dyngroupguid, string loginid)
        {
            return base.Channel.FindClientAsync(dnsname, reguser, user, groupguid, dyngroupguid, loginid);
        }

        public System.Xml.XmlNode GetClientList(string groupguid, string dyngroupguid, string recursive, string orgunitinfo, string loginid)
        {
            return base.Channel.GetClientList(groupguid, dyngroupguid, recursive, orgunitinfo, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetClientListAsync(string groupguid, string dyngroupguid, string recursive, string orgunitinfo, string loginid)
        {
            return base.Channel.GetClientListAsync(groupguid, dyngroupguid, recursive, orgunitinfo, loginid);
        }

        public System.Xml.XmlNode GetDownloadJob(string jobname, string loginid)
        {
            return base.Channel.GetDownloadJob(jobname, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetDownloadJobAsync(string jobname, string loginid)
        {
            return base.Channel.GetDownloadJobAsync(jobname, loginid);
        }

        public System.Xml.XmlNode GetDynamicGroups(string guid, string groupguid, string loginid)
        {
            return base.Channel.GetDynamicGroups(guid, groupguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetDynamicGroupsAsync(string guid, string groupguid, string loginid)
        {
            return base.Channel.GetDynamicGroupsAsync(guid, groupguid, loginid);

        }

        public System.Xml.XmlNode GetGenericData(int dataid, string loginid, string[] p)
        {
            return base.Channel.GetGenericData(dataid, loginid, p);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetGenericDataAsync(int dataid, string loginid, string[] p)
        {
            return base.Channel.GetGenericDataAsync(dataid, loginid, p);
        }

        public System.Xml.XmlNode GetGenericDataShort(int dataid, string loginid, string[] p)
        {
            return base.Channel.GetGenericDataShort(dataid, loginid, p);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetGenericDataShortAsync(int dataid, string loginid, string[] p)
        {
            return base.Channel.GetGenericDataShortAsync(dataid, loginid, p);
        }

        public System.Xml.XmlNode GetGroupInfo(string groupname, string loginid)
        {
            return base.Channel.GetGroupInfo(groupname, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetGroupInfoAsync(string groupname, string loginid)
        {
            return base.Channel.GetGroupInfoAsync(groupname, loginid);
        }

        public System.Xml.XmlNode GetGroupStatistic(string groupguid, string loginid)
        {
            return base.Channel.GetGroupStatistic(groupguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetGroupStatisticAsync(string groupguid, string loginid)
        {
            return base.Channel.GetGroupStatisticAsync(groupguid, loginid);
        }

        public System.Xml.XmlNode GetHttpMocInfo()
        {
            return base.Channel.GetHttpMocInfo();
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetHttpMocInfoAsync()
        {
            return base.Channel.GetHttpMocInfoAsync();
        }

        public System.Xml.XmlNode GetInstalledSoftware(string machineguid, string loginid)
        {
            return base.Channel.GetInstalledSoftware(machineguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetInstalledSoftwareAsync(string machineguid, string loginid)
        {
            return base.Channel.GetInstalledSoftwareAsync(machineguid, loginid);
        }

        public System.Xml.XmlNode GetInventoryScanInfo(string machineguid, string scantime, string scantype, string loginid)
        {
            return base.Channel.GetInventoryScanInfo(machineguid, scantime, scantype, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetInventoryScanInfoAsync(string machineguid, string scantime, string scantype, string loginid)
        {
            return base.Channel.GetInventoryScanInfoAsync(machineguid, scantime, scantype, loginid);
        }

        public System.Xml.XmlNode GetJobGroupInfo(string groupguid, string statistics, string loginid)
        {
            return base.Channel.GetJobGroupInfo(groupguid, statistics, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetJobGroupInfoAsync(string groupguid, string statistics, string loginid)
        {
            return base.Channel.GetJobGroupInfoAsync(groupguid, statistics, loginid);
        }

        public System.Xml.XmlNode GetJobInfo(string jobname, string groupguid, string loginid)
        {
            return base.Channel.GetJobInfo(jobname, groupguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetJobInfoAsync(string jobname, string groupguid, string loginid)
        {
            return base.Channel.GetJobInfoAsync(jobname, groupguid, loginid);
        }

        public System.Xml.XmlNode GetJobTarget(string jobname, string machinename, string jobgroupguid, string loginid)
        {
            return base.Channel.GetJobTarget(jobname, machinename, jobgroupguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetJobTargetAsync(string jobname, string machinename, string jobgroupguid, string loginid)
        {
            return base.Channel.GetJobTargetAsync(jobname, machinename, jobgroupguid, loginid);
        }

        public System.Xml.XmlNode GetJobTargetStatistic(string jobguid, string machineguid, string groupguid, string loginid)
        {
            return base.Channel.GetJobTargetStatistic(jobguid, machineguid, groupguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetJobTargetStatisticAsync(string jobguid, string machineguid, string groupguid, string loginid)
        {
            return base.Channel.GetJobTargetStatisticAsync(jobguid, machineguid, groupguid, loginid);
        }

        public System.Xml.XmlNode GetJobTargetSteps(string jobguid, string machineguid, string loginid)
        {
            return base.Channel.GetJobTargetSteps(jobguid, machineguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetJobTargetStepsAsync(string jobguid, string machineguid, string loginid)
        {
            return base.Channel.GetJobTargetStepsAsync(jobguid, machineguid, loginid);
        }

        public System.Xml.XmlNode GetLog()
        {
            return base.Channel.GetLog();
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetLogAsync()
        {
            return base.Channel.GetLogAsync();
        }

        public System.Xml.XmlNode GetMachinePatchState(string machineguid, string withinstalled, string loginid)
        {
            return base.Channel.GetMachinePatchState(machineguid, withinstalled, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetMachinePatchStateAsync(string machineguid, string withinstalled, string loginid)
        {
            return base.Channel.GetMachinePatchStateAsync(machineguid, withinstalled, loginid);
        }

        public System.Xml.XmlNode GetOperatingSystemInfo(string osguid, string loginid)
        {
            return base.Channel.GetOperatingSystemInfo(osguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetOperatingSystemInfoAsync(string osguid, string loginid)
        {
            return base.Channel.GetOperatingSystemInfoAsync(osguid, loginid);
        }

        public System.Xml.XmlNode GetOrgUnits(string parent, string loginid)
        {
            return base.Channel.GetOrgUnits(parent, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetOrgUnitsAsync(string parent, string loginid)
        {
            return base.Channel.GetOrgUnitsAsync(parent, loginid);
        }

        public System.Xml.XmlNode GetPatchData(string fulldetails, string loginid)
        {
            return base.Channel.GetPatchData(fulldetails, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetPatchDataAsync(string fulldetails, string loginid)
        {
            return base.Channel.GetPatchDataAsync(fulldetails, loginid);
        }

        public System.Xml.XmlNode GetPatchScan(string machineguid, string loginid)
        {
            return base.Channel.GetPatchScan(machineguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetPatchScanAsync(string machineguid, string loginid)
        {
            return base.Channel.GetPatchScanAsync(machineguid, loginid);
        }

        public System.Xml.XmlNode GetSyncJob(string jobname, string loginid)
        {
            return base.Channel.GetSyncJob(jobname, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetSyncJobAsync(string jobname, string loginid)
        {
            return base.Channel.GetSyncJobAsync(jobname, loginid);
        }

        public System.Xml.XmlNode GetDip(string guid, string loginid)
        {
            return base.Channel.GetDip(guid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetDipAsync(string guid, string loginid)
        {
            return base.Channel.GetDipAsync(guid, loginid);
        }

        public System.Xml.XmlNode GetTestData(string datatext, int count)
        {
            return base.Channel.GetTestData(datatext, count);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetTestDataAsync(string datatext, int count)
        {
            return base.Channel.GetTestDataAsync(datatext, count);
        }

        public System.Xml.XmlNode GetUserJobAssignment(string adguid, string jobguid, string loginid)
        {
            return base.Channel.GetUserJobAssignment(adguid, jobguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetUserJobAssignmentAsync(string adguid, string jobguid, string loginid)
        {
            return base.Channel.GetUserJobAssignmentAsync(adguid, jobguid, loginid);
        }

        public System.Xml.XmlNode GetUserJobData(string jobguid, string machineguid, string groupguid, string adguid, string appguid, string filter, string loginid)
        {
            return base.Channel.GetUserJobData(jobguid, machineguid, groupguid, adguid, appguid, filter, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetUserJobDataAsync(string jobguid, string machineguid, string groupguid, string adguid, string appguid, string filter, string loginid)
        {
            return base.Channel.GetUserJobDataAsync(jobguid, machineguid, groupguid, adguid, appguid, filter, loginid);
        }

        public System.Xml.XmlNode GetUserProfile(string name, string loginid)
        {
            return base.Channel.GetUserProfile(name, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetUserProfileAsync(string name, string loginid)
        {
            return base.Channel.GetUserProfileAsync(name, loginid);
        }

        public System.Xml.XmlNode Login(string username, string password)
        {
            return base.Channel.Login(username, password);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> LoginAsync(string username, string password)
        {
            return base.Channel.LoginAsync(username, password);
        }

        public System.Xml.XmlNode SetAsset(string xmlassetdata, string loginid)
        {
            return base.Channel.SetAsset(xmlassetdata, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> SetAssetAsync(string xmlassetdata, string loginid)
        {
            return base.Channel.SetAssetAsync(xmlassetdata, loginid);
        }

        public System.Xml.XmlNode SetAssetEx(string assetguid, string ownerguid, string ownertype, string action, string loginid)
        {
            return base.Channel.SetAssetEx(assetguid, ownerguid, ownertype, action, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> SetAssetExAsync(string assetguid, string ownerguid, string ownertype, string action, string loginid)
        {
            return base.Channel.SetAssetExAsync(assetguid, ownerguid, ownertype, action, loginid);
        }

        public System.Xml.XmlNode SetClient(string machineguid, string hostname, string displayname, string domain, string ip, string mac, string hwprofileguid, string groupguid, string comment, string user, string special, string loginid)
        {
            return base.Channel.SetClient(machineguid, hostname, displayname, domain, ip, mac, hwprofileguid, groupguid, comment, user, special, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> SetClientAsync(string machineguid, string hostname, string displayname, string domain, string ip, string mac, string hwprofileguid, string groupguid, string comment, string user, string special, string loginid)
        {
            return base.Channel.SetClientAsync(machineguid, hostname, displayname, domain, ip, mac, hwprofileguid, groupguid, comment, user, special, loginid);
        }

        public System.Xml.XmlNode SetClientVariable(string dnsname, string category, string name, string val, string loginid)
        {
            return base.Channel.SetClientVariable(dnsname, category, name, val, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> SetClientVariableAsync(string dnsname, string category, string name, string val, string loginid)
        {
            return base.Channel.SetClientVariableAsync(dnsname, category, name, val, loginid);
        }

        public System.Xml.XmlNode SetData(string id, string guid, string loginid, string[] xp)
        {
            return base.Channel.SetData(id, guid, loginid, xp);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> SetDataAsync(string id, string guid, string loginid, string[] xp)
        {
            return base.Channel.SetDataAsync(id, guid, loginid, xp);
        }

        public System.Xml.XmlNode SetTimeout(int newtimeout, string loginid)
        {
            return base.Channel.SetTimeout(newtimeout, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> SetTimeoutAsync(int newtimeout, string loginid)
        {
            return base.Channel.SetTimeoutAsync(newtimeout, loginid);
        }

        public System.Xml.XmlNode StartJobTarget(string jobguid, string machineguid, string loginid)
        {
            return base.Channel.StartJobTarget(jobguid, machineguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> StartJobTargetAsync(string jobguid, string machineguid, string loginid)
        {
            return base.Channel.StartJobTargetAsync(jobguid, machineguid, loginid);
        }

        public System.Xml.XmlNode StopJobTarget(string jobguid, string machineguid, string terminate, string loginid)
        {
            return base.Channel.StopJobTarget(jobguid, machineguid, terminate, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> StopJobTargetAsync(string jobguid, string machineguid, string terminate, string loginid)
        {
            return base.Channel.StopJobTargetAsync(jobguid, machineguid, terminate, loginid);
        }

        public System.Xml.XmlNode ResumeJobTarget(string jobguid, string machineguid, string loginid)
        {
            return base.Channel.ResumeJobTarget(jobguid, machineguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> ResumeJobTargetAsync(string jobguid, string machineguid, string loginid)
        {
            return base.Channel.ResumeJobTargetAsync(jobguid, machineguid, loginid);
        }

        public System.Xml.XmlNode GetAsset(string name, string guidowner, string guidreference, string guidtype, string guidouhierarchical, string include, string loginid, string withEnergyInformation)
        {
            return base.Channel.GetAsset(name, guidowner, guidreference, guidtype, guidouhierarchical, include, loginid, withEnergyInformation);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetAssetAsync(string name, string guidowner, string guidreference, string guidtype, string guidouhierarchical, string include, string loginid, string withEnergyInformation)
        {
            return base.Channel.GetAssetAsync(name, guidowner, guidreference, guidtype, guidouhierarchical, include, loginid, withEnergyInformation);
        }

        public System.Xml.XmlNode GetAssetType(string name, string guidowner, string geticons, string getsummary, string loginid)
        {
            return base.Channel.GetAssetType(name, guidowner, geticons, getsummary, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetAssetTypeAsync(string name, string guidowner, string geticons, string getsummary, string loginid)
        {
            return base.Channel.GetAssetTypeAsync(name, guidowner, geticons, getsummary, loginid);
        }

        public System.Xml.XmlNode GetAUTStatistic(string appguid, string loginid)
        {
            return base.Channel.GetAUTStatistic(appguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetAUTStatisticAsync(string appguid, string loginid)
        {
            return base.Channel.GetAUTStatisticAsync(appguid, loginid);
        }

        public System.Xml.XmlNode GetAUTTrend(string appguid, string loginid)
        {
            return base.Channel.GetAUTTrend(appguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetAUTTrendAsync(string appguid, string loginid)
        {
            return base.Channel.GetAUTTrendAsync(appguid, loginid);
        }

        public System.Xml.XmlNode GetPatchVersionInstalledOnClient(string appguid, string filter, string loginid)
        {
            return base.Channel.GetPatchVersionInstalledOnClient(appguid, filter, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetPatchVersionInstalledOnClientAsync(string appguid, string filter, string loginid)
        {
            return base.Channel.GetPatchVersionInstalledOnClientAsync(appguid, filter, loginid);
        }

        public System.Xml.XmlNode GetInventoryScanRules(string ruleguid, string loginid)
        {
            return base.Channel.GetInventoryScanRules(ruleguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetInventoryScanRulesAsync(string ruleguid, string loginid)
        {
            return base.Channel.GetInventoryScanRulesAsync(ruleguid, loginid);
        }

        public System.Xml.XmlNode GetInventoryScanRuleClients(string ruleguid, string loginid)
        {
            return base.Channel.GetInventoryScanRuleClients(ruleguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetInventoryScanRuleClientsAsync(string ruleguid, string loginid)
        {
            return base.Channel.GetInventoryScanRuleClientsAsync(ruleguid, loginid);
        }

        public System.Xml.XmlNode GetInstalledSoftwareClients(string ruleguid, string loginid)
        {
            return base.Channel.GetInstalledSoftwareClients(ruleguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetInstalledSoftwareClientsAsync(string ruleguid, string loginid)
        {
            return base.Channel.GetInstalledSoftwareClientsAsync(ruleguid, loginid);
        }

        public System.Xml.XmlNode GetApplicationClients(string appguid, string loginid)
        {
            return base.Channel.GetApplicationClients(appguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetApplicationClientsAsync(string appguid, string loginid)
        {
            return base.Channel.GetApplicationClientsAsync(appguid, loginid);
        }

        public System.Xml.XmlNode GetSoftwareReferences(string softwareguid, string bundleguid, string osguid, string loginid)
        {
            return base.Channel.GetSoftwareReferences(softwareguid, bundleguid, osguid, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetSoftwareReferencesAsync(string softwareguid, string bundleguid, string osguid, string loginid)
        {
            return base.Channel.GetSoftwareReferencesAsync(softwareguid, bundleguid, osguid, loginid);
        }

        public System.Xml.XmlNode GetInstalledSoftwareGroup(string groupguid, string dyngroupguid, string showinstallstate, string loginid)
        {
            return base.Channel.GetInstalledSoftwareGroup(groupguid, dyngroupguid, showinstallstate, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetInstalledSoftwareGroupAsync(string groupguid, string dyngroupguid, string showinstallstate, string loginid)
        {
            return base.Channel.GetInstalledSoftwareGroupAsync(groupguid, dyngroupguid, showinstallstate, loginid);
        }

        public System.Xml.XmlNode GetSetting(string module, string param, string loginid)
        {
            return base.Channel.GetSetting(module, param, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> GetSettingAsync(string module, string param, string loginid)
        {
            return base.Channel.GetSettingAsync(module, param, loginid);
        }

        public System.Xml.XmlNode SetJobVariable(string job, string category, string name, string val, string loginid)
        {
            return base.Channel.SetJobVariable(job, category, name, val, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> SetJobVariableAsync(string job, string category, string name, string val, string loginid)
        {
            return base.Channel.SetJobVariableAsync(job, category, name, val, loginid);
        }

        public System.Xml.XmlNode SetGroupVariable(string group, string category, string name, string val, string loginid)
        {
            return base.Channel.SetGroupVariable(group, category, name, val, loginid);
        }

        public System.Threading.Tasks.Task<System.Xml.XmlNode> SetGroupVariableAsync(string group, string category, string name, string val, string loginid)
        {
            return base.Channel.SetGroupVariableAsync(group, category, name, val, loginid);
        }
    }
}
