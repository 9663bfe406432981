using System.Collections.Generic;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Interfaces
{
    public interface IVMService
    {
        /// <summary>
        /// Get VM items (via VMWareSDK) 
        /// </summary>
        /// <param name="url"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <param name="folderId"></param>
        /// <param name="fullPath"></param>
        /// <param name="recursive"></param>
        /// <param name="templates"></param>        
        /// <returns>List<VMItemDto></returns>
        List<VMItemDto> GetVMList(string url, string user, string password, string folderId, string fullPath, bool? recursive, bool? templates);

        /// <summary>
        /// Get VM items (via WMI query)
        /// </summary>
        /// <param name="url"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <param name="folderId"></param>
        /// <param name="fullPath"></param>
        /// <param name="recursive"></param>
        /// <param name="templates"></param>        
        /// <returns>List<VMItemDto></returns>
        List<VMItemDto> GetVMHVList(string url, string user, string password, string folderId, string fullPath, bool? recursive, bool? templates);

        /// <summary>
        /// Get VM items (via XenServer SDK)
        /// </summary>
        /// <param name="vmName"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <param name="port"></param>
        /// <param name="folderId"></param>
        /// <param name="fullPath"></param>
        /// <param name="recursive"></param>
        /// <param name="templates"></param>
        /// <returns>List<VMItemDto></returns>
        List<VMItemDto> GetVMXENList(string vmName, string user, string password, int port, string folderId, string fullPath, bool? recursive, bool? templates);


        /// <summary>
        /// List Datacenters (via VMWareSDK) 
        /// </summary>
        /// <param name="url"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>        
        /// <returns>List<string></returns>
        List<string> GetDatacenters(string url, string user, string password);

        /// <summary>
        /// Test VMWare connection
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>        
        /// <returns>bool</returns>
        bool TestVMConnection(string connectionString, string user, string password);

        /// <summary>
        /// Test VMHV connection
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <returns>bool</returns>
        bool TestVMHVConnection(string connectionString, string user, string password);

        /// <summary>
        /// Test VMXen connection
        /// </summary>
        /// <param name="hostName"></param>
        /// <param name="port"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <returns>bool</returns>
        bool TestVMXenConnection(string hostName, int port, string user, string password);
        /// <summary>
        /// Get VM attributes
        /// </summary>
        /// <param name="url"></param>
        /// <param name="sUser"></param>
        /// <param name="sPass"></param>
        /// <param name="sVMID"></param>
        /// <param name="lstVmAttributes"></param>
        /// <returns>Dictionary<string, string></returns>
        Dictionary<string, string> GetVMAttributes(string url, string sUser, string sPass, string sVMID, List<string> lstVmAttributes);

        /// <summary>
        /// Get vm tree items for web designer (activities version 2)
        /// </summary>
        /// <param name="url"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <param name="datacenter"></param>
        /// <param name="childrenPath"></param>
        /// <returns>List<JSTreeVM></returns>
        List<JSTreeVM> GetVMwareItemsTree(string url, string user, string password, string datacenter, string childrenPath);
    }
}
