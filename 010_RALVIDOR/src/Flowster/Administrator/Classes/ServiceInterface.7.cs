/*
 * Wraps calls to the administration service and round-trips workflow XAML inside a separate
 * AppDomain. Each service wrapper opens its own AdministrationClient and passes the tenant id, and
 * usually the session token, from GlobalData.Instance. The client is disposed on exit, and any
 * exception is logged and turned into a sentinel value (null, -1, false or an empty string)
 * instead of being thrown. ReadEventLog flattens entries of the local Windows Application event
 * log into plain objects. Isolated<T> hosts a MarshalByRefObject in a fresh AppDomain and unloads
 * that domain on Dispose. Work is such a type: it decrypts, reloads, re-saves and re-encrypts
 * workflow XML, then returns the result in a serializable OriginalSource.
 */
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Administrator;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using RALVIDOR.Classes;
using RALVIDOR.Classes.Products;
using RALVIDOR.Flowster.Administrator.UserControls;

namespace RALVIDOR.Flowster.Administrator.Classes
{
  internal partial class ServiceInterface
  {
    // cacherequestpending stands in ServiceInterface.2.cs.
    public static String DefaultConnectionEndpoint = String.Empty; 
    public static bool IgnoreGuid = false;
    public static string EndpointConnected = string.Empty;
    public static bool bChangeDebugStatus = false;
    /// <summary>
    /// Runs once, when ServiceInterface is first used, so an exception here surfaces as a
    /// TypeInitializationException and leaves the whole class unusable.
    /// </summary>
    static private LoggingDetail log = new LoggingDetail { ComponentIP = LocalIPAddress(), ClientDiscoveryGuid = new RALVIDOR.Flowster.ActivityLibrary.Classes.ConfigManagerValueSetting()["PlatformGuid"].ToString() };

    /// <summary>
    /// These lists are static, so every caller reads and mutates the same shared instances.
    /// </summary>
    internal static List<GroupUserBase> groupsForChild = new List<GroupUserBase>();
    internal static List<GroupUserBase> groupsForUser = new List<GroupUserBase>();
    public static ReportingSortColumn DashboardSortColumn = ReportingSortColumn.NoSort;
    /// <summary>
    /// Each key maps to an ObservableCollection, so bound views receive change notifications when
    /// components are added or removed.
    /// </summary>
    public static Dictionary<string, ObservableCollection<ComponentBase>> discoveredComponentsStatuses = new Dictionary<string, ObservableCollection<ComponentBase>>();

    private static string GetLocalIPAddress()
    {
      var host = Dns.GetHostEntry(Dns.GetHostName());
      foreach (var ip in host.AddressList)
      {
        if (ip.AddressFamily == AddressFamily.InterNetwork)
        {
          return ip.ToString();
        }
      }
      throw new Exception("Local IP Address Not Found!");
    }



    /// <summary>
    /// Returns Application log entries generated strictly after dtStart, ordered by TimeWritten
    /// with the newest first. dtStart is nullable, and a null value makes every comparison false,
    /// so the result is an empty list. Any failure is logged and also yields an empty list.
    /// </summary>
    public static List<object> ReadEventLog(DateTime? dtStart)
    {
      string sSource = "";
      string sLog = "";
      try
      {
        EventLog mLog = new EventLog("Application");
        List<EventLogEntry> log;

        if (!string.IsNullOrWhiteSpace(sSource))
        {

          log = mLog.Entries.Cast<EventLogEntry>().Where(entry =>
                                                {
                                                  return entry.TimeGenerated > dtStart
                                                      && entry.Source.ToLower().Contains(sSource.ToLower());
                                                }).OrderByDescending(entry =>
                                                {
                                                  return entry.TimeWritten;
                                                }).ToList();
        }
        else
        {
          log = mLog.Entries.Cast<EventLogEntry>().Where(entry =>
                                                {
                                                  return entry.TimeGenerated > dtStart;
                                                }).OrderByDescending(entry =>
                                                {
                                                  return entry.TimeWritten;
                                                }).ToList();
        }
        if (!string.IsNullOrWhiteSpace(sLog))
        {
          switch (sLog)
          {
            case "Error":
              log = log.Where(x => x.EntryType == EventLogEntryType.Error).ToList();
              break;
            case "Info":
              log = log.Where(x => x.EntryType == EventLogEntryType.Information).ToList();
              break;
            case "Warning":
              log = log.Where(x => x.EntryType == EventLogEntryType.Warning).ToList();
              break;
            case "SuccessAudit":
              log = log.Where(x => x.EntryType == EventLogEntryType.SuccessAudit).ToList();
              break;
            case "FailureAudit":
              log = log.Where(x => x.EntryType == EventLogEntryType.FailureAudit).ToList();
              break;
          }
        }
        List<object> obj = new List<object>();
        foreach (EventLogEntry item in log)
        {
          // Each entry is copied into an anonymous object, so callers get plain values rather than
          // live EventLogEntry instances. Anonymous types can't be named outside this method,
          // which is why the result is a List<object>.
          var myObj = new
          {
            item.Category,
            item.CategoryNumber,
            item.Index,
            item.EventID,
            item.EntryType,
            item.Message,
            item.Source,
            item.ReplacementStrings,
            item.InstanceId,
            item.TimeGenerated,
            item.TimeWritten,
            item.UserName,
            item.Site,
            item.Container,
            item.MachineName
          };
          obj.Add(myObj);
        }
        return obj;
      }
      catch (Exception ex)
      {
        Logging.LogException(ex, "ServiceInterface.ReadEventLog()");
        return new List<object>();
      }
    }

