using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.WebApps.Classes;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace InteractiveAgent.Models
{
	public class ServiceInterface
	{
		private static string DefaultConnectionEndpoint = string.Empty;

		private static string GetPlatformGuid()
		{
			return ConfigurationManager.AppSettings["PlatformGuid"].ToString();
		}

		public static byte[] SerializeBinary(object t)
		{
			byte[] array = null;
			MemoryStream memoryStream = new MemoryStream();
			new NetDataContractSerializer().WriteObject(memoryStream, t);
			array = memoryStream.ToArray();
			memoryStream.Close();
			return array;
		}

		public static List<KeyValuePair<string, object>> DeSerializeBinary(byte[] NameValueBinary)
		{
			List<KeyValuePair<string, object>> result = new List<KeyValuePair<string, object>>();
			NetDataContractSerializer netDataContractSerializer = new NetDataContractSerializer();
			MemoryStream serializationStream = new MemoryStream(NameValueBinary);
			List<KeyValuePair<string, object>> result2 = netDataContractSerializer.ReadObject(serializationStream) as List<KeyValuePair<string, object>>;
			serializationStream.Close();
			return result2;
		}

		public static bool checkUserIdentity(string fullUserName, string userPassword, string clientHash)
		{
			bool flag = false;
			try
			{
				string userName = fullUserName.Split(new[]
				{
					'\\'
				}).Last<string>();
				string userDomain = fullUserName.Split(new[]
				{
					'\\'
				}).First<string>();

				Int32 tenantId = Communication.CallAsync<Int32>("api/Tasks/GetClientIDForHash", MethodEnum.POST, body: clientHash ).Result;
				Tuple<int, bool> contextWithJwt = Communication.CallAsync<Tuple<int, bool>>("api/jwt/LogonTenant", MethodEnum.POST, body: new Tuple<String, int>(fullUserName, tenantId)).Result;
				if (!contextWithJwt.Item2)
					return false;

				Globals.tenantId = contextWithJwt.Item1;

				flag = contextWithJwt.Item2;
			}
			catch
			{
			}
			return flag;
		}

		private static string sha256encrypt(string phrase)
		{
			UTF8Encoding uTF8Encoding = new UTF8Encoding();
			SHA256Managed sHA256Managed = new SHA256Managed();
			return ServiceInterface.byteArrayToString(sHA256Managed.ComputeHash(uTF8Encoding.GetBytes(phrase)));
		}

		private static string byteArrayToString(byte[] inputArray)
		{
			StringBuilder stringBuilder = new StringBuilder("");
			for (int i = 0; i < inputArray.Length; i++)
			{
				byte value = inputArray[i];
				stringBuilder.Append(value.ToString("X2"));
			}
			return stringBuilder.ToString();
		}
		public static bool checkRights(string clientHash, string userDomain, string userName)
		{
			try
			{
				Int32 tenantId = Communication.CallAsync<Int32>("api/Tasks/GetClientIDForHash", MethodEnum.POST, body: clientHash).Result;
				if (tenantId == -1)
					return false;

				Tuple<int, bool> contextWithJwt = Communication.CallAsync<Tuple<int, bool>>("api/jwt/LogonTenant", MethodEnum.POST, body: new Tuple<String, int>(userDomain+"\\"+userName, tenantId)).Result;
				if (!contextWithJwt.Item2)
					return false;

				Globals.tenantId = contextWithJwt.Item1;
				return contextWithJwt.Item2;
			}
			catch
			{
				return false;
			}
		}
		public static ReportingDataDto getReportingData(string guid, bool approval, int ID_WF_Timestamp)
		{

			ReportingDataDto result = Communication.CallAsync<ReportingDataDto>("api/Reporting/GetReportingDataForHistory?wfGuid=" + guid + "&isApproval=" + approval.ToString() + "&idWfTimestamp=" + ID_WF_Timestamp.ToString(),
				MethodEnum.GET, tenantId: Globals.tenantId.ToString()).Result;
			if (result.TrackingData.Contains("Result "))
				result.TrackingData = Regex.Split(result.TrackingData, "Result ").LastOrDefault();
			else
				result.TrackingData = "No tracking data";
			return result;
		}
		public static Dictionary<String, Int32> GetLinuxRuntimeGroups(String samAccount, string domain)
		{
			Dictionary<string, Int32> linuxRuntimeGroups = new Dictionary<string, Int32>();
			Dictionary<string, Int32> list = Communication.CallAsync<Dictionary<string, Int32>>("api/Tasks/GetLinuxRuntimeGroups", MethodEnum.GET, tenantId: Globals.tenantId.ToString()).Result;
			List<RuntimeGroupDto> userGroups = GetRuntimeGroupsForUser(samAccount, domain);
			foreach (var item in list)
			{
				foreach (var group in userGroups)
				{
					if (item.Value == group.Id)
						linuxRuntimeGroups.Add(item.Key, item.Value);
				}
			}
			return linuxRuntimeGroups;
		}
		public static List<RuntimeGroupDto> GetRuntimeGroupsForUser(String samAccount, string domain)
		{
			List<RuntimeGroupDto> groups = new List<RuntimeGroupDto>();
			return Communication.CallAsync<List<RuntimeGroupDto>>("api/User/GetRuntimeGroupsForUser?userName=" + samAccount + "&userDomain=" + domain,
				MethodEnum.GET, tenantId: Globals.tenantId.ToString()).Result;

		}
		public static List<GroupUserBaseDto> GetGroupsForUser(String samAccount, string domain)
		{
			return Communication.CallAsync<List<GroupUserBaseDto>>("api/User/GetGroupsForUser?samAccount=" + samAccount + "&includeParents=" + true.ToString() + "&domain=" + domain,
				MethodEnum.GET, tenantId: Globals.tenantId.ToString()).Result;
		}
		public static string GetAPIEndoint()
		{
			return ConfigurationManager.AppSettings["FlowsterRestApi"];
		}
	}
}
