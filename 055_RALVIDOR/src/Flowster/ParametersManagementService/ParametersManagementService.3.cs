/*
 * Turns an XML string written by DataContractSerializer for a List<WorkflowParameterDto> back into
 * such a list, then rebuilds every parameter field by field instead of returning the deserialized
 * objects. Each parameter's DataSource entries are matched by runtime type against seven
 * data-source classes and recreated as new objects of the database DTO types, while nested
 * CustomControlType and DataSourceType values are cut down to a few fields. Entries of any other
 * type are dropped. Config and CustomValue entries are rebuilt the same way. Any failure during
 * reading or rebuilding is logged through _loggingService and rethrown, so callers get either the
 * whole list or an exception.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.CodeAnalysis.FlowAnalysis;
using RALVIDOR.Flowster.LoggingService;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using System.Threading.Tasks;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System.IO;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using System.Text;
using RALVIDOR.Flowster.UserManagementService.Interfaces;


namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {
        /// <summary>
        /// Async only because the error path awaits the logging call. The success path does its
        /// work synchronously and returns the fully rebuilt list.
        /// </summary>
        public async Task<List<WorkflowParameterDto>> DeserializeProfiles(string serializedXML)
        {
            // The stream lives only inside this using block and is disposed when the method
            // returns or throws.
            using (Stream stream = new MemoryStream())
            {
                // UTF-8 turns the XML text into bytes for the serializer. A null serializedXML
                // makes GetBytes throw ArgumentNullException here, before the try block, so that
                // case is not logged by the catch below.
                byte[] data = System.Text.Encoding.UTF8.GetBytes(serializedXML);

                stream.Write(data, 0, data.Length);
                // Write leaves the position at the end of the data, so rewinding to 0 is required.
                // Without it ReadObject would start at the end, find no XML and throw.
                stream.Position = 0;

                // Created before the try so the return at the end can hand it back. It stays empty
                // when the XML holds an empty list.
                List<WorkflowParameterDto> retList = new List<WorkflowParameterDto>();

                List<Type> knownTypes = new List<Type>() {
                    typeof(WorkflowParameterDto),
                    typeof(RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterConfig),
                    typeof(RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameter),
                    typeof(RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterSqlDataSource),
                    typeof(RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterWmiDataSource),
                    typeof(RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterAdDataSource),
                    typeof(RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterPowershell),
                    typeof(RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterVmpickerDataSource),
                    typeof(RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterVmwareHostPickerDataSource),
                    typeof(RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterValue),
                    typeof(RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterSsh),
                    typeof(DataSourceTypeEnum),
                    typeof(CustomControlTypeEnum)
                };

                // The serializer is built for the root type List<WorkflowParameterDto> alone, so
                // the XML root must match that list contract for ReadObject to succeed.
                DataContractSerializer ser = new DataContractSerializer(typeof(List<WorkflowParameterDto>));

                // Everything from reading the XML to rebuilding the last parameter runs inside
                // this block. An exception at any step skips the rest of the list.
                try
                {
                    // ReadObject parses the whole stream at once, and the cast assumes the root
                    // object is the list type the serializer was created for.
                    List<WorkflowParameterDto> workflowParameters = (List<WorkflowParameterDto>)ser.ReadObject(stream);

                    // Parameters are processed in document order, and retList keeps that order,
                    // one output entry per input entry.
                    foreach (WorkflowParameterDto wfParam in workflowParameters)
                    {
                        // The new DTO takes its values from the deserialized one by direct
                        // assignment. Nested lists are rebuilt below, but properties such as
                        // ParameterGroup, DependsOn or ParameterTestValues are assigned as they
                        // are.
                        WorkflowParameterDto newWfParam = new WorkflowParameterDto();
                        
                        newWfParam.Adfilter = wfParam.Adfilter;
                        newWfParam.Adusprop = wfParam.Adusprop;
                        newWfParam.ControlTypeID = wfParam.ControlTypeID;
                        newWfParam.DataSourceType = wfParam.DataSourceType;
                        newWfParam.DefaultValue = wfParam.DefaultValue;
                        newWfParam.DependsOn = wfParam.DependsOn;
                        newWfParam.Description = wfParam.Description;
                        newWfParam.DisplayName = wfParam.DisplayName;
                        newWfParam.Id = wfParam.Id;
                        newWfParam.IdWfParameterGroup = wfParam.IdWfParameterGroup;
                        newWfParam.IdWfTimestamp = wfParam.IdWfTimestamp;
                        newWfParam.IsOptional = wfParam.IsOptional;
                        newWfParam.IsPassword = wfParam.IsPassword;
                        newWfParam.IsVirtual = wfParam.IsVirtual;
                        newWfParam.Ldap = wfParam.Ldap;
                        newWfParam.MaxDateValue = wfParam.MaxDateValue;
                        newWfParam.MinDateValue = wfParam.MinDateValue;
                        newWfParam.Name = wfParam.Name;
                        newWfParam.OrderIndex = wfParam.OrderIndex;
                        newWfParam.ParameterGroup = wfParam.ParameterGroup;
                        newWfParam.ParameterTestValues = wfParam.ParameterTestValues;
                        newWfParam.Today = wfParam.Today;
                        newWfParam.Type = wfParam.Type;
                        newWfParam.Value = wfParam.Value;
                        // Config is replaced with an empty list here and refilled from
                        // wfParam.Config after the data sources, so nothing from the deserialized
                        // Config list object is reused directly.
                        newWfParam.Config = new List<WfParameterConfigDto>();

                        // The source list is read before DataSource is replaced, because the next
                        // line points the new DTO at a fresh list. A null DataSource on the input
                        // makes the foreach below throw inside the try, which is then logged and
                        // rethrown.
                        List<object> _dataSource = wfParam.DataSource;
                        newWfParam.DataSource = new List<object>();

                        // Each entry passes through a chain of independent type checks. An entry
                        // that matches none of the seven checked types is skipped. For example, a
                        // list holding one SQL source and one unrecognised object yields a
                        // DataSource with one entry.
                        foreach (object dataSource in _dataSource)
                        {
                            // The Active Directory source keeps its object type, filter, ids,
                            // default flag and LDAP fields. Its nested objects are handled
                            // separately just below.
                            if (dataSource is WfParameterAdDataSource)
                            {
                                RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterAdDataSource wPADS = new DAL.DtoLibrary.Database.WfParameterAdDataSource();

                                wPADS.AdobjectType = ((WfParameterAdDataSource)dataSource).AdobjectType;
                                wPADS.Filter = ((WfParameterAdDataSource)dataSource).Filter;
                                wPADS.Id = ((WfParameterAdDataSource)dataSource).Id;
                                wPADS.IdControlType = ((WfParameterAdDataSource)dataSource).IdControlType;
                                wPADS.IdWfParameter = ((WfParameterAdDataSource)dataSource).IdWfParameter;
                                wPADS.IsDefault = ((WfParameterAdDataSource)dataSource).IsDefault;
                                wPADS.Ldap = ((WfParameterAdDataSource)dataSource).Ldap;
                                wPADS.LdapDisplayName = ((WfParameterAdDataSource)dataSource).LdapDisplayName;

                                // A non-null CustomControlType is rebuilt with only Id and Name.
                                // When it is null, the new source's CustomControlType is left
                                // unset instead of getting an empty object.
                                var customControlType = ((WfParameterAdDataSource)dataSource).CustomControlType;
                                if (customControlType != null)
                                {
                                    RALVIDOR.Flowster.DAL.DtoLibrary.Database.CustomControlType cct = new CustomControlType();

                                    cct.Id = customControlType.Id;
                                    cct.Name = customControlType.Name;

                                    wPADS.CustomControlType = cct;
                                }

                                // For Active Directory sources, only Description is carried into
                                // the new DataSourceType. Its Id stays at the default of the new
                                // object.
                                var dataSourceType = ((WfParameterAdDataSource)dataSource).DataSourceType;
                                if (dataSourceType != null)
                                {
                                    RALVIDOR.Flowster.DAL.DtoLibrary.Database.DataSourceType dst = new DataSourceType();

                                    dst.Description = dataSourceType.Description;

                                    wPADS.DataSourceType = dst;
                                }

                                newWfParam.DataSource.Add(wPADS);
                            }

                            // The SQL branch copies command, connection string and ids, plus the
                            // nested CustomControlType, inside the null-guarded block.
                            if (dataSource is WfParameterSqlDataSource)
                            {
                                WfParameterSqlDataSource wpSqlDataSrc = new WfParameterSqlDataSource();

                                WfParameterSqlDataSource wp = ((WfParameterSqlDataSource)dataSource);

                                if (wp != null)
                                {
                                    wpSqlDataSrc.Command = wp.Command;
                                    wpSqlDataSrc.ConnectionString = wp.ConnectionString;
                                    wpSqlDataSrc.Id = wp.Id;
                                    wpSqlDataSrc.IdControlType = wp.IdControlType;
                                    wpSqlDataSrc.IdDataSourceType = wp.IdDataSourceType;

                                    // Same reduction as in the other branches: the new
                                    // CustomControlType gets only Id and Name from the
                                    // deserialized one.
                                    CustomControlType cct = wp.CustomControlType;

                                    if (cct != null)
                                    {
                                        RALVIDOR.Flowster.DAL.DtoLibrary.Database.CustomControlType cct2 = new CustomControlType();
                                        cct2.Id = cct.Id;
                                        cct2.Name = cct.Name;

                                        wpSqlDataSrc.CustomControlType = cct2;
                                    }
                                }

                                // Unlike the Active Directory, PowerShell and picker branches, the
                                // SQL branch copies both Description and Id into the new
                                // DataSourceType.
                                var dst = wp.DataSourceType;

                                if (dst != null)
                                {
                                    RALVIDOR.Flowster.DAL.DtoLibrary.Database.DataSourceType dst2 = new DataSourceType();

                                    dst2.Description = dst.Description;
                                    dst2.Id = dst.Id;

                                    wpSqlDataSrc.DataSourceType = dst2;
                                }

                                newWfParam.DataSource.Add(wpSqlDataSrc);
                            }

                            // The PowerShell source carries its ids, script, server name and
                            // credential fields. Its nested CustomControlType and DataSourceType
                            // are rebuilt after the scalar fields.
                            if (dataSource is WfParameterPowershell)
                            {
                                WfParameterPowershell wpPShell = ((WfParameterPowershell)dataSource);

                                RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterPowershell wpPShell2 = new DAL.DtoLibrary.Database.WfParameterPowershell();

                                wpPShell2.Id = wpPShell.Id;
                                wpPShell2.IdControlType = wpPShell.IdControlType;
                                wpPShell2.IdDataSourceType = wpPShell.IdDataSourceType;
                                wpPShell2.IdWfParameter = wpPShell.IdWfParameter;
                                wpPShell2.Password = wpPShell.Password;
                                wpPShell2.Script = wpPShell.Script;
                                wpPShell2.Servername = wpPShell.Servername;
                                wpPShell2.Username = wpPShell.Username;

                                var customControlType = ((WfParameterPowershell)dataSource).CustomControlType;

                                if (customControlType != null)
                                {
                                    RALVIDOR.Flowster.DAL.DtoLibrary.Database.CustomControlType cct = new CustomControlType();
                                    cct.Id = customControlType.Id;
                                    cct.Name = customControlType.Name;

                                    wpPShell2.CustomControlType = cct;
                                }

                                // Only Description is copied here. A null DataSourceType leaves
                                // the property unset on wpPShell2.
                                var dataSourceType = ((WfParameterPowershell)dataSource).DataSourceType;

                                if (dataSourceType != null)
                                {
                                    RALVIDOR.Flowster.DAL.DtoLibrary.Database.DataSourceType dst = new DataSourceType();
                                    dst.Description = dataSourceType.Description;

                                    wpPShell2.DataSourceType = dst;
                                }

                                newWfParam.DataSource.Add(wpPShell2);
                            }

                            // The VM picker source keeps its attributes, folder id, full path and
                            // ids. Its nested objects follow the same Id/Name and Description-only
                            // rules.
                            if (dataSource is WfParameterVmpickerDataSource)
                            {
                                WfParameterVmpickerDataSource wpVMpicker = (WfParameterVmpickerDataSource)dataSource;

                                WfParameterVmpickerDataSource wpVMpicker2 = new DAL.DtoLibrary.Database.WfParameterVmpickerDataSource();

                                wpVMpicker2.Attributes = wpVMpicker.Attributes;
                                wpVMpicker2.FolderId = wpVMpicker.FolderId;
                                wpVMpicker2.FullPath = wpVMpicker.FullPath;
                                wpVMpicker2.Id = wpVMpicker.Id;
                                wpVMpicker2.IdControlType = wpVMpicker.IdControlType;
                                wpVMpicker2.IdWfParameter = wpVMpicker.IdWfParameter;
                                wpVMpicker2.IdDataSourceType = wpVMpicker.IdDataSourceType;

                                var customControlType = ((WfParameterVmpickerDataSource)dataSource).CustomControlType;
                                if (customControlType != null)
                                {
                                    RALVIDOR.Flowster.DAL.DtoLibrary.Database.CustomControlType cct = new CustomControlType();
                                    cct.Id = customControlType.Id;
                                    cct.Name = customControlType.Name;

                                    wpVMpicker2.CustomControlType = cct;
                                }

                                // As in the other picker branch, the rebuilt DataSourceType
                                // carries Description alone.
                                var dataSourceType = ((WfParameterVmpickerDataSource)dataSource).DataSourceType;
                                if (dataSourceType != null)
                                {
                                    RALVIDOR.Flowster.DAL.DtoLibrary.Database.DataSourceType dst = new DataSourceType();
                                    dst.Description = dataSourceType.Description;

                                    wpVMpicker2.DataSourceType = dst;
                                }

                                newWfParam.DataSource.Add(wpVMpicker2);
                            }

                            // The VMware host picker source keeps datacenter, server, port, secure
                            // flag, credentials and ids before its nested objects are rebuilt.
                            if (dataSource is WfParameterVmwareHostPickerDataSource)
                            { 
                                WfParameterVmwareHostPickerDataSource wpVMwarePicker = (WfParameterVmwareHostPickerDataSource)dataSource;

                                WfParameterVmwareHostPickerDataSource wpVMwarePicker2 = new DAL.DtoLibrary.Database.WfParameterVmwareHostPickerDataSource();

                                wpVMwarePicker2.Datacenter = wpVMwarePicker.Datacenter;
                                wpVMwarePicker2.Id = wpVMwarePicker.Id;
                                wpVMwarePicker2.IdControlType = wpVMwarePicker.IdControlType;
                                wpVMwarePicker2.IdDataSourceType = wpVMwarePicker.IdDataSourceType;
                                wpVMwarePicker2.IdWfParameter = wpVMwarePicker.IdWfParameter;
                                wpVMwarePicker2.Pass = wpVMwarePicker.Pass;
                                wpVMwarePicker2.Port = wpVMwarePicker.Port;
                                wpVMwarePicker2.Secure = wpVMwarePicker.Secure;
                                wpVMwarePicker2.Server = wpVMwarePicker.Server;
                                wpVMwarePicker2.User = wpVMwarePicker.User;

                                var customControlType = ((WfParameterVmwareHostPickerDataSource)dataSource).CustomControlType;
                                if (customControlType != null)
                                {
                                    RALVIDOR.Flowster.DAL.DtoLibrary.Database.CustomControlType cct = new CustomControlType();
                                    cct.Id = customControlType.Id;
                                    cct.Name = customControlType.Name;

                                    wpVMwarePicker2.CustomControlType = cct;
                                }

                                // The nested DataSourceType again keeps Description only, and only
                                // when the source value is non-null.
                                var dataSourceType = ((WfParameterVmwareHostPickerDataSource)dataSource).DataSourceType;
                                if (dataSourceType != null)
                                {
                                    RALVIDOR.Flowster.DAL.DtoLibrary.Database.DataSourceType dst = new DataSourceType();
                                    dst.Description = dataSourceType.Description;

                                    wpVMwarePicker2.DataSourceType = dst;
                                }

                                newWfParam.DataSource.Add(wpVMwarePicker2);
                            }

                            // The WMI source brings over only the scalar fields assigned below:
                            // ids, machine, query and credentials. Note that its id field is
                            // IdWorkflowParameter rather than IdWfParameter.
                            if (dataSource is WfParameterWmiDataSource)
                            {
                                WfParameterWmiDataSource wpWmi = ((WfParameterWmiDataSource)dataSource);

                                if (wpWmi != null)
                                {
                                    WfParameterWmiDataSource wpWmi2 = new RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterWmiDataSource();

                                    wpWmi2.Id = wpWmi.Id;
                                    wpWmi2.IdControlType = wpWmi.IdControlType;
                                    wpWmi2.IdDataSourceType = wpWmi.IdDataSourceType;
                                    wpWmi2.IdWorkflowParameter = wpWmi.IdWorkflowParameter;
                                    wpWmi2.Machine = wpWmi.Machine;
                                    wpWmi2.Password = wpWmi.Password;
                                    wpWmi2.Query = wpWmi.Query;
                                    wpWmi2.Username = wpWmi.Username;

                                    DataSourceType dst2 = new DataSourceType();

                                    dst2.Id = wpWmi2.IdDataSourceType;
                                    dst2.Description = "";

                                    // The new WMI object is added with only those scalar fields
                                    // set, whatever CustomControlType or DataSourceType the
                                    // deserialized entry had.
                                    newWfParam.DataSource.Add(wpWmi2);
                                }
                            }

                            // The SSH source copies host, machine, port, script, certificate data
                            // and credentials. CustomControlType and DataSourceType are not set on
                            // the new object.
                            if (dataSource is WfParameterSsh)
                            {
                                WfParameterSsh wpSsh = ((WfParameterSsh)dataSource);

                                if (wpSsh != null)
                                {
                                    WfParameterSsh wpSsh2 = new RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfParameterSsh();

                                    wpSsh2.Certificate = wpSsh.Certificate;
                                    wpSsh2.Host = wpSsh.Host;
                                    wpSsh2.Id = wpSsh.Id;
                                    wpSsh2.IdControlType = wpSsh.IdControlType;
                                    wpSsh2.IdDataSourceType = wpSsh.IdDataSourceType;
                                    wpSsh2.IdWfParameter = wpSsh.IdWfParameter;
                                    wpSsh2.Machine = wpSsh.Machine;
                                    wpSsh2.Passphrase = wpSsh.Passphrase;
                                    wpSsh2.Password = wpSsh.Password;
                                    wpSsh2.Port = wpSsh.Port;
                                    wpSsh2.Script = wpSsh.Script;
                                    wpSsh2.UserCert = wpSsh.UserCert;
                                    wpSsh2.Username = wpSsh.Username;

                                    newWfParam.DataSource.Add(wpSsh2);
                                }
                            }

                        }

                        // Each config entry becomes a new WfParameterConfigDto with Id,
                        // IdWfParameter, Name and Value. A null Config list on the input throws
                        // here and goes to the catch.
                        foreach (WfParameterConfigDto wpCfg in wfParam.Config)
                        {
                            WfParameterConfigDto wc = new WfParameterConfigDto();

                            wc.Id = wpCfg.Id;
                            wc.IdWfParameter = wpCfg.IdWfParameter;
                            wc.Name = wpCfg.Name;
                            wc.Value = wpCfg.Value;

                            newWfParam.Config.Add(wc);
                        }

                        // Custom values are appended to the new DTO's CustomValue list. Unlike
                        // Config and DataSource, that list is not assigned anywhere in this
                        // method.
                        foreach (RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterValueDto wpValue in wfParam.CustomValue)
                        {
                            RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterValueDto wpVal = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterValueDto();

                            // A missing DisplayValue becomes an empty string, so null turns into
                            // "" while "abc" stays "abc". Value is passed through unchanged,
                            // including null.
                            wpVal.DisplayValue = wpValue.DisplayValue ?? String.Empty;
                            wpVal.Id = wpValue.Id;
                            wpVal.IdWfParameter = wpValue.IdWfParameter;
                            wpVal.Value = wpValue.Value;

                            newWfParam.CustomValue.Add(wpVal);
                        }

                        // A parameter is added only after all its nested lists are rebuilt. A
                        // failure partway through never leaves a half-built entry that could be
                        // returned, since the catch rethrows.
                        retList.Add(newWfParam);
                    }
                }
                catch (Exception ex)
                {
                    // The log entry is tagged with the method name and written before rethrowing.
                    // Awaiting it makes sure logging finishes before the exception leaves this
                    // method.
                    await _loggingService.LogException($"ParametersManagement.DeserializeProfiles()", ex);

                    // Rethrowing means callers see the failure instead of an empty or partial
                    // list, and the stream is still disposed by the using block.
                    throw ex;
                }

                // Reached only when every parameter was rebuilt. The list has exactly as many
                // entries as the deserialized input.
                return retList;
            }
        }
    }
}