    /// <summary>
    /// Sends the machine's first IPv4 address and the current Windows user domain. If no IPv4
    /// address exists, that exception is caught here and an empty string is returned, just as for a
    /// service failure.
    /// </summary>
    public static string GetUserInfoByIP(int type)
    {
      try
      {
        using (AdministrationClient boClient = openConnection())
        {
          string domainName = Environment.UserDomainName;
          string localIP = GetLocalIPAddress();
          return boClient.GetUserInfoByIP(localIP, domainName, type, GlobalData.Instance.tokenVal);
        }
      }
      catch (Exception ex)
      {
        Logging.LogException(ex, "ServiceInterface.GetUserInfoByIP(int type)");
        return "";
      }
    }

    /// <summary>
    /// Returns true only when the service reports success. A false reply and a thrown exception
    /// both give false, so callers cannot tell them apart.
    /// </summary>
    public static bool SetScheduleMode(int wfTimestamp, int mode)
    {
      try
      {
        using (AdministrationClient boClient = openConnection())
        {
          if (boClient.SetScheduleMode(wfTimestamp, mode, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal))
          {
            return true;
          }
        }
      }
      catch (Exception ex)
      {
        Logging.LogException(ex, "ServiceInterface.SetScheduleMode");
      }
      return false;
    }

