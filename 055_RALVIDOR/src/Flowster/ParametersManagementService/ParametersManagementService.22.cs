/*
 * Prepares a workflow parameter's data sources for display and can pre-fill the field's value.
 * ConfigureDatasources parses the parameter's data source type and switches on it. For each
 * configured source of that kind it builds a DTO and replaces %#…#% placeholders in its text
 * fields with global variable or attribute values, decrypting Password-typed values first. It then
 * appends the DTO to parameter.DataSource. When the parameter depends on no other parameter and
 * has no custom view, the source is also evaluated right away through the compatibility, user
 * management, VM or script services, and the result is written to parameter.Value. The globalVars
 * list is only read, while both param and parameter are changed in place.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService;
using RALVIDOR.Helpers;
using RALVIDOR.Flowster.UserManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using RALVIDOR.Helpers.Cryptography;

#pragma warning disable 1998

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {
        #region CONFIGURATION
        /// <summary>
        /// Configures an input field with its datasources
        /// </summary>
        public async Task ConfigureDatasources(WfParameter param, WorkflowParameterDto parameter, bool hasCustomView, List<CVariableDto> globalVars)
        {
            // The single try covers the whole dispatch, so a failure in any branch is logged under
            // "ConfigureDatasources()" and rethrown. DTOs already added to parameter.DataSource
            // stay there, as do values already written to parameter.Value or to param, when an
            // exception stops the method partway through.
            try
            {
                // Enum.Parse accepts either a member name or a numeric string, so this works
                // whether DataSourceType holds an enum or an integer. A name that matches no
                // member throws ArgumentException, which reaches the outer catch. A numeric string
                // with no matching member parses without error and then matches none of the cases
                // below, so parameter is left untouched.
                var type = Enum.Parse(typeof(DataSourceTypeEnum), param.DataSourceType.ToString());
                // Enum.Parse returns a boxed object, and the pattern match unboxes it into a typed
                // value that the switch can use. A successful parse always yields a non-null enum,
                // so this test only narrows the type.
                if (type is DataSourceTypeEnum dataSourceType)
                {
                    // Each case reads exactly one source collection from param; the other
                    // collections are ignored even if they are filled. The cases share a sequence:
                    // substitute placeholders field by field, add the DTO to parameter.DataSource,
                    // then pre-evaluate if the parameter is eligible. Each source in a collection
                    // overwrites parameter.Value, so with several sources the last one's result is
                    // kept.
                    switch (dataSourceType)
                    {
                        // The SQL branch resolves placeholders in Command and ConnectionString.
                        // When eligible, it runs the query through the compatibility service to
                        // preload the field's value.
                        case DataSourceTypeEnum.SQL:
                            {
                                // DB
                                foreach (var dataSource in param.WfParameterSqlDataSource.Select(x => new WfParameterSQLDataSourceDto(x)).ToList())
                                {
                                    // Placeholders are written as %#Name#%. Each returned match is
                                    // passed to string.Replace against the field, so a match has
                                    // to carry the whole delimited token, and the bare name is
                                    // taken from it on the next line. Example: Command "SELECT
                                    // Name FROM %#Table#%" with a global variable Table = "Orders"
                                    // becomes "SELECT Name FROM Orders".
                                    var commands = await ExtractFromStringWithChars(dataSource.Command, "%#", "#%");
                                    // string.Replace changes every occurrence. If the same token
                                    // appears twice, the first pass substitutes both and the later
                                    // pass finds nothing left to change. A token whose name
                                    // matches no variable or attribute stays in the text
                                    // unchanged.
                                    foreach (var match in commands)
                                    {
                                        // First() throws InvalidOperationException if no name
                                        // comes back. That exception is not caught here, so it
                                        // ends the whole method through the outer catch.
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        // A dotted name refers to an attribute of a global
                                        // variable, not to a variable. The whole dotted string is
                                        // compared with the attribute names; it is never split
                                        // into a variable part and an attribute part.
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            // Variables are scanned in list order, and the first
                                            // one that has an attribute with exactly this name
                                            // wins. Attributes with the same name on later
                                            // variables are never consulted.
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            // Password-typed values are stored AES-encrypted. They
                                            // are decrypted with the key string from
                                            // Globals.GetString(Globals.lsb) before being spliced
                                            // in, so the command text receives the clear value
                                            // rather than ciphertext.
                                            if (variableAttribute != null)
                                                dataSource.Command = dataSource.Command.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            // An undotted name is matched against the variables'
                                            // own Name with case-sensitive equality. The first
                                            // variable with that name is used, and any duplicates
                                            // later in the list are ignored.
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.Command = dataSource.Command.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    // Connection strings get the same substitution, so a host name
                                    // or credential can be kept in a global variable. Example:
                                    // "Server=%#DbHost#%;Database=app" with DbHost = "sql01"
                                    // becomes "Server=sql01;Database=app".
                                    var connectionStrings = await ExtractFromStringWithChars(dataSource.ConnectionString, "%#", "#%");
                                    foreach (var match in connectionStrings)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        // The lookup rules match those used for Command: a dotted
                                        // name is searched in attributes, and any other name among
                                        // the variables themselves.
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                dataSource.ConnectionString = dataSource.ConnectionString.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.ConnectionString = dataSource.ConnectionString.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }
                                    // The DTO is added only after both fields are resolved.
                                    // Consumers of parameter.DataSource therefore see the
                                    // substituted command and connection string, including any
                                    // Password-typed values that were decrypted into them.
                                    parameter.DataSource.Add(dataSource);

                                    #region STATIC VALUE
                                    // Pre-evaluation runs only when the parameter depends on no
                                    // other parameter and no custom view is used. With several SQL
                                    // sources, each call overwrites parameter.Value, so the last
                                    // source's result is the one kept.
                                    if (parameter.DependsOn.Count == 0 && !hasCustomView)
                                        parameter.Value = await _parametersCompatibilityService
                                                .EvaluateSQLParameter(dataSource.ConnectionString, dataSource.Command);
                                    #endregion

                                }
                                break;
                            }
                        // The AD branch resolves placeholders in ADObjectType, Filter and LDAP and
                        // copies the resolved values back onto param. When eligible, it queries
                        // each LDAP path to preload the value.
                        case DataSourceTypeEnum.AD:
                            {
                                // AD
                                foreach (var dataSource in param.WfParameterAdDataSource.Select(x => new WfParameterADDatasourceDto(x)).ToList())
                                {
                                    // ADObjectType is later passed to both preview calls together
                                    // with the filter, so any token left in it after this loop
                                    // reaches the directory query unchanged.
                                    var ADObjectTypes = await ExtractFromStringWithChars(dataSource.ADObjectType, "%#", "#%");
                                    foreach (var match in ADObjectTypes)
                                    {
                                        // As in the SQL branch, First() throws when no name can be
                                        // taken from the match, and that stops the method.
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                dataSource.ADObjectType = dataSource.ADObjectType.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.ADObjectType = dataSource.ADObjectType.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    // Filter tokens let an LDAP filter be built from variables.
                                    // Example: "(department=%#Dept#%)" with Dept = "Sales" becomes
                                    // "(department=Sales)".
                                    var filters = await ExtractFromStringWithChars(dataSource.Filter, "%#", "#%");
                                    foreach (var match in filters)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        // Dotted names again resolve through variable attributes,
                                        // and the first variable that owns a matching attribute
                                        // supplies the value.
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                dataSource.Filter = dataSource.Filter.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.Filter = dataSource.Filter.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    // LDAP may hold several paths separated by ';', which are
                                    // split further down. A token is replaced across the whole
                                    // string, so the same token used in two paths is resolved in
                                    // both.
                                    var ldaps = await ExtractFromStringWithChars(dataSource.LDAP, "%#", "#%");
                                    foreach (var ldap in ldaps)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(ldap, "%#", "#%")).First();
                                        // Password-typed matches are decrypted before
                                        // substitution, just as for Command and Filter.
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }

                                            if (variableAttribute != null)
                                                dataSource.LDAP = dataSource.LDAP.Replace(ldap,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.LDAP = dataSource.LDAP.Replace(ldap,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    foreach (var ldap in ldaps)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(ldap, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }

                                            if (variableAttribute != null)
                                                dataSource.LDAP = dataSource.LDAP.Replace(ldap,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.LDAP = dataSource.LDAP.Replace(ldap,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    // The resolved path, object type and filter are written back
                                    // onto the param entity itself, so the caller's param carries
                                    // substituted values after this call. With several AD sources,
                                    // the last source's values remain.
                                    param.Ldap = dataSource?.LDAP;
                                    param.Adusprop = dataSource?.ADObjectType;
                                    param.Adfilter = dataSource?.Filter;

                                    // The DTO is added before the query runs, so it stays in
                                    // parameter.DataSource even if a preview call throws and ends
                                    // the method.
                                    parameter.DataSource.Add(dataSource);

                                    #region AD
                                    // As elsewhere, the directory is queried up front only for a
                                    // parameter with no dependencies and no custom view.
                                    if (parameter.DependsOn.Count == 0 && !hasCustomView)
                                    {
                                        // DisplayValueType and SentValueType are found by exact
                                        // Name in parameter.Config. Only when both entries exist
                                        // does the query return display/value pairs; if either is
                                        // missing, plain strings are returned.
                                        var adDisplayProp = parameter.Config.Where(x => x.Name == "DisplayValueType").FirstOrDefault();
                                        var adSentProp = parameter.Config.Where(x => x.Name == "SentValueType").FirstOrDefault();

                                        var adPaths = dataSource.LDAP.Split(';');
                                        var adResults = new List<string>();
                                        var adResultsWithDisplay = new List<Tuple<string, string>>();
                                        // isList records that the pair-returning call was used,
                                        // and it decides which of the two result lists becomes the
                                        // value.
                                        var isList = false;
                                        foreach (var adPath in adPaths)
                                        {
                                            // The config entries do not change inside the loop, so
                                            // every path takes the same branch and only one of the
                                            // two lists is ever filled.
                                            if (adDisplayProp == null || adSentProp == null)
                                            {
                                                var results = await _userManagementService.PreviewADValues(adPath, dataSource.Filter, dataSource.ADObjectType);
                                                adResults.AddRange(results);
                                            }
                                            else
                                            {
                                                // The Value of each config entry is passed through
                                                // as is: the display entry's value first, then the
                                                // sent entry's value.
                                                var results = await _userManagementService.PreviewADValuesWithDisplay(adPath, dataSource.Filter, dataSource.ADObjectType, adDisplayProp.Value, adSentProp.Value);
                                                adResultsWithDisplay.AddRange(results);
                                                isList = true;
                                            }

                                        }
                                        // parameter.Value becomes either a List<string> or a
                                        // List<Tuple<string,string>>, so code reading it has to
                                        // handle both shapes. The object cast lets the conditional
                                        // expression compile even though the two branches have
                                        // different types.
                                        parameter.Value = isList == false ? (object)adResults : adResultsWithDisplay;
                                    }
                                    #endregion
                                }
                                break;
                            }
                        // The VM picker branch resolves placeholders in Port, Server, User, the
                        // encrypted Pass, FullPath and FolderID. When eligible, it asks the VM
                        // service for the machine list.
                        case DataSourceTypeEnum.VM:
                            {
                                // VM PICKER
                                foreach (var dataSource in param.WfParameterVmpickerDataSource
                                    .Select(x => (WfParameterVMPickerDataSourceDto)x)
                                    .ToList())
                                {
                                    // IdDataSourceType is set to 3 on every VM picker DTO before
                                    // the static-value step, which reads this field to choose
                                    // among the hypervisor calls.
                                    dataSource.IdDataSourceType = 3;

                                    // Server tokens are collected here but substituted after the
                                    // port loop. The order does not matter because the two loops
                                    // change different fields.
                                    var servers = await ExtractFromStringWithChars(dataSource.Server, "%#", "#%");

                                    // Port is a nullable int, and concatenating it with "" turns
                                    // null into an empty string, so a missing port yields no
                                    // matches rather than an exception.
                                    var ports = await ExtractFromStringWithChars(dataSource.Port + "", "%#", "#%");
                                    foreach (var match in ports)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            // When a match is found, the replaced text is parsed
                                            // with Convert.ToInt32, which throws FormatException
                                            // on non-numeric text and so ends the method. A Port
                                            // with no value is set to 0 instead.
                                            if (variableAttribute != null)
                                                dataSource.Port = dataSource.Port.HasValue
                                                    ? Convert.ToInt32(dataSource.Port.Value.ToString().Replace(match,
                                                        variableAttribute.Type == GlobalVariableType.Password
                                                            ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                            : variableAttribute.Value))
                                                    : 0;
                                        }
                                        else
                                        {
                                            // The undotted path uses the same parse-or-zero rule
                                            // as the attribute path above.
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.Port = dataSource.Port.HasValue
                                                    ? Convert.ToInt32(dataSource.Port.Value.ToString().Replace(match,
                                                        globalVar.Type == GlobalVariableType.Password
                                                            ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                            : globalVar.Value))
                                                    : 0;
                                        }
                                    }

                                    // Server tokens are resolved in the same way. The resolved
                                    // host is later used to build the VMware SDK URL or is passed
                                    // as HostName.
                                    foreach (var match in servers)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                dataSource.Server = dataSource.Server.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.Server = dataSource.Server.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    // User tokens may come from a variable or from an attribute,
                                    // so the account name can be shared across data sources.
                                    var users = await ExtractFromStringWithChars(dataSource.User, "%#", "#%");
                                    foreach (var match in users)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                dataSource.User = dataSource.User.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.User = dataSource.User.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    // Pass is stored AES-encrypted, so it is decrypted here to
                                    // expose any placeholders written inside the clear text.
                                    var passwordString = Decrypt.WithAES(dataSource.Pass, Globals.GetString(Globals.lsb));
                                    // Example: a decrypted Pass of "%#VcPass#%", where VcPass is a
                                    // Password-typed variable, is replaced by VcPass's own
                                    // decrypted value.
                                    var passwords = await ExtractFromStringWithChars(passwordString, "%#", "#%");
                                    foreach (var match in passwords)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                passwordString = passwordString.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                passwordString = passwordString.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }
                                    // Re-encrypting keeps Pass in its stored encrypted form, so
                                    // the DTO that is added, and UserPassword in the VM service
                                    // calls below, carry ciphertext.
                                    dataSource.Pass = Encrypt.WithAES(passwordString, Globals.GetString(Globals.lsb));

                                    // FullPath tokens are resolved the same way. In the Xen call,
                                    // a null FullPath is replaced by an empty string.
                                    var paths = await ExtractFromStringWithChars(dataSource.FullPath, "%#", "#%");
                                    foreach (var match in paths)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                dataSource.FullPath = dataSource.FullPath.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.FullPath = dataSource.FullPath.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    // FolderID is passed to the VMware and Xen calls but not to
                                    // the Hyper-V call, which receives an empty string.
                                    var folderIDs = await ExtractFromStringWithChars(dataSource.FolderID, "%#", "#%");
                                    foreach (var match in folderIDs)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                dataSource.FolderID = dataSource.FolderID.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.FolderID = dataSource.FolderID.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }
                                    // The DTO is added before the hypervisor calls, so it is
                                    // present even when one of those calls fails and is only
                                    // logged.
                                    parameter.DataSource.Add(dataSource);

                                    #region STATIC VALUE
                                    // Listing runs only for a parameter with no dependencies and
                                    // no custom view. Each VM source that is listed overwrites
                                    // parameter.Value.
                                    if (parameter.DependsOn.Count == 0 && !hasCustomView)
                                    {
                                        #region V2
                                        // The three flags test different values of the same field,
                                        // so at most one of them is true for a given source.
                                        var isVMware = dataSource.IdDataSourceType == 3;
                                        var isHyperV = dataSource.IdDataSourceType == 5;
                                        var isXen = dataSource.IdDataSourceType == 6;

                                        // Each hypervisor call has its own try. A failure is
                                        // logged and swallowed, so parameter.Value keeps whatever
                                        // it held before, and the loop goes on to the next source.
                                        try
                                        {
                                            if (isVMware)
                                            {
                                                // Secure must be exactly true to select https; both
                                                // null and false give http.
                                                var proto = dataSource.Secure == true ? "https" : "http";
                                                var port = string.IsNullOrEmpty(dataSource.Port.ToString()) || !dataSource.Port.HasValue || dataSource.Port <= 0 ? "" : ":" + dataSource.Port.ToString();
                                                var url = $"{proto}://{dataSource.Server}{port}/sdk";

                                                // Recursive and Templates are nullable flags that
                                                // are collapsed to false when null. UserPassword
                                                // carries the re-encrypted Pass.
                                                parameter.Value = await _vmService.GetVMList(new VirtualMachineDetailsVM
                                                {
                                                    Url = url,
                                                    UserName = dataSource.User,
                                                    UserPassword = dataSource.Pass,
                                                    Recursive = dataSource.Recursive == true ? true : false,
                                                    Templates = dataSource.Templates == true ? true : false,
                                                    FolderId = dataSource.FolderID,
                                                    FullPath = dataSource.FullPath
                                                });
                                            }
                                        }
                                        catch (Exception exc)
                                        {
                                            // This log call is awaited inside the catch, and the
                                            // error does not propagate from here.
                                            await _loggingService.LogException($"ParametersManagement.GetWorkflowParametersWithDTSLoaded()", exc);
                                        }

                                        try
                                        {
                                            if (isHyperV)
                                            {
                                                // Builds a WMI namespace path rather than a URL.
                                                // Example: Server "hv01" gives
                                                // "\\hv01\root\virtualization\v2", which is passed
                                                // as HostName.
                                                var url = @"\\" + dataSource.Server + @"\root\virtualization\v2";

                                                parameter.Value = await _vmService.GetVMHVList(new VirtualMachineDetailsVM
                                                {
                                                    HostName = url,
                                                    UserName = dataSource.User,
                                                    UserPassword = dataSource.Pass,
                                                    Recursive = dataSource.Recursive == true ? true : false,
                                                    Templates = dataSource.Templates == true ? true : false,
                                                    FolderId = "",
                                                    FullPath = dataSource.FullPath
                                                });
                                            }
                                        }
                                        catch (Exception exc)
                                        {
                                            // As with VMware, a failure here is only logged.
                                            await _loggingService.LogException($"ParametersManagement.GetWorkflowParametersWithDTSLoaded()", exc);
                                        }

                                        try
                                        {
                                            if (isXen)
                                            {
                                                // The cast (int)dataSource.Port throws
                                                // InvalidOperationException when Port is null. The
                                                // surrounding catch logs it and leaves
                                                // parameter.Value unchanged.
                                                parameter.Value = await _vmService.GetVMXENList(new VirtualMachineDetailsVM
                                                {
                                                    HostName = dataSource.Server,
                                                    UserName = dataSource.User,
                                                    UserPassword = dataSource.Pass,
                                                    Port = (int)dataSource.Port,
                                                    FolderId = dataSource.FolderID,
                                                    FullPath = dataSource.FullPath ?? "",
                                                    Recursive = dataSource.Recursive == true ? true : false,
                                                    Templates = dataSource.Templates == true ? true : false,
                                                });
                                            }
                                        }
                                        catch (Exception exc)
                                        {
                                            await _loggingService.LogException($"ParametersManagement.GetWorkflowParametersWithDTSLoaded()", exc);
                                        }
                                        #endregion
                                    }
                                    #endregion

                                }
                                break;
                            }
                        // The PowerShell branch resolves placeholders in Script, Username,
                        // Servername and the encrypted Password. When eligible, it runs the script
                        // to preload the value.
                        case DataSourceTypeEnum.PS:
                            {
                                // PS
                                foreach (var dataSource in param.WfParameterPowershell.Select(x => new WfParameterPowershellDto(x)).ToList())
                                {
                                    // Script tokens are spliced straight into the script text.
                                    // Example: "Get-Service -ComputerName %#Host#%" with Host =
                                    // "srv01" becomes "Get-Service -ComputerName srv01".
                                    var scripts = await ExtractFromStringWithChars(dataSource.Script, "%#", "#%");
                                    foreach (var match in scripts)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                dataSource.Script = dataSource.Script.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.Script = dataSource.Script.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    // Username tokens are resolved with the same dotted and
                                    // undotted rules as the script.
                                    var usernames = await ExtractFromStringWithChars(dataSource.Username, "%#", "#%");
                                    foreach (var match in usernames)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                dataSource.Username = dataSource.Username.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.Username = dataSource.Username.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    // Servername identifies where the script is sent, and it is
                                    // resolved before ExecutePSS reads it.
                                    var servernames = await ExtractFromStringWithChars(dataSource.Servername, "%#", "#%");
                                    foreach (var match in servernames)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                dataSource.Servername = dataSource.Servername.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.Servername = dataSource.Servername.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    // The stored Password is decrypted so that placeholders inside
                                    // the clear text can be found.
                                    var passwordString = Decrypt.WithAES(dataSource.Password, Globals.GetString(Globals.lsb));
                                    var passwords = await ExtractFromStringWithChars(passwordString, "%#", "#%");
                                    foreach (var match in passwords)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                passwordString = passwordString.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                passwordString = passwordString.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }
                                    // Re-encrypting keeps Password in its stored form, so both the
                                    // added DTO and the ExecutePSS call receive ciphertext.
                                    dataSource.Password = Encrypt.WithAES(passwordString, Globals.GetString(Globals.lsb));

                                    // The resolved DTO is added before execution, so it is present
                                    // even if ExecutePSS throws and ends the method.
                                    parameter.DataSource.Add(dataSource);

                                    #region STATIC VALUE
                                    // ExecutePSS gets a new DTO holding only Script, Servername,
                                    // Username and Password. No other setting of the source
                                    // reaches the call.
                                    if (parameter.DependsOn.Count == 0 && !hasCustomView)
                                        parameter.Value = await _parametersCompatibilityService.ExecutePSS(new WfParameterPowershellDto
                                        {
                                            Script = dataSource.Script,
                                            Servername = dataSource.Servername,
                                            Username = dataSource.Username,
                                            Password = dataSource.Password
                                        });
                                    #endregion

                                }
                                break;
                            }
                        // The WMI branch resolves placeholders in Query, Machine, Username and the
                        // encrypted Password. When eligible, it runs the query to preload the
                        // value.
                        case DataSourceTypeEnum.WMI:
                            {
                                // WMI
                                foreach (var dataSource in param.WfParameterWmiDataSource.Select(x => new WfParameterWMIDataSourceDto(x)).ToList())
                                {
                                    // Query tokens are spliced into the WQL text. Example: "SELECT
                                    // Name FROM Win32_Service WHERE State='%#State#%'" with State
                                    // = "Running" gives "...WHERE State='Running'".
                                    var query = await ExtractFromStringWithChars(dataSource.Query, "%#", "#%");
                                    foreach (var match in query)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                dataSource.Query = dataSource.Query.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.Query = dataSource.Query.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    // Machine names the target the query runs against, and it may
                                    // come from a variable or from an attribute.
                                    var machines = await ExtractFromStringWithChars(dataSource.Machine, "%#", "#%");
                                    foreach (var match in machines)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                dataSource.Machine = dataSource.Machine.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.Machine = dataSource.Machine.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    // Username is resolved with the same rules as Query and
                                    // Machine.
                                    var usernames = await ExtractFromStringWithChars(dataSource.Username, "%#", "#%");
                                    foreach (var match in usernames)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                dataSource.Username = dataSource.Username.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.Username = dataSource.Username.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    // The stored Password is decrypted here before its
                                    // placeholders are resolved.
                                    var passwordString = Decrypt.WithAES(dataSource.Password, Globals.GetString(Globals.lsb));
                                    var passwords = await ExtractFromStringWithChars(passwordString, "%#", "#%");
                                    foreach (var match in passwords)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                passwordString = passwordString.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                passwordString = passwordString.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }
                                    // The substituted password is stored in its decrypted form,
                                    // and that form is what both the added DTO and
                                    // EvaluateWMIQueryToList receive.
                                    dataSource.Password = passwordString;

                                    // The DTO is added before the query runs, so it is present
                                    // even if the query throws.
                                    parameter.DataSource.Add(dataSource);

                                    #region STATIC VALUE
                                    // EvaluateWMIQueryToList gets a new DTO holding only Username,
                                    // Password, Machine and Query.
                                    if (parameter.DependsOn.Count == 0 && !hasCustomView)
                                        parameter.Value = await _parametersCompatibilityService.EvaluateWMIQueryToList(new WfParameterWMIDataSourceDto
                                        {
                                            Username = dataSource.Username,
                                            Password = dataSource.Password,
                                            Machine = dataSource.Machine,
                                            Query = dataSource.Query
                                        });
                                    #endregion
                                }
                                break;
                            }
                        // The SSH branch only resolves placeholders in Script, Username, Host and
                        // Password and adds the DTO; it never pre-evaluates a value.
                        case DataSourceTypeEnum.SSH:
                            {
                                // SSH
                                foreach (var dataSource in param.WfParameterSsh.Select(x => new WfParameterSSHDto(x))
                                    .ToList())
                                {
                                    // Script tokens are replaced in the command text. Example: "df
                                    // -h %#Mount#%" with Mount = "/var" becomes "df -h /var".
                                    var scripts = await ExtractFromStringWithChars(dataSource.Script, "%#", "#%");
                                    foreach (var match in scripts)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                dataSource.Script = dataSource.Script.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.Script = dataSource.Script.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    // Username tokens follow the same lookup rules.
                                    var usernames = await ExtractFromStringWithChars(dataSource.Username, "%#", "#%");
                                    foreach (var match in usernames)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                dataSource.Username = dataSource.Username.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.Username = dataSource.Username.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    // Host tokens let the target machine come from a global
                                    // variable.
                                    var hosts = await ExtractFromStringWithChars(dataSource.Host, "%#", "#%");
                                    foreach (var match in hosts)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                dataSource.Host = dataSource.Host.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.Host = dataSource.Host.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    // The empty string is replaced on both paths below, either by
                                    // the decrypted value or by the raw stored value.
                                    var passwordString = string.Empty;
                                    try
                                    {
                                        // Unlike the other branches, decryption is guarded here,
                                        // so SSH accepts both an encrypted and a plain stored
                                        // password.
                                        passwordString = Decrypt.WithAES(dataSource.Password, Globals.GetString(Globals.lsb));
                                    }
                                    catch
                                    {
                                        // If decryption throws, the stored value is used as clear
                                        // text. After the re-encryption below, such a plain
                                        // password ends up encrypted in the added DTO.
                                        passwordString = dataSource.Password;
                                    }
                                    var passwords = await ExtractFromStringWithChars(passwordString, "%#", "#%");
                                    foreach (var match in passwords)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                passwordString = passwordString.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                passwordString = passwordString.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }
                                    // Whichever form was stored, Password is encrypted from here
                                    // on.
                                    dataSource.Password = Encrypt.WithAES(passwordString, Globals.GetString(Globals.lsb));

                                    // The DTO is added with its resolved fields and its encrypted
                                    // password.
                                    parameter.DataSource.Add(dataSource);
                                }
                                break;
                            }
                        // The VMware host picker branch resolves placeholders in Port, Server,
                        // User and the encrypted Pass. For type 9 with no datacenter set, it lists
                        // the datacenters.
                        case DataSourceTypeEnum.VMwareHostPicker:
                            {
                                // Host PICKER
                                foreach (var dataSource in param.WfParameterVmwareHostPickerDataSource
                                    .Select(x => (WfParameterVMwareHostPickerDataSourceDto)x).ToList())
                                {
                                    // A null Port skips port substitution entirely and stays null.
                                    if (dataSource.Port != null)
                                    {
                                        var ports = await ExtractFromStringWithChars(dataSource.Port.ToString(), "%#", "#%");
                                        foreach (var match in ports)
                                        {
                                            var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                            if (name.Contains('.'))
                                            {
                                                VariableAttributeDto variableAttribute = null;
                                                foreach (var gv in globalVars)
                                                {
                                                    variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                    if (variableAttribute != null)
                                                        break;
                                                }
                                                // The replaced text is parsed with Convert.ToInt32,
                                                // which throws FormatException on non-numeric text
                                                // and so ends the method.
                                                if (variableAttribute != null)
                                                    dataSource.Port = Convert.ToInt32(dataSource.Port.ToString().Replace(match,
                                                        variableAttribute.Type == GlobalVariableType.Password
                                                            ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                            : variableAttribute.Value));
                                            }
                                            else
                                            {
                                                var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                                if (globalVar != null)
                                                    dataSource.Port = Convert.ToInt32(dataSource.Port.ToString().Replace(match,
                                                        globalVar.Type == GlobalVariableType.Password
                                                            ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                            : globalVar.Value));
                                            }
                                        }
                                    }

                                    // Server tokens are resolved before the server is used to
                                    // build the SDK URL.
                                    var servers = await ExtractFromStringWithChars(dataSource.Server, "%#", "#%");
                                    foreach (var match in servers)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                dataSource.Server = dataSource.Server.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.Server = dataSource.Server.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    // User tokens are resolved the same way.
                                    var users = await ExtractFromStringWithChars(dataSource.User, "%#", "#%");
                                    foreach (var match in users)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                dataSource.User = dataSource.User.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                dataSource.User = dataSource.User.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }

                                    // Pass is decrypted here to expose its placeholders.
                                    var passwordString = Decrypt.WithAES(dataSource.Pass, Globals.GetString(Globals.lsb));
                                    var passwords = await ExtractFromStringWithChars(passwordString, "%#", "#%");
                                    foreach (var match in passwords)
                                    {
                                        var name = (await ExtractFromStringWithoutChars(match, "%#", "#%")).First();
                                        if (name.Contains('.'))
                                        {
                                            VariableAttributeDto variableAttribute = null;
                                            foreach (var gv in globalVars)
                                            {
                                                variableAttribute = gv.Attributes.FirstOrDefault(vt => vt.Name == name);
                                                if (variableAttribute != null)
                                                    break;
                                            }
                                            if (variableAttribute != null)
                                                passwordString = passwordString.Replace(match,
                                                    variableAttribute.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(variableAttribute.Value, Globals.GetString(Globals.lsb))
                                                        : variableAttribute.Value);
                                        }
                                        else
                                        {
                                            var globalVar = globalVars.FirstOrDefault(vt => vt.Name == name);
                                            if (globalVar != null)
                                                passwordString = passwordString.Replace(match,
                                                    globalVar.Type == GlobalVariableType.Password
                                                        ? Decrypt.WithAES(globalVar.Value, Globals.GetString(Globals.lsb))
                                                        : globalVar.Value);
                                        }
                                    }
                                    // Re-encrypting keeps Pass as ciphertext for both the added
                                    // DTO and the GetDatacenters call.
                                    dataSource.Pass = Encrypt.WithAES(passwordString, Globals.GetString(Globals.lsb));


                                    // The DTO is added whatever its type id, but only type 9 is
                                    // pre-evaluated below.
                                    parameter.DataSource.Add(dataSource);

                                    #region STATIC VALUE
                                    // Pre-evaluation needs no dependencies, no custom view and
                                    // IdDataSourceType 9. Other type ids in this collection are
                                    // added without a value.
                                    if (parameter.DependsOn.Count == 0 && !hasCustomView && dataSource.IdDataSourceType == 9)
                                    {
                                        var proto = dataSource.Secure == true ? "https" : "http";
                                        var port = string.IsNullOrWhiteSpace(dataSource.Datacenter) ?
                                         $"{proto}://{dataSource.Server}" + (dataSource.Port == 0 ? "" : ':' + dataSource.Port.ToString()) + "/sdk" :
                                         $"{proto}://{dataSource.Server}" + (dataSource.Port == 0 ? "" : ':' + dataSource.Port.ToString()) + "/sdk";
                                        // Datacenters are listed only when no datacenter is chosen
                                        // yet. When Datacenter is set, no call is made and
                                        // parameter.Value is left as it was.
                                        if (string.IsNullOrWhiteSpace(dataSource.Datacenter))
                                        {
                                            parameter.Value = await _vmService.GetDatacenters(new VirtualMachineDetailsVM
                                            {
                                                Url = port,
                                                UserName = dataSource.User,
                                                UserPassword = dataSource.Pass
                                            });
                                        }
                                    }
                                    #endregion

                                }
                                break;
                            }
                        // The JavaScript branch delegates placeholder replacement to
                        // ReplaceGVValues and, when eligible, runs the script to preload a
                        // single-item value.
                        case DataSourceTypeEnum.JavaScript:
                            {
                                var jsDs = param.WfParameterJavaScriptDataSource
                                                            .Select(x => new WfParameterJavaScriptDataSourceDto(x)).ToList();
                                foreach (var dataSource in jsDs)
                                {
                                    // ReplaceGVValues receives the whole globalVars list and
                                    // returns the new script; the hand-written lookup loops used
                                    // above are not applied here.
                                    dataSource.Script = dataSource.Script.ReplaceGVValues(globalVars);
                                    // The DTO is added before the script runs, so it is present
                                    // even if execution throws.
                                    parameter.DataSource.Add(dataSource);

                                    if (parameter.DependsOn.Count == 0 && !hasCustomView)
                                    {
                                        // ExecuteJavaScript returns a pair whose Key is a status
                                        // code and whose Value is the output or the error text.
                                        var evaluation = await ExecuteJavaScript(dataSource);

                                        // A Key of 0 is taken as success. Any other key wraps the
                                        // text with an "Error:" prefix, so the value is always a
                                        // one-element list. Example: Key 1 with Value "x is not
                                        // defined" gives ["Error:x is not defined"].
                                        if (evaluation.Key == 0)
                                        {
                                            parameter.Value = new List<string>() { evaluation.Value };
                                        }
                                        else
                                        {
                                            parameter.Value = new List<string>() { "Error:" + evaluation.Value };
                                        }
                                    }
                                }
                                break;
                            }
                        // The Python branch mirrors the JavaScript branch, using
                        // ExecutePythonScript for evaluation.
                        case DataSourceTypeEnum.Python:
                            {
                                // Select is lazy, and the ToList in the foreach enumerates it
                                // once, so the DTO whose script is rewritten is the same instance
                                // that is added to parameter.DataSource.
                                var python = param.WfParameterPythonDataSource
                                                            .Select(x => new WfParameterPythonDataSourceDto(x));
                                foreach (var dataSource in python.ToList())
                                {
                                    // The global variable values are replaced before the DTO is
                                    // stored, so the stored script already has them filled in.
                                    dataSource.Script = dataSource.Script.ReplaceGVValues(globalVars);
                                    parameter.DataSource.Add(dataSource);

                                    if (parameter.DependsOn.Count == 0 && !hasCustomView)
                                    {
                                        // The returned pair follows the JavaScript convention: Key
                                        // 0 means success, and Value holds the output or the error
                                        // text.
                                        var evaluation = await ExecutePythonScript(dataSource);

                                        // On success the output becomes the only element of the
                                        // value. Otherwise the text is prefixed with "Error:", so
                                        // the field shows the failure instead of staying empty.
                                        if (evaluation.Key == 0)
                                        {
                                            parameter.Value = new List<string>() { evaluation.Value };
                                        }
                                        else
                                        {
                                            parameter.Value = new List<string>() { "Error:" + evaluation.Value };

                                        }
                                    }
                                }
                                break;
                            }
                    }
                }

            }
            catch (Exception ex)
            {
                // The log call is awaited before the rethrow, so the exception is recorded even
                // though the caller also receives it.
                await _loggingService.LogException("ConfigureDatasources()", ex);
                // A bare throw keeps the original stack trace. Callers must handle the exception
                // and any partial changes already made to param and parameter.
                throw;
            }
        }
        #endregion
    }
}
