/*
 * Manages a workflow's parameters and the custom GUI markup that lays them out. Workflow sources
 * are parsed by the compatibility service into parameter lists, which are then stored as
 * WfParameter rows or compared against the region ids in the GUI markup. The two rebuild methods
 * add region divs for parameters the markup lacks, or strip regions for names the workflow no
 * longer has, and then renumber group ids through the shared _guiGroupIds map. Virtual parameters
 * are rows the user adds, edits or deletes directly rather than through source parsing, and every
 * change is saved through the shared FlowsterContext.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using System.Xml;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;

namespace RALVIDOR.Flowster.ParametersManagementService
{
  public partial class ParametersManagementService : IParametersManagementService
  {
    FlowsterContext _flowsterContext;
    IGlobalVariablesService _globalVariablesService;
    ILoggingService _loggingService;
    IParametersService _parametersCompatibilityService;
    IVMService _vmService;
    IUserManagementService _userManagementService;
    /// <summary>
    /// Keys are group ids as written in GUI markup ("group id=\"5\""), and values are the ids that
    /// replace them in the output of both rebuild methods; while the map is empty, markup keeps its
    /// original ids.
    /// </summary>
    public Dictionary<int, int> _guiGroupIds = new Dictionary<int, int>();

    public ParametersManagementService(FlowsterContext flowsterContext, IGlobalVariablesService globalVariablesService, IVMService vmService, IUserManagementService userManagementService, ILoggingService loggingService, IParametersService parametersCompatibilityService)
    {
      _flowsterContext = flowsterContext;
      _globalVariablesService = globalVariablesService;
      _loggingService = loggingService;
      _parametersCompatibilityService = parametersCompatibilityService;
      _vmService = vmService;
      _userManagementService = userManagementService;
    }

    /// <summary>
    /// Parsing is delegated to the compatibility service; failures are logged under this method's
    /// label and rethrown.
    /// </summary>
    public async Task<List<WorkflowParameterDto>> GetWorkflowParameters(string source)
    {
      try
      {
        return await _parametersCompatibilityService.GetWorkflowParameters(source);
      }
      catch (Exception ex)
      {
        await _loggingService.LogException("GetWorkflowParameters()", ex);
        throw ex;
      }
    }

    /// <summary>
    /// Inserts one WfParameter row per parameter parsed from the timestamp's source and saves after
    /// each row, so rows written before a failure stay in the database. On every path that returns,
    /// the result is false; failures reach the caller only through the rethrown exception.
    /// </summary>
    public async Task<bool> InsertParameters(WorkflowTimestampDto wfTimestamp, int? oldTimestampId = null)
    {
      try
      {
        int index = 0;
        foreach (var parameter in await GetWorkflowParameters(wfTimestamp.Source))
        {
          // A parameter keeps its GUI group across timestamps by group name. If the same-named
          // parameter of the old timestamp belonged to group "Network", the new row joins the new
          // timestamp's group named "Network". This only works if the new timestamp's groups
          // already exist when this runs; otherwise the parameter is left ungrouped.
          int? oldIdGuiParamGroup = null;
          var oldParam = _flowsterContext.WfParameter.FirstOrDefault(x => x.IdWfTimestamp == oldTimestampId && x.Name == parameter.Name);
          if (oldParam != null && _flowsterContext.WfParameterGroup.Any(x => x.Id == oldParam.IdWfParameterGroup))
          {
            var oldparamGrp = _flowsterContext.WfParameterGroup.First(x => x.Id == oldParam.IdWfParameterGroup);
            var newparamGrp = _flowsterContext.WfParameterGroup.FirstOrDefault(x => x.IdWfTimestamp == wfTimestamp.Id && x.Name == oldparamGrp.Name);
            if (newparamGrp != null)
            {
              oldIdGuiParamGroup = newparamGrp.Id;
            }
          }
          _flowsterContext.WfParameter.Add(new WfParameter()
          {
            DefaultValue = parameter.Value != null ? parameter.Value.ToString() : "",
            DependsOn = "",
            Description = string.Empty,
            DisplayName = parameter.Name,
            IdWfTimestamp = wfTimestamp.Id,
            IsOptional = false,
            IsPassword = false,
            Name = parameter.Name,
            OrderIndex = index + 1,
            Type = parameter.Type,
            IdCustomControlType = (int)parameter.ControlTypeID,
            DataSourceType = 0,
            IsVirtual = false,
            IdWfParameterGroup = oldIdGuiParamGroup
          });
          await _flowsterContext.SaveChangesAsync();
          index++;
        }
      }
      catch (Exception ex)
      {
        await _loggingService.LogException("ParametersManagement.InsertParamters()", ex);
        throw ex;
      }
      return false;
    }

    /// <summary>
    /// Cleaning is delegated to the compatibility service, with failures logged and rethrown.
    /// </summary>
    public async Task<string> GetCleanedSource(string source)
    {
      try
      {
        return await _parametersCompatibilityService.GetCleanedSource(source);
      }
      catch (Exception ex)
      {
        await _loggingService.LogException("ParametersManagement.GetCleanedSource()", ex);
        throw ex;
      }
    }

    /// <summary>
    /// Returns the parameter names referenced by the GUI markup. Any element with an id containing
    /// "region_" contributes the third underscore-separated piece, so "region_textbox_Port" yields
    /// "Port", and "region_textbox_my_param" yields only "my".
    /// </summary>
    internal List<string> GetCustomGUIParams(string customGUI)
    {
      try
      {
        // The markup is a fragment that may have several top-level elements, so it is wrapped in a
        // single root before parsing.
        customGUI = "<root>" + customGUI + "</root>";
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(customGUI);
        XmlNodeList myXmlNodeList = xmlDoc.FirstChild.SelectNodes(".//*[@id]");
        var paramsFromGui = new List<string>();
        foreach (var guiparam in myXmlNodeList)
        {
          XmlAttribute xmlAttrId;
          var xmlGuiParam = (XmlNode)guiparam;
          xmlAttrId = xmlGuiParam.Attributes.Cast<XmlAttribute>().FirstOrDefault<XmlAttribute>(a => a.Name == "id");
          if (xmlAttrId != null && xmlAttrId.Value.Contains("region_"))
          {
            // Ids with fewer than three underscore-separated pieces throw here and are skipped
            // silently.
            try
            {
              paramsFromGui.Add(xmlAttrId.Value.Split(new string[] { "_" }, StringSplitOptions.None)[2]);
            }
            catch
            {
            }
          }
        }
        return paramsFromGui;
      }
      catch (Exception ex)
      {
        _loggingService.LogException("ParametersManagement.GetCustomGUIParams()", ex);
        throw ex;
      }
    }

    /// <summary>
    /// Reconciles the saved GUI with the parameters parsed from the source, deciding only by
    /// comparing name counts. Equal counts return an empty string, even when the names differ.
    /// </summary>
    public async Task<string> RebuildCustomGUIAfterCheckIn(WorkflowTimestampDto wf_timestamp)
    {
      try
      {
        var tempGUI = wf_timestamp.CustomGUI;
        var paramsFromGui = GetCustomGUIParams(wf_timestamp.CustomGUI);
        var paramsNamesFromWorkflow = (await GetWorkflowParameters(wf_timestamp.Source)).Select(a => a.Name).ToList();

        //  the new parameters are in wf, but not in gui
        if (paramsNamesFromWorkflow.Count > paramsFromGui.Count)
        {
          var wfParamsDiffs = paramsNamesFromWorkflow.Intersect(paramsFromGui).ToList();
          paramsNamesFromWorkflow.RemoveAll(x => wfParamsDiffs.Contains(x));

          tempGUI = "<root>" + tempGUI + "</root>";
          XmlDocument xmlDoc = new XmlDocument();
          xmlDoc.LoadXml(tempGUI);
          // XPath @id=-1 compares numerically, so the first element whose id reads as -1 is the
          // default group that receives the new regions. If there is no such element, nothing is
          // added, but the group ids are still remapped.
          XmlNode groupFound = xmlDoc.FirstChild.SelectNodes(".//*[@id=-1]").Cast<XmlNode>().FirstOrDefault();
          if (groupFound != null)
          {
            foreach (var paramName in paramsNamesFromWorkflow)
            {
              // Each new parameter gets the same row, column, region nesting with a textbox region
              // id, so GetCustomGUIParams will read the name back out of it.
              XmlElement divRow = xmlDoc.CreateElement("div");
              divRow.SetAttribute("class", "row clearfix");
              XmlElement divCol = xmlDoc.CreateElement("div");
              divCol.SetAttribute("class", "col-md-12 column");
              XmlElement divRegion = xmlDoc.CreateElement("div");
              divRegion.SetAttribute("id", "region_textbox_" + paramName);
              divCol.AppendChild(divRegion);
              divRow.AppendChild(divCol);
              groupFound.AppendChild(divRow);
            }
          }
          // InnerXml of the wrapper returns the contents without the added root element.
          var xmlString = xmlDoc.FirstChild.InnerXml;
          foreach (var item in _guiGroupIds)
          {
            xmlString = xmlString.Replace("group id=\"" + item.Key.ToString() + "\"", "group id=\"" + item.Value.ToString() + "\"");
          }
          return xmlString;
        }
        //  the parameters are in GUI, but not in WF
        else if (paramsNamesFromWorkflow.Count < paramsFromGui.Count)
        {
          // After removing the shared names, paramsFromGui holds only the names that exist in the
          // GUI but not in the workflow.
          var wfParamsDiffs = paramsNamesFromWorkflow.Intersect(paramsFromGui).ToList();
          paramsFromGui.RemoveAll(x => wfParamsDiffs.Contains(x));

          tempGUI = "<root>" + tempGUI + "</root>";
          XmlDocument xmlDoc = new XmlDocument();
          xmlDoc.LoadXml(tempGUI);
          XmlNodeList myXmlNodeList = xmlDoc.FirstChild.SelectNodes(".//*[@id]");
          foreach (var guiparam in myXmlNodeList)
          {
            var xmlGuiParam = (XmlNode)guiparam;
            foreach (var param in paramsFromGui)
            {
              // An element matches when any of its attributes is a region id whose third piece
              // equals the stale name. It is removed by replacing its serialized OuterXml with
              // nothing in the wrapped text.
              if (xmlGuiParam.Attributes.Cast<XmlAttribute>().FirstOrDefault<XmlAttribute>(a => a.Value.Contains("region_") && a.Value.Split(new string[] { "_" }, StringSplitOptions.None).Count() > 2 && a.Value.Split(new string[] { "_" }, StringSplitOptions.None)[2] == param) != null)
              {
                tempGUI = tempGUI.Replace(xmlGuiParam.OuterXml, "");
              }
            }
          }
          foreach (var item in _guiGroupIds)
          {
            tempGUI = tempGUI.Replace("group id=\"" + item.Key.ToString() + "\"", "group id=\"" + item.Value.ToString() + "\"");
          }
          // The wrapper tags are stripped by text replacement, because this branch edits the
          // string rather than the XmlDocument.
          return tempGUI.Replace("<root>", "").Replace("</root>", "");
        }
        else
          return "";
      }
      catch (Exception ex)
      {
        await _loggingService.LogException("ParametersManagement.RebuildCustomGUIAfterCheckIn()", ex);
        throw ex;
      }
    }

    /// <summary>
    /// Works like RebuildCustomGUIAfterCheckIn, but on markup passed in by the caller. Equal counts
    /// still return the markup with its group ids remapped, instead of an empty string.
    /// </summary>
    public async Task<string> RebuildCustomGUIAfterProfile(WorkflowTimestampDto wfTimestamp, string customGUIP)
    {
      try
      {
        var customGUI = customGUIP;
        var paramsFromGui = GetCustomGUIParams(customGUI);
        var workflowParameters = await GetWorkflowParameters(wfTimestamp.Source);
        var wfParamsNames = workflowParameters.Select(a => a.Name).ToList();
        //  the new parameters are in wf, but not in gui
        if (wfParamsNames.Count > paramsFromGui.Count ||
             wfParamsNames.Intersect(paramsFromGui).Count() != paramsFromGui.Count)
        {
          var wfParamsDiffs = wfParamsNames.Intersect(paramsFromGui).ToList();
          wfParamsNames.RemoveAll(x => wfParamsDiffs.Contains(x));

          customGUI = "<root>" + customGUI + "</root>";

          XmlDocument xmlDoc = new XmlDocument();
          xmlDoc.LoadXml(customGUI);
          XmlNode groupFound = xmlDoc.FirstChild.SelectNodes(".//*[@id=-1]").Cast<XmlNode>().FirstOrDefault();
          // Only parameters stored for this timestamp with no group, or with group -1, are
          // eligible. Names already assigned to another group are not added to the default group.
          var wfParams = (await GetWorkflowParametersFromDb(wfTimestamp.Id, false, -1, false)).Where(a => !a.IdWfParameterGroup.HasValue || a.IdWfParameterGroup.GetValueOrDefault() == -1);
          if (groupFound != null)
          {
            foreach (var paramName in wfParamsNames.Intersect(wfParams.Select(a => a.Name).ToList()))
            {
              XmlElement divRow = xmlDoc.CreateElement("div");
              divRow.SetAttribute("class", "row clearfix");
              XmlElement divCol = xmlDoc.CreateElement("div");
              divCol.SetAttribute("class", "col-md-12 column");
              XmlElement divRegion = xmlDoc.CreateElement("div");
              divRegion.SetAttribute("id", "region_textbox_" + paramName);
              divCol.AppendChild(divRegion);
              divRow.AppendChild(divCol);
              groupFound.AppendChild(divRow);
            }
          }
          var xmlString = xmlDoc.FirstChild.InnerXml;
          foreach (var item in _guiGroupIds)
          {
            xmlString = xmlString.Replace("group id=\"" + item.Key.ToString() + "\"", "group id=\"" + item.Value.ToString() + "\"");
          }
          return xmlString;
        }
        //  the parameters are in GUI, but not in WF
        else if (wfParamsNames.Count < paramsFromGui.Count)
        {
          var wfParamsDiffs = wfParamsNames.Intersect(paramsFromGui).ToList();
          paramsFromGui.RemoveAll(x => wfParamsDiffs.Contains(x));

          customGUI = "<root>" + customGUI + "</root>";
          XmlDocument xmlDoc = new XmlDocument();
          xmlDoc.LoadXml(customGUI);
          XmlNodeList myXmlNodeList = xmlDoc.FirstChild.SelectNodes(".//*[@id]");

          foreach (var guiparam in myXmlNodeList)
          {
            var xmlGuiParam = (XmlNode)guiparam;
            foreach (var param in paramsFromGui)
            {
              if (xmlGuiParam.Attributes.Cast<XmlAttribute>().FirstOrDefault<XmlAttribute>(a => a.Value.Contains("region_") && a.Value.Split(new string[] { "_" }, StringSplitOptions.None).Count() > 2 && a.Value.Split(new string[] { "_" }, StringSplitOptions.None)[2] == param) != null)
              {
                customGUI = customGUI.Replace(xmlGuiParam.OuterXml, "");
              }
            }
          }
          foreach (var item in _guiGroupIds)
          {
            customGUI = customGUI.Replace("group id=\"" + item.Key.ToString() + "\"", "group id=\"" + item.Value.ToString() + "\"");
          }
          return customGUI.Replace("<root>", "").Replace("</root>", "");
        }
        else
        {
          // In this branch all GUI names appear in the workflow and the counts match, so only the
          // group ids change. The markup was never wrapped, so it is returned as is.
          foreach (var item in _guiGroupIds)
          {
            customGUI = customGUI.Replace("group id=\"" + item.Key.ToString() + "\"", "group id=\"" + item.Value.ToString() + "\"");
          }
          return customGUI;
        }
      }
      catch (Exception ex)
      {
        await _loggingService.LogException("ParametersManagement.RebuildCustomGUIAfterProfile()", ex);
        throw ex;
      }
    }

    /// <summary>
    /// Stores a user-defined parameter with IsVirtual set and returns its database id, which is
    /// filled in by SaveChangesAsync.
    /// </summary>
    public async Task<int> AddVirtualParameter(WorkflowParameterDto parameter)
    {
      try
      {
        // Short type names from the client are mapped to full .NET type names; any other type is
        // stored trimmed.
        var complexTypesDictionary = new Dictionary<string, string>();
        complexTypesDictionary.Add("Collection<Collection<string>>", "System.Collections.ObjectModel.Collection`1[[System.Collections.ObjectModel.Collection`1[[System.String, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]");
        complexTypesDictionary.Add("String[]", "System.String[]");
        complexTypesDictionary.Add("Int32[]", "System.Int32[]");
        var wfParameters = await _flowsterContext.WfParameter.Where(x => x.IdWfTimestamp == parameter.IdWfTimestamp && x.IdWfParameterGroup == parameter.IdWfParameterGroup).ToListAsync();
        // The new parameter goes last within its timestamp and group. Existing OrderIndex values
        // 1, 2 and 5 give 6, and an empty group gives 1.
        int orderIndex = wfParameters.Any() ? wfParameters.Max(wp => wp.OrderIndex) + 1 : 1;
        var newParameter = new WfParameter()
        {
          DefaultValue = parameter.Value != null ? parameter.Value.ToString() : "",
          DependsOn = "",
          Description = parameter.Description,
          DisplayName = parameter.DisplayName,
          IdWfTimestamp = parameter.IdWfTimestamp,
          IsOptional = false,
          IsPassword = false,
          Name = parameter.Name,
          OrderIndex = orderIndex,
          Type = complexTypesDictionary.ContainsKey(parameter.Type.Trim()) ? complexTypesDictionary[parameter.Type] : parameter.Type.Trim(),
          IdCustomControlType = (int)parameter.ControlTypeID,
          DataSourceType = 0,
          IsVirtual = true,
          IdWfParameterGroup = parameter.IdWfParameterGroup,
          OutputScript = parameter.OutputScript,
          OutputVariable = parameter.OutputVariable,
          InputScript = parameter.InputScript,
          InputVariable = parameter.InputVariable,
          WfParameterTranslations = parameter.WfParameterTranslations
        };
        // Translations attached here are inserted with the parameter in the same save.
        _flowsterContext.WfParameter.Add(newParameter);
        await _flowsterContext.SaveChangesAsync();
        return newParameter.Id;
      }
      catch (Exception ex)
      {
        await _loggingService.LogException("InsertVirtualParameter()", ex);
        throw ex;
      }
    }

    /// <summary>
    /// Adapts the view model to the DTO overload. No group or scripts are copied, so those fields
    /// take the DTO's defaults.
    /// </summary>
    public async Task<int> AddVirtualParameter(WorkflowVirtualParameterVM virtualParameter)
    {
      var param = new WorkflowParameterDto
      {
        Name = virtualParameter.Name,
        DisplayName = virtualParameter.DisplayName,
        Type = virtualParameter.Type,
        Description = virtualParameter.Description,
        IdWfTimestamp = virtualParameter.TimestampId,
        IsOptional = virtualParameter.IsOptional,
        IsPassword = virtualParameter.IsPassword,
        ControlTypeID = virtualParameter.ControlType,
        WfParameterTranslations = virtualParameter.WfParameterTranslations
      };
      return await AddVirtualParameter(param);
    }

    /// <summary>
    /// Deletes only the listed ids that are virtual, so ids of parsed parameters are ignored. An
    /// empty list, or ids that match nothing, remove nothing and still return true.
    /// </summary>
    public async Task<bool> DeleteVirtualParameters(List<int> parameterIds)
    {
      try
      {
        // The query runs when RemoveRange enumerates it, not here.
        var parameter = _flowsterContext.WfParameter.Where(p => parameterIds.Contains(p.Id) && p.IsVirtual == true);
        if (parameter != null)
        {
          _flowsterContext.WfParameter.RemoveRange(parameter);
          await _flowsterContext.SaveChangesAsync();
        }
        return true;
      }
      catch (Exception ex)
      {
        await _loggingService.LogException("DeleteVirtualParameter()", ex);
        throw ex;
      }
    }

    /// <summary>
    /// Updates only the name, display name, description and, when supplied, the translations. Type,
    /// group and order stay unchanged.
    /// </summary>
    public async Task<bool> EditVirtualParameter(WorkflowVirtualParameterVM virtualParameter)
    {
      try
      {
        // If no virtual parameter has this id, parameter is null and the first assignment throws;
        // that exception is logged and rethrown like any other.
        var parameter = await _flowsterContext.WfParameter.FirstOrDefaultAsync(p => p.Id == virtualParameter.Id && p.IsVirtual == true);
        var param = parameter;
        param.Name = virtualParameter.Name;
        param.DisplayName = virtualParameter.DisplayName;
        param.Description = virtualParameter.Description;
        // A null or empty translation list keeps the existing translations. A non-empty one
        // replaces them all: the old rows are deleted and the new ones inserted in the same save.
        if (virtualParameter.WfParameterTranslations != null && virtualParameter.WfParameterTranslations.Count() > 0)
        {
          var translations = await _flowsterContext.WfParameterTranslations.Where(o => o.WfParameterId == param.Id).ToListAsync();
          _flowsterContext.RemoveRange(translations);
          param.WfParameterTranslations = virtualParameter.WfParameterTranslations;
        }
        await _flowsterContext.SaveChangesAsync();
        return true;
      }
      catch (Exception ex)
      {
        await _loggingService.LogException("EditVirtualParameter()", ex);
        throw ex;
      }
    }
  }
}