    /// <summary>
    /// Returns null on failure, so callers must null-check before enumerating.
    /// </summary>
    public static List<ParameterLog> GetLogVirtualParameters(string wf_guid)
    {
      try
      {
        using (AdministrationClient boClient = openConnection())
        {
          return boClient.GetLogVirtualParameters(wf_guid, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
        }
      }
      catch (Exception ex)
      {
        Logging.LogException(ex, "ServiceInterface.GetLogVirtualParameters");
      }
      return null;
    }

    /// <summary>
    /// Returns -1 when the call throws.
    /// </summary>
    public static int GetScheduleMode(int wfTimestamp)
    {
      try
      {
        using (AdministrationClient boClient = openConnection())
        {
          return boClient.GetScheduleMode(wfTimestamp, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
        }
      }
      catch (Exception ex)
      {
        Logging.LogException(ex, "ServiceInterface.GetScheduleMode");
      }
      return -1;
    }

    internal static CVariable GetVariable(int iD_GV_Variable)
    {
      try
      {
        using (AdministrationClient boClient = openConnection())
        {
          return boClient.GetGlobalVariable(iD_GV_Variable, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
        }
      }
      catch (Exception ex)
      {
        Logging.LogException(ex, "ServiceInterface.GetVariable");
      }
      return null;
    }

    internal static bool AddWFHistoryLog(int idDipsName, int? idTimestamp, string identifier, string Operation)
    {
      try
      {
        using (AdministrationClient boClient = openConnection())
        {
          return boClient.AddWFHistoryLog(idDipsName, idTimestamp, DateTime.Now, GlobalData.Instance.loggedinDomain + "\\" +
                                                                                                GlobalData.Instance.loggedinUser, Operation, GlobalData.Instance.tenantId , GlobalData.Instance.tokenVal);
        }
      }
      catch (Exception ex)
      {
        Logging.LogException(ex, "ServiceInterface.AddWFHistoryLog");
      }
      return false;
    }

    internal static List<WfChangesHistoryLog_DTO> GetWfHistory(int idDisp)
    {
      try
      {
        using (AdministrationClient boClient = openConnection())
        {
          return boClient.GetWfHistory( idDisp, GlobalData.Instance.tenantId , GlobalData.Instance.tokenVal);
        }
      }
      catch (Exception ex)
      {
        Logging.LogException(ex, "ServiceInterface.GetWfHistory");
      }
      return null;
    }

    /// <summary>
    /// The JavaScript-variable calls here pass only the tenant id and send no token.
    /// </summary>
    internal static List<JavascriptVariable_DTO> GetJSVariablesForWorkflow(int timestampId)
    {
      try
      {
        using (AdministrationClient boClient = openConnection())
        {
          return boClient.GetJSVariablesForWorkflow(timestampId, GlobalData.Instance.tenantId );
        }
      }
      catch (Exception ex)
      {
        Logging.LogException(ex, "ServiceInterface.GetJSVariablesForWorkflow");
      }
      return null;
    }

    /// <summary>
    /// Returns -1 when the call throws; otherwise it returns whatever the service sends back.
    /// </summary>
    internal static int AddJsVariable(int timestampId, string name)
    {
      try
      {
        using (AdministrationClient boClient = openConnection())
        {
          return boClient.AddJsVariable(timestampId, name, GlobalData.Instance.tenantId );
        }
      }
      catch (Exception ex)
      {
        Logging.LogException(ex, "ServiceInterface.AddJsVariable");
      }
      return -1;
    }

    internal static bool DeleteJsVariable(int idJsVar)
    {
      try
      {
        using (AdministrationClient boClient = openConnection())
        {
          return boClient.DeleteJsVariable(idJsVar, GlobalData.Instance.tenantId );
        }
      }
      catch (Exception ex)
      {
        Logging.LogException(ex, "ServiceInterface.DeleteJsVariable");
      }
      return false;
    }
  }

  /// <summary>
  /// Each instance creates its own AppDomain and constructs T inside it. Because T derives from
  /// MarshalByRefObject, Value is a proxy, and calls made through it execute in the isolated
  /// domain.
  /// </summary>
  public sealed class Isolated<T> : IDisposable where T : MarshalByRefObject
  {
    private AppDomain _domain;
    private T _value;
    public Isolated()
    {
      // The new Guid gives every domain a distinct friendly name. Reusing the current
      // SetupInformation keeps the same base directory and configuration.
      _domain = AppDomain.CreateDomain(
        "Isolated:" + Guid.NewGuid(),
        null,
        AppDomain.CurrentDomain.SetupInformation);
      Type type = typeof(T);
      // Loads T's assembly by full name inside the new domain, so that assembly must be resolvable
      // from the shared base directory.
      _value = (T)_domain.CreateInstanceAndUnwrap(
        type.Assembly.FullName,
        type.FullName);
    }

    public T Value
    {
      get
      {
        return _value;
      }
    }

    /// <summary>
    /// Unloading discards everything loaded into the domain, and the null check makes a second
    /// Dispose a no-op. Calls through Value after Dispose fail because the proxy's domain no longer
    /// exists.
    /// </summary>
    public void Dispose()
    {
      if (_domain != null)
      {
        AppDomain.Unload(_domain);
        _domain = null;
      }
    }
  }

  public class Work : MarshalByRefObject
  {
    /// <summary>
    /// Expects origSource.Value to hold workflow XAML, which may be encrypted. Returns a new
    /// OriginalSource whose SentValue holds the rewritten XML and whose Value is left unset.
    /// </summary>
    public OriginalSource DoSomething(OriginalSource origSource)
    {
      ServiceInterface.LoadNecessaryAssemblies();
      XmlDocument doc = new XmlDocument();
      // Keeps whitespace, so the text is not reformatted before decryption and re-parsing.
      doc.PreserveWhitespace = true;

      doc.LoadXml(origSource.Value);

      // Decrypts in place only when an EncryptedData element exists; plain XAML passes straight
      // through.
      if (doc.GetElementsByTagName("EncryptedData")[0] != null)
      {
        if (doc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
        {
          Decrypt.RijndaelSymetricKeyDecrypt(doc,
                      ServiceInterface.GetString(GlobalData.Instance.msb));
        }
      }

      var el = System.Xml.Linq.XElement.Load(new XmlNodeReader(doc)).CreateReader();
      // Reading through the builder reader produces an ActivityBuilder definition rather than an
      // executable Activity. The as-cast yields null for anything else.
      ActivityBuilder ab = System.Xaml.XamlServices.Load(System.Activities.XamlIntegration.ActivityXamlServices.CreateBuilderReader(new System.Xaml.XamlXmlReader(el))) as ActivityBuilder;

      XmlWriterSettings settings = new XmlWriterSettings();

      settings.Indent = true;

      StringBuilder sb = new StringBuilder();

      // Writes the definition back through ViewStateCleaningWriter and a builder writer into an
      // indented string.
      System.Xaml.XamlServices.Save(new ViewStateCleaningWriter(System.Activities.XamlIntegration.ActivityXamlServices.CreateBuilderWriter(new System.Xaml.XamlXmlWriter(XmlWriter.Create(sb, settings), new System.Xaml.XamlSchemaContext()))), ab);

      XmlDocument doc3 = new XmlDocument();
      doc3.PreserveWhitespace = true;
      doc3.LoadXml(sb.ToString());

      // Re-encrypts with the key derived from msb whenever the output has an Activity element, so
      // both encrypted and plain input can leave encrypted.
      if (doc3.GetElementsByTagName("Activity")[0] != null)
      {
        if (doc3.GetElementsByTagName("Activity")[0].Name == "Activity")
        {
          Encrypt.RijndaelSymetricKeyEncrypt(doc3,
                       ServiceInterface.GetString(GlobalData.Instance.msb));
        }
      }

      string modifiedXml = doc3.InnerXml;

      OriginalSource y = new OriginalSource();
      y.SentValue = modifiedXml;
      return y;
    }
  }

  /// <summary>
  /// Serializable means instances are copied by value when passed to or returned from a Work object
  /// living in another AppDomain.
  /// </summary>
  [Serializable]
  public class OriginalSource
  {
    public string Value { get; set; }
    public string SentValue { get; set; }
  }

}
