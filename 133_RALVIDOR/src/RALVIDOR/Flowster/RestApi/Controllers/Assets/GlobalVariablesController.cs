/*
 * Serves an authorized HTTP API for global variables, their attributes and the folders that hold
 * them, including rights lookups, timestamp checks, cloning and bulk import. Most write and
 * single-item read handlers follow the same sequence: load the target through
 * IGlobalVariablesService, read the caller's identity from request headers (UserName, Domain,
 * IsSuperAdminOrMaster, AdminGroupsForUser), ask the service for folder or variable rights, and
 * only then change or return data. Folder and variable creation give the new item one admin group,
 * taken from the header or from the user management service. Imports go through
 * ProcessImportStructure, which walks a folder tree recursively and uses a list of names to decide
 * whether to overwrite a clash or copy it under a timestamp suffix. Failures inside a try block
 * are rethrown as FlowsterException, except in the rights and folder lookups that answer 500 with
 * the message text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Flowster;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Primitives;

namespace RALVIDOR.Flowster.RestApi.Controllers.Assets
{
	/// <summary>
	/// Every action is under api/[controller] and needs an authenticated caller because of the
	/// class-level Authorize. ApiExplorerSettings(IgnoreApi = true) leaves these actions out of
	/// generated API descriptions.
	/// </summary>
	[Route("api/[controller]")]
    [Authorize]
    [ApiExplorerSettings(IgnoreApi = true)]
	public class GlobalVariablesController : Controller
	{
        /// <summary>
        /// Every data read, write and rights check in this controller goes through this service.
        /// </summary>
        IGlobalVariablesService _globalVariablesService;
        /// <summary>
        /// Used only to look up a caller's groups when the AdminGroupsForUser header is missing, in
        /// AddGlobalVariable, AddGVFolder and the two import actions.
        /// </summary>
        IUserManagementService _userManagementService;

        /// <summary>
        /// Both services come from dependency injection and are stored as they are given; no other
        /// state is kept between requests.
        /// </summary>
        public GlobalVariablesController(IGlobalVariablesService globalVariables, IUserManagementService userManagementService)
        {
            this._globalVariablesService = globalVariables;
            this._userManagementService = userManagementService;
        }
        #region Global Variables - Add/Check

        /// <summary>
        /// Adds one attribute to an existing variable. The checks run in a fixed order (model
        /// state, name pattern, parent ID, parent exists, rights, duplicate name), so the first
        /// failing check decides the response code: 400, 404, forbid or 409.
        /// </summary>
        [HttpPost("AddAttribute")]
        public async Task<IActionResult> AddGVAttribute([FromBody]Infrastructure.Models.GVAttributeDto attribute)
        {

            // Fails when model binding could not build a valid GVAttributeDto, for example when
            // the body is not valid JSON for that type.
            if (!ModelState.IsValid)
            {
                return new BadRequestResult();
            }

            // The name must start with an underscore, an ASCII letter or a character in the range
            // À to ſ, followed by any number of those characters or digits. For example "Temp_2"
            // and "_x" pass, while "2Temp", "my-var" and "a b" fail.
            if (string.IsNullOrWhiteSpace(attribute.Name) || !System.Text.RegularExpressions.Regex.IsMatch(attribute.Name, "^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9]*)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                return BadRequest("Request body was incorrect. The attribute name is not valid.");
            }

            // Only negative IDs are rejected here. A zero ID goes on to the lookup below and ends
            // in 404 if no variable has that ID.
            if (attribute.IdGlobalVariable < 0)
            {
                return BadRequest("Request body was incorrect. The attribute's parent variable ID was not set.");

            }

            try
            {
                //check if the parent variable exists
                var variable = await _globalVariablesService.GetGlobalVariable(attribute.IdGlobalVariable);
                // The parent must exist before rights are checked, so an unknown ID gives 404
                // rather than a rights failure.
                if (variable == null)
                {
                    return NotFound("The specified variable could not be found.");
                }

                bool isSuperAdminOrMaster = false;
                // The empty catch turns any header value that fails to convert into false, so only
                // a value that converts to true grants the bypass.
                try { isSuperAdminOrMaster = Convert.ToBoolean(Request.Headers["IsSuperAdminOrMaster"]); } catch { }

                // The acting user and domain come from request headers, not from the authenticated
                // principal. They are passed to the rights check below.
                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                StringValues domain = Request.Headers["Domain"];

                // Null when the AdminGroupsForUser header is missing or blank; the service
                // receives that null as it is.
                List<int> groupIds = GetAdminGroupsForUserFromHeader();
                // Callers flagged as super admin or master skip the rights check. Everyone else
                // needs the service to confirm rights on the parent variable for this user, domain
                // and group list.
                if (!isSuperAdminOrMaster && !(await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, attribute.IdGlobalVariable, groupIds)))
                {
                    return Forbid("Insufficient rights");
                }

                //check if already exists an attribute with the same name
                var existingAttributes = await _globalVariablesService.GetGVAttributes(attribute.IdGlobalVariable);
                // The duplicate test uses string ==, so it is case-sensitive and scoped to this
                // one variable: "Temp" and "temp" can exist side by side, and the same name can
                // appear on other variables.
                if (existingAttributes.Any(x => x.Name == attribute.Name))
                {
                    return Conflict("An attribute with this name already exists.");
                }

                // Copies the request into the service's attribute model. IdGlobalVariable becomes
                // IdGvVariable, and no ID is set because the service assigns one.
                Infrastructure.Models.GlobalVariables.VariableAttributeDto newAttribute = new Infrastructure.Models.GlobalVariables.VariableAttributeDto()
                {
                    Name = attribute.Name,
                    Description = attribute.Description,
                    IdGvVariable = attribute.IdGlobalVariable,
                    Value = attribute.Value,
                    Type = attribute.Type
                };

                // The service takes a list, so the single attribute is wrapped in a one-element
                // list; the parent variable ID is passed separately as well.
                var result = await _globalVariablesService.AddGVAttributes(new List<Infrastructure.Models.GlobalVariables.VariableAttributeDto> { newAttribute }, attribute.IdGlobalVariable);

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                // Any failure from the service, including those after the response-shaping returns
                // above, reaches the caller wrapped in FlowsterException with the original as
                // inner exception.
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Check if a GV exists
        /// </summary>
        /// <param name="variable">the variable name</param>
        /// <returns>True or false</returns>
        [HttpPost]
        [Route("CheckGVNameExists")]
        [Authorize]
        public async Task<IActionResult> CheckGVNameExists([FromBody]Infrastructure.Models.GlobalVariableDto variable)
        {

            // No input check happens here; the whole DTO goes to the service overload that takes a
            // GlobalVariableDto, unlike the string overload used elsewhere in this controller.
            var res = await _globalVariablesService.CheckGVNameExists(variable);
            return new OkObjectResult(res);
        }

        /// <summary>
        /// Check if a GV and a given type are of the same type
        /// </summary>
        /// <param name="gvInfo">1. Global Variable Name, 2. Type to be checked</param>
        /// <returns>True or false</returns>
        [HttpPost]
        [Route("CheckGVSameType")]
        [Authorize]
        public async Task<IActionResult> CheckGVSameType([FromBody]ValueTuple<string, string> gvInfo)
        {
            // The tuple is bound from the JSON body; a blank name or a blank type gives a bare 400
            // without a message.
            if (string.IsNullOrWhiteSpace(gvInfo.Item1) || string.IsNullOrWhiteSpace(gvInfo.Item2))
            {
                return BadRequest();
            }

            var res = await _globalVariablesService.CheckGVSameType(gvInfo.Item1, gvInfo.Item2);
            return new OkObjectResult(res);
        }

        /// <summary>
        /// Check for  type compatibility between GV and GV attribute 
        /// </summary>
        /// <param name="gvAttributeInfo">1. Global Variable Name, 2. GV Attribute Name , 3. Type to be checked</param>
        /// <returns>True or false</returns>
        [HttpPost]
        [Route("CheckGVAttributeSameType")]
        [Authorize]
        public async Task<IActionResult> CheckGVAttributeSameType([FromBody]ValueTuple<string, string, string> gvAttributeInfo)
        {
            // All three parts (variable name, attribute name, type) are required, and any blank
            // one gives a bare 400.
            if ((string.IsNullOrWhiteSpace(gvAttributeInfo.Item1) || string.IsNullOrWhiteSpace(gvAttributeInfo.Item2)) || string.IsNullOrWhiteSpace(gvAttributeInfo.Item3))
            {
                return BadRequest();
            }

            var res = await _globalVariablesService.CheckGVAttributeSameType(gvAttributeInfo.Item1, gvAttributeInfo.Item2, gvAttributeInfo.Item3);
            return new OkObjectResult(res);
        }

        #endregion

        #region Global Variables - Add

        /// <summary>
        /// Creates a variable inside an existing folder. Validation and rights checks come first,
        /// then the admin group assignment is settled, then the service creates the variable with
        /// that group list.
        /// </summary>
        [HttpPost("AddVariable")]
        public async Task<IActionResult> AddGlobalVariable([FromBody]Infrastructure.Models.GlobalVariableDto variable)
        {

            // Unlike AddGVAttribute, this failure returns a message with the 400.
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            // Uses the same name pattern as attributes, so "Temp_2" passes and "2Temp" fails.
            if (string.IsNullOrWhiteSpace(variable.Name) || !System.Text.RegularExpressions.Regex.IsMatch(variable.Name, "^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9]*)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                return BadRequest("Request body was incorrect. The variable name is not valid.");
            }

            try
            {
                //check if folder exists;
                var specifiedFolder = await _globalVariablesService.GetGVFolder(variable.FolderId);

                // A missing folder gives 400 here, whereas a missing parent variable in
                // AddGVAttribute gives 404.
                if (specifiedFolder == null)
                {
                    return BadRequest("The specified folder could not be found.");
                }

                bool isSuperAdminOrMaster = false;
                try { isSuperAdminOrMaster = Convert.ToBoolean(Request.Headers["IsSuperAdminOrMaster"]); } catch { }

                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                StringValues domain = Request.Headers["Domain"];

                List<int> adminGroupIds = GetAdminGroupsForUserFromHeader();
                // Rights are checked on the target folder, not on a variable, because the variable
                // does not exist yet.
                if (!isSuperAdminOrMaster && !(await _globalVariablesService.HasRightsForGVFolderAsync(user, domain, variable.FolderId, adminGroupIds)))
                {
                    // Lack of rights is reported as a 400 with a message rather than a forbid
                    // result.
                    return BadRequest("Insufficient rights");
                }

                // The service call receives only the name, with no folder, so a name used in any
                // folder blocks creation here.
                if (await _globalVariablesService.CheckGVNameExists(variable.Name))
                {
                    return BadRequest("A variable with this name already exists.");
                }

                // The service model locates the folder by its name, so the name is copied from the
                // loaded folder instead of passing FolderId.
                string folderName = specifiedFolder.Name;

                var newGV = new Infrastructure.Models.GlobalVariables.CVariableDto()
                {
                    Name = variable.Name,
                    Description = variable.Description,
                    FolderName = folderName,
                    Type = variable.Type,
                    Value = variable.Value,
                    FileName = variable.FileName
                };

                #region Assigned admin groups propagation

                // Propagation runs only when the request brings no groups (null or empty); a
                // non-empty list from the client is used unchanged.
                if (variable.AssignedAdminGroups == null || (variable.AssignedAdminGroups != null && variable.AssignedAdminGroups.Count == 0))
                {
                    // A caller who is not a super admin and sent no admin group header gets their
                    // groups looked up. The first one of type AdminGroup becomes the variable's
                    // group.
                    if (!isSuperAdminOrMaster && adminGroupIds == null)
                    {
                        var groups = await _userManagementService.GetGroupsForUser(user, false, domain);
                        // The cast inside the lambda throws InvalidCastException if the service
                        // returns an element that is not a GroupContainerDto; the outer catch then
                        // wraps it.
                        var firstGrp = groups.FirstOrDefault(x => ((Infrastructure.Models.Administration.GroupContainerDto)x).GroupType == Infrastructure.Enums.GroupTypeEnum.AdminGroup);
                        if (firstGrp != null)
                        {
                            Infrastructure.Models.Administration.GroupContainerDto groupCheck = firstGrp as Infrastructure.Models.Administration.GroupContainerDto;
                            // The as-cast repeats the type test made in the lambda; a null result
                            // leaves AssignedAdminGroups as the request sent it.
                            if (groupCheck != null)
                            {
                                // When the first admin group is named "SuperAdmins", nothing is
                                // assigned and the list stays null or empty.
                                if (groupCheck.Name != "SuperAdmins")
                                {
                                    variable.AssignedAdminGroups = new List<int> { firstGrp.Id };
                                }
                            }
                        }
                    }
                    else if (adminGroupIds?.Count > 0)
                    {
                        // Takes the first header group ID that is not 1. For a header of "1,7,9"
                        // this picks 7; for a header of just "1", FirstOrDefault returns 0, so the
                        // list becomes {0}. This branch also runs for super admins who send the
                        // header.
                        int firstAdminGroup = adminGroupIds.FirstOrDefault(a => a != 1);
                        variable.AssignedAdminGroups = new List<int>() { firstAdminGroup };
                    }
                }

                #endregion

                // The same list is set on the model and also passed as a separate argument below,
                // so both carry the same groups.
                newGV.AssignedAdminGroups = variable.AssignedAdminGroups;

                // The service result is returned as-is in the 200 body.
                var result = await _globalVariablesService.AddGlobalVariable(newGV, variable.AssignedAdminGroups);

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Imports a whole folder tree. The body is a tuple of root folders and a list of names to
        /// overwrite, in the form "Var" or "Var.Attr". Everything created is given at most one
        /// admin group.
        /// </summary>
        [HttpPost("ImportStructure")]
        public async Task<IActionResult> ImportStructureAsync([FromBody]ValueTuple<List<Infrastructure.Models.GlobalVariables.CFolderDto>, List<string>> structure)
        {
            try
            {
                bool isSuperAdminOrMaster = false;
                if (Request.Headers.ContainsKey("IsSuperAdminOrMaster"))
                {
                    // A value that does not parse leaves the flag false. Unlike Convert.ToBoolean
                    // elsewhere, a bad value never throws here.
                    bool.TryParse(Request.Headers["IsSuperAdminOrMaster"], out isSuperAdminOrMaster);
                }
                List<int> assignedAdminGroups = null;
                // Super admins skip group resolution, so the list stays null and becomes empty
                // below, and imported items get no admin group.
                if (!isSuperAdminOrMaster)
                {
                    assignedAdminGroups = GetAdminGroupsForUserFromHeader();

                    #region Assigned admin groups propagation

                    // This fallback takes the first AdminGroup-type group without the
                    // "SuperAdmins" name test or the skip of ID 1 used in AddGlobalVariable and
                    // AddGVFolder. If the user has no admin group, the list stays null.
                    if (assignedAdminGroups == null)
                    {
                        string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                        StringValues domain = Request.Headers["Domain"];
                        var groups = await _userManagementService.GetGroupsForUser(user, false, domain);
                        var firstGrp = groups.FirstOrDefault(x => ((Infrastructure.Models.Administration.GroupContainerDto)x).GroupType == Infrastructure.Enums.GroupTypeEnum.AdminGroup);
                        if (firstGrp != null)
                        {
                            assignedAdminGroups = new List<int>();
                            assignedAdminGroups.Add(firstGrp.Id);
                        }
                    }
                    else if (assignedAdminGroups.Count > 1)
                    {
                        // Keeps only the first header group: "4,8,15" becomes {4}. Any ID 1 in the
                        // header is kept here if it comes first.
                        assignedAdminGroups.RemoveRange(1, assignedAdminGroups.Count - 1);
                    }

                    #endregion
                }
                // ProcessImportStructure assigns this list to every created folder and variable,
                // so it is never passed as null.
                if (assignedAdminGroups == null)
                {
                    assignedAdminGroups = new List<int>();
                }
                // Returns true once every folder is processed; any failure throws instead, so a
                // false result does not occur on this path.
                var result = await ProcessImportStructure(structure.Item1, structure.Item2, assignedAdminGroups);

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Imports the posted folder's contents into an existing folder whose ID is in the route.
        /// The posted folder itself is not created: its variables are placed directly in the
        /// target, and its subfolders become children of the target.
        /// </summary>
        [HttpPost("Import/{folder}")]
        public async Task<IActionResult> ImportAsync([FromBody]ValueTuple<Infrastructure.Models.GlobalVariables.CFolderDto, List<string>> structure, int folder)
        {
            try
            {
                // Each entry names either a variable ("Var") or one attribute of a variable
                // ("Var.Attr"); anything listed is overwritten on a clash instead of being copied
                // under a new name.
                List<string> overwrites = structure.Item2;

                // The flag parsing and group resolution below repeat ImportStructureAsync, so both
                // imports assign the same single group.
                bool isSuperAdminOrMaster = false;
                if (Request.Headers.ContainsKey("IsSuperAdminOrMaster"))
                {
                    bool.TryParse(Request.Headers["IsSuperAdminOrMaster"], out isSuperAdminOrMaster);
                }
                List<int> assignedAdminGroups = null;
                if (!isSuperAdminOrMaster)
                {
                    assignedAdminGroups = GetAdminGroupsForUserFromHeader();

                    #region Assigned admin groups propagation

                    if (assignedAdminGroups == null)
                    {
                        string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                        StringValues domain = Request.Headers["Domain"];
                        var groups = await _userManagementService.GetGroupsForUser(user, false, domain);
                        var firstGrp = groups.FirstOrDefault(x => ((Infrastructure.Models.Administration.GroupContainerDto)x).GroupType == Infrastructure.Enums.GroupTypeEnum.AdminGroup);
                        if (firstGrp != null)
                        {
                            assignedAdminGroups = new List<int>();
                            assignedAdminGroups.Add(firstGrp.Id);
                        }
                    }
                    else if (assignedAdminGroups.Count > 1)
                    {
                        assignedAdminGroups.RemoveRange(1, assignedAdminGroups.Count - 1);
                    }

                    #endregion
                }
                if (assignedAdminGroups == null)
                {
                    assignedAdminGroups = new List<int>();
                }

                // There is no null check on the result; an unknown folder ID makes the later
                // targetFolder.Name access throw, and the catch wraps that in FlowsterException.
                var targetFolder = await _globalVariablesService.GetGVFolder(folder);
                // Only the direct variables and subfolders of the posted folder are read; the
                // posted folder's own name and description are ignored.
                var variables = structure.Item1.Variables;
                var subFolders = structure.Item1.SubFolders;

                if (variables != null && variables.Count > 0)
                {
                    foreach (var variable in variables)
                    {
                        // -1 remains as the variable ID if no ID is found below; attribute writes
                        // then receive -1.
                        int newGlobalVariableId = -1;

                        // Every imported variable is moved into the target folder by name,
                        // whatever folder it named in the payload.
                        variable.FolderName = targetFolder.Name;

                        bool gvOverwrite = false;
                        // Existence is checked by name alone, across all folders.
                        var resultNew = await _globalVariablesService.CheckGVNameExists(variable.Name);

                        // A name clash has two outcomes: overwrite when the exact name is listed
                        // in overwrites, otherwise create a copy with a timestamp suffix. A name
                        // without a clash is simply created.
                        if (resultNew)
                        {
                            //GV already exists
                            if (overwrites.FirstOrDefault(o => o == variable.Name) != null)
                            {
                                // The existing variable's ID is needed so that overwritten
                                // attributes are attached to it; if the by-name lookup returns
                                // nothing, the ID falls back to -1.
                                newGlobalVariableId = (await _globalVariablesService.GetGlobalVariablesByNames(new List<string> { variable.Name })).FirstOrDefault()
                                    ?.Id ?? -1;
                                //OVERWRITE Variable
                                var editGV = await _globalVariablesService.EditGvValueByNameAsync(variable);
                                // Attributes are examined one by one below only for overwritten
                                // variables; new and renamed variables are handed to
                                // AddGlobalVariable whole.
                                gvOverwrite = true;
                            }
                            else
                            {
                                // The "ddHHssfff" suffix is day, hour, second and millisecond with
                                // no minutes. For example day 5, hour 14, second 07 and
                                // millisecond 123 give "Var_c051407123".
                                variable.Name = variable.Name + "_c" + (DateTime.Now.ToString("ddHHssfff"));

                                // New and renamed variables get the single resolved admin group,
                                // or an empty list for super admins.
                                variable.AssignedAdminGroups = assignedAdminGroups;

                                newGlobalVariableId = await _globalVariablesService.AddGlobalVariable(variable, variable.AssignedAdminGroups);
                            }
                        }
                        else
                        {
                            variable.AssignedAdminGroups = assignedAdminGroups;

                            newGlobalVariableId = await _globalVariablesService.AddGlobalVariable(variable, variable.AssignedAdminGroups);
                        }

                        if (gvOverwrite)
                        {
                            var gvAttributes = variable.Attributes;

                            // Attributes are walked only in the overwrite case; a null Attributes
                            // list would throw here and be wrapped by the catch.
                            foreach (var gvAttribute in gvAttributes)
                            {
                                // The lookup uses the variable's name, which is the existing one,
                                // since overwritten variables keep their name.
                                var attributeExists = await _globalVariablesService.CheckGVAttribute(variable.Name, gvAttribute.Name);
                                if (attributeExists)
                                {
                                     //если конкретный атрибут в перезаписи, переписываем, если нет - создаем с суффиксом 
                                    if (overwrites.Any(a => a == variable.Name + "." + gvAttribute.Name))
                                    {
                                        // The ID of the existing variable is set on the attribute
                                        // so the by-name edit writes into that variable.
                                        gvAttribute.IdGvVariable = newGlobalVariableId;
                                        var editGV = await _globalVariablesService.EditGVAttributeByName(gvAttribute, variable.Name, gvAttribute.Name);
                                    }
                                    else
                                    {
                                        // An unlisted clashing attribute is added as a copy with
                                        // the same timestamp suffix pattern as variables, for
                                        // example "Attr_c051407123".
                                        gvAttribute.Name = gvAttribute.Name + "_c" + (DateTime.Now.ToString("ddHHssfff"));
                                        var importGVA = await _globalVariablesService.AddGVAttributes(new List<Infrastructure.Models.GlobalVariables.VariableAttributeDto> { gvAttribute }, newGlobalVariableId);
                                    }
                                }
                                else
                                {
                                    // An attribute that does not exist yet on the overwritten
                                    // variable is simply added to it.
                                    var importGVA = await _globalVariablesService.AddGVAttributes(new List<Infrastructure.Models.GlobalVariables.VariableAttributeDto> { gvAttribute }, newGlobalVariableId);
                                }
                            }
                        }
                    }
                }

                // Subfolders are handed to the recursive importer with ParentName set to the
                // target's name, so any of them that does not exist yet is created under the
                // target.
                if (subFolders != null && subFolders.Count > 0)
                {
                    foreach (var subfolder in subFolders)
                    {
                        subfolder.ParentName = targetFolder.Name;
                    }
                    // The returned flag is not inspected; errors surface as exceptions instead.
                    var result = await ProcessImportStructure(subFolders, structure.Item2, assignedAdminGroups);
                }

                // Reports true after all variables and subfolders are processed; failures never
                // reach here because they throw.
                return new OkObjectResult(true);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        /// <summary>
        /// Walks the folder list depth-first: for each folder it creates the folder (and, if
        /// needed, its immediate parent), imports its variables with the same overwrite-or-copy
        /// rules as ImportAsync, and then recurses into SubFolders. Recursion ends at a folder
        /// whose SubFolders list is empty.
        /// </summary>
        private async Task<bool> ProcessImportStructure(List<Infrastructure.Models.GlobalVariables.CFolderDto> structure, List<string> overwrites, List<int> assignedAdminGroups)
        {
            foreach (var folder in structure)
            {

                try
                {
                    // Folder existence is checked by name, with -1 as the second argument where
                    // EditGVFolder passes the folder's own ID.
                    var resultGVFolder = await _globalVariablesService.CheckGVFolderExists(folder.Name, -1);

                    // An existing folder with the same name is reused as it is; its variables are
                    // still imported, but the folder's description and groups are not updated.
                    if (!resultGVFolder)
                    {
                        //Add

                        folder.AssignedAdminGroups = assignedAdminGroups;

                        string parentNameFolder = folder.ParentName;
                        // Only one missing ancestor is created: a parent named by ParentName is
                        // added as a root-level folder with an empty description, and no
                        // grandparent is looked up.
                        if (!string.IsNullOrWhiteSpace(parentNameFolder))
                        {
                            var resultGVFolderParent = await _globalVariablesService.CheckGVFolderExists(parentNameFolder, -1);

                            if (!resultGVFolderParent)
                            {
                                var parentFolder = new Infrastructure.Models.GlobalVariables.CFolderDto();
                                parentFolder.AssignedAdminGroups = assignedAdminGroups;

                                parentFolder.Name = folder.ParentName;
                                parentFolder.Description = "";

                                // Creating the parent before the child lets the child's ParentName
                                // refer to an existing folder when the child is added next.
                                var resultParent = await _globalVariablesService.AddGlobalVariableFolder(parentFolder);
                            }
                        }
                        // The new folder is added after its parent so that its ParentName can be
                        // resolved.
                        var result2 = await _globalVariablesService.AddGlobalVariableFolder(folder);
                    }

                    // Unlike ImportAsync, FolderName is not set on the variables here, so each
                    // keeps the folder name it carried in the payload. A null Variables list would
                    // throw and be wrapped.
                    foreach (var variable in folder.Variables)
                    {
                        int newGlobalVariableId = -1;

                        bool gvOverwrite = false;
                        // The clash handling below mirrors ImportAsync: a listed name is
                        // overwritten, an unlisted clash gets a "_c" timestamp suffix, and a new
                        // name is created.
                        var resultNew = await _globalVariablesService.CheckGVNameExists(variable.Name);

                        if (resultNew)
                        {
                            //GV already exists
                            //с конкретным именем GV - перезаписываем
                            if (overwrites.FirstOrDefault(o => o == variable.Name) != null)
                            {
                                // The existing variable's ID is used for attributes added or
                                // edited during the overwrite; it falls back to -1 if the by-name
                                // lookup returns nothing.
                                newGlobalVariableId = (await _globalVariablesService.GetGlobalVariablesByNames(new List<string> { variable.Name })).FirstOrDefault()
                                    ?.Id ?? -1;
                                //OVERWRITE Variable
                                var editGV = await _globalVariablesService.EditGvValueByNameAsync(variable);
                                gvOverwrite = true;
                            }
                            else
                            {
                                //не в перезаписи
                                variable.Name = variable.Name + "_c" + (DateTime.Now.ToString("ddHHssfff"));

                                variable.AssignedAdminGroups = assignedAdminGroups;

                                // The renamed copy is created with the resolved group list and its
                                // returned ID is stored, though attributes are only processed
                                // below when overwriting.
                                newGlobalVariableId = await _globalVariablesService.AddGlobalVariable(variable, variable.AssignedAdminGroups);
                            }
                        }
                        else
                        {
                            variable.AssignedAdminGroups = assignedAdminGroups;

                            newGlobalVariableId = await _globalVariablesService.AddGlobalVariable(variable, variable.AssignedAdminGroups);
                        }

                        if (gvOverwrite)
                        {
                            var gvAttributes = variable.Attributes;

                            foreach (var gvAttribute in gvAttributes)
                            {
                                // Attribute handling matches ImportAsync: a listed "Var.Attr" is
                                // edited, an unlisted clash is added under a suffixed name, and a
                                // missing one is added.
                                var attributeExists = await _globalVariablesService.CheckGVAttribute(variable.Name, gvAttribute.Name);
                                if (attributeExists)
                                {
                                     //если конкретный атрибут в перезаписи, переписываем, если нет - создаем с суффиксом 
                                    if (overwrites.Any(a => a == variable.Name + "." + gvAttribute.Name))
                                    {
                                        gvAttribute.IdGvVariable = newGlobalVariableId;
                                        var editGV = await _globalVariablesService.EditGVAttributeByName(gvAttribute, variable.Name, gvAttribute.Name);
                                    }
                                    else
                                    {
                                        gvAttribute.Name = gvAttribute.Name + "_c" + (DateTime.Now.ToString("ddHHssfff"));
                                        var importGVA = await _globalVariablesService.AddGVAttributes(new List<Infrastructure.Models.GlobalVariables.VariableAttributeDto> { gvAttribute }, newGlobalVariableId);
                                    }
                                }
                                else
                                {
                                    //ATTRIBUTE DOESN'T EXIST
                                    var importGVA = await _globalVariablesService.AddGVAttributes(new List<Infrastructure.Models.GlobalVariables.VariableAttributeDto> { gvAttribute }, newGlobalVariableId);
                                }


                            }
                        }

                    }

                    // Recursion uses the same overwrite list and group list at every depth; a
                    // folder with a null SubFolders list would throw at the foreach.
                    var result = await ProcessImportStructure(folder.SubFolders, overwrites, assignedAdminGroups);
                }
                catch (Exception e)
                {
                    // Because each recursion level has this catch, an error raised deep in the
                    // tree arrives wrapped in FlowsterException once per level it passes through.
                    throw new FlowsterException(e.Message, e);
                }
            }
            // Reached only when every folder at this level, and all of its subfolders, was
            // processed without an exception.
            return true;
        }

        /// <summary>
        /// The body is a key/value pair whose Value and Key are passed to the service in that order
        /// (Value first). No rights check is made here.
        /// </summary>
        [HttpPost("ComputeGlobalVariable")]
        public async Task<IActionResult> ComputeGlobalVariable([FromBody]KeyValuePair<int, string> variable)
        {
            try
            {
                var result = await _globalVariablesService.ComputeGlobalVariable(variable.Value, variable.Key);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        #endregion

        #region Global Variables - Folder Add/Check
        /// <summary>
        /// Creates a folder, at the root or under a parent given by ID. The name must be unused;
        /// when a parent is given, it must exist and the caller needs rights on it. Admin groups
        /// are then settled the same way as for new variables.
        /// </summary>
        [HttpPost("AddFolder")]
        public async Task<IActionResult> AddGVFolder([FromBody]Infrastructure.ViewModels.GVFolderVM folder)
        {

            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            // These headers are read before the try block, so a failure in DecodeUser is not
            // wrapped in FlowsterException.
            string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
            StringValues domain = Request.Headers["Domain"];

            try
            {
                //check if folder already exists
                var result = await _globalVariablesService.CheckGVFolderExists(folder.Name, -1);
                // Folder names must be unique overall, not just within a parent, since the check
                // takes only the name.
                if (result)
                {
                    return BadRequest("A folder with this name already exists.");
                }

                // Stays null for a root folder; a parent's name is stored instead of its ID.
                string folderName = null;
                //check if parent is set
                List<int> adminGroupIds = GetAdminGroupsForUserFromHeader();
                // The super-admin flag is read only inside the parent branch below, so for a root
                // folder it stays false and the group lookup below treats the caller as not a
                // super admin.
                bool isSuperAdminOrMaster = false;
                if (folder.ParentId != null)
                {
                    var specifiedFolder = await _globalVariablesService.GetGVFolder(folder.ParentId.Value);

                    if (specifiedFolder == null)
                    {
                        return BadRequest("The specified parent folder could not be found.");
                    }

                    try { isSuperAdminOrMaster = Convert.ToBoolean(Request.Headers["IsSuperAdminOrMaster"]); } catch { }

                    // Rights are checked on the parent folder, since the new folder does not exist
                    // yet.
                    if (!isSuperAdminOrMaster && !(await _globalVariablesService.HasRightsForGVFolderAsync(user, domain, folder.ParentId.Value, adminGroupIds)))
                    {
                        return BadRequest("Insufficient rights");
                    }

                    folderName = specifiedFolder.Name;
                }

                var newGVFolder = new Infrastructure.Models.GlobalVariables.CFolderDto()
                {
                    Name = folder.Name,
                    Description = folder.Description,
                    ParentName = folderName
                };

                #region Assigned admin groups propagation

                // Same propagation as AddGlobalVariable, except the result of the as-cast is not
                // checked for null before its Name is read.
                if (folder.AssignedAdminGroups == null || (folder.AssignedAdminGroups != null && folder.AssignedAdminGroups.Count == 0))
                {
                    if (!isSuperAdminOrMaster && adminGroupIds == null)
                    {
                        var groups = await _userManagementService.GetGroupsForUser(user, false, domain);
                        var firstGrp = groups.FirstOrDefault(x => ((Infrastructure.Models.Administration.GroupContainerDto)x).GroupType == Infrastructure.Enums.GroupTypeEnum.AdminGroup);
                        if (firstGrp != null)
                        {
                            Infrastructure.Models.Administration.GroupContainerDto groupCheck = firstGrp as Infrastructure.Models.Administration.GroupContainerDto;
                            if (groupCheck.Name != "SuperAdmins")
                            {
                                folder.AssignedAdminGroups = new List<int> { firstGrp.Id };
                            }
                        }
                    }
                    else if (adminGroupIds?.Count > 0)
                    {
                        // Picks the first header group ID other than 1; a header of "1,4" gives
                        // {4}, and a header of just "1" gives {0}.
                        int firstAdminGroup = adminGroupIds.FirstOrDefault(a => a != 1);
                        folder.AssignedAdminGroups = new List<int>() { firstAdminGroup };
                    }
                }
                #endregion

                newGVFolder.AssignedAdminGroups = folder.AssignedAdminGroups;

                var addResult = await _globalVariablesService.AddGlobalVariableFolder(newGVFolder);

                // The service's numeric result is turned into a boolean: any value above zero
                // means the folder was created.
                return new OkObjectResult(addResult > 0);

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        
        #endregion

        #region Global Variables - List

        /// <summary>
        /// Lists the attributes of one variable after checking the variable exists and, for callers
        /// who are not super admins, that they have rights on it.
        /// </summary>
        [HttpGet("Attributes/{gvId}")]
        public async Task<IActionResult> GetGVAttributes(int gvId)
        {
            try
            {
                var variable = await _globalVariablesService.GetGlobalVariable(gvId);
                if (variable == null)
                {
                    return NotFound("The specified variable could not be found.");
                }

                bool isSuperAdminOrMaster = false;
                try { isSuperAdminOrMaster = Convert.ToBoolean(Request.Headers["IsSuperAdminOrMaster"]); } catch { }
                if (!isSuperAdminOrMaster)
                {
                    string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                    StringValues domain = Request.Headers["Domain"];

                    List<int> adminGroupIds = GetAdminGroupsForUserFromHeader();
                    bool hasRightsForGlobalVariable = await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, gvId, adminGroupIds);
                    if (!hasRightsForGlobalVariable)
                    {
                        return Forbid("Insufficient rights");
                    }
                }

                // Attributes are returned as the service gives them, without being mapped to
                // another model.
                var result = await _globalVariablesService.GetGVAttributes(gvId);

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        /// <summary>
        /// Parses the AdminGroupsForUser header into integers: "3,5,,8" becomes [3, 5, 8] because
        /// empty entries are dropped, and Convert.ToInt32 accepts surrounding spaces, so "3, 5"
        /// becomes [3, 5]. A missing or blank header gives null, which callers treat as having no
        /// header.
        /// </summary>
        private List<int> GetAdminGroupsForUserFromHeader()
        {
            try
            {
                List<int> adminGroupIds = null;

                if (Request.Headers.ContainsKey("AdminGroupsForUser"))
                {
                    string groupIds = Request.Headers["AdminGroupsForUser"];
                    if (!string.IsNullOrWhiteSpace(groupIds))
                    {
                        // A non-numeric entry such as "3,x" makes Convert.ToInt32 throw; the catch
                        // below wraps it, so the calling action fails instead of ignoring the bad
                        // entry.
                        adminGroupIds = groupIds.Split(",", StringSplitOptions.RemoveEmptyEntries).Select(a => Convert.ToInt32(a)).ToList();
                    }
                }

                return adminGroupIds;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Lists the variables of one folder. Here the super-admin flag comes from the query
        /// string, not the header, and it is only passed to the listing; the rights check above it
        /// runs for every caller, with null groups.
        /// </summary>
        [HttpGet("GlobalVariables/{folderId}")]
        public async Task<IActionResult> GetGlobalVariables(int folderId, [FromQuery]bool isSuperAdminOrMaster)
        {
            try
            {
                var specifiedFolder = await _globalVariablesService.GetGVFolder(folderId);

                if (specifiedFolder == null)
                {
                    return NotFound("The specified folder could not be found.");
                }

                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                StringValues domain = Request.Headers["Domain"];

                if (!(await _globalVariablesService.HasRightsForGVFolderAsync(user, domain, folderId, null)))
                {
                    return Forbid("Insufficient rights");
                }

                string folderName = specifiedFolder.Name;

                // The empty string is passed where other listings pass the AdminGroupsForUser
                // header.
                var globalVariables = await _globalVariablesService.GetGlobalVariablesForUserPerFolder(folderName, user, domain, isSuperAdminOrMaster, "");

                // Select is lazy, so the conversion below runs when the response is serialized.
                // Values of Text variables are passed through Encrypt.WithAES before being
                // returned, and the service objects' Value is overwritten in the process.
                // GetGlobalVariable passes Text values through Decrypt.WithAES instead.
                var gvs = globalVariables.Select(x =>
                    {
                        if (x.Type == Infrastructure.Enums.GlobalVariableType.Text)
                          x.Value = RALVIDOR.Helpers.Cryptography.Encrypt.WithAES(x.Value, Globals.GetString(Globals.lsb));

                        return new Infrastructure.Models.GlobalVariableDto()
                                    {
                                        Id = x.Id,
                                        Name = x.Name,
                                        Description = x.Description,
                                        Value = x.Value,
                                        Type = x.Type,
                                        FolderName = x.FolderName
                                    };
                    });
                if (gvs != null)
                {
                    return new OkObjectResult(gvs);
                }
                else
                {
                    return NoContent();
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the variables matching the given names, or 204 if the service returns null. No
        /// rights check is made here.
        /// </summary>
        [HttpPost("GetGlobalVariablesByNames")]
        public async Task<IActionResult> GetGlobalVariablesByNames([FromBody]List<string> gvNames)
        {
            try
            {
                var gvs = await _globalVariablesService.GetGlobalVariablesByNames(gvNames);

                if (gvs != null)
                {
                    return new OkObjectResult(gvs);
                }
                else
                {
                    return NoContent();
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns attribute values for the given variable names, or 204 if the service returns
        /// null. No rights check is made.
        /// </summary>
        [HttpPost("GetGVAttributeValues")]
        public async Task<IActionResult> GetGVAttributeValues([FromBody]List<string> gvNames)
        {
            try
            {
                var gvs = await _globalVariablesService.GetGVAttributeValues(gvNames);

                if (gvs != null)
                {
                    return new OkObjectResult(gvs);
                }
                else
                {
                    return NoContent();
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The folder name is bound from the JSON body as a string. The raw AdminGroupsForUser
        /// header is passed on unparsed, unlike the rights checks, which use
        /// GetAdminGroupsForUserFromHeader.
        /// </summary>
        [HttpPost("GetGlobalVariablesForFolderName")]
        public async Task<IActionResult> GetGlobalVariablesForFolderName([FromBody]string name, [FromQuery]bool isSuperAdminOrMaster)
        {
            try
            {
                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                StringValues domain = Request.Headers["Domain"];
                StringValues groupIds = Request.Headers["AdminGroupsForUser"];

                var gvs = await _globalVariablesService.GetGlobalVariablesForUserPerFolder(name, user, domain, isSuperAdminOrMaster, groupIds);

                if (gvs != null)
                {
                    return new OkObjectResult(gvs);
                }
                else
                {
                    return NoContent();
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Projects the user's visible folders into view models with ID, name, description and
        /// parent name; admin groups are not included.
        /// </summary>
        [HttpGet("Folders")]
        public async Task<IActionResult> GetGVFolders([FromQuery]bool isSuperAdminOrMaster)
        {
            // Headers are read outside the try, so errors here are not wrapped.
            string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
            StringValues domain = Request.Headers["Domain"];
            StringValues groupIds = Request.Headers["AdminGroupsForUser"];
            try
            {
                var gvFolders = await _globalVariablesService.GetGVFoldersForUser(user, domain, isSuperAdminOrMaster, groupIds);
                var gvFoldersDtos = gvFolders.Select(x => new Infrastructure.ViewModels.GVFolderVM()
                {
                    Id = x.ID,
                    Name = x.Name,
                    Description = x.Description,
                    ParentName = x.ParentName
                });

                if (gvFoldersDtos != null)
                {
                    return new OkObjectResult(gvFoldersDtos);
                }
                else
                {
                    return NoContent();
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        /// <summary>
        /// Returns whatever GetAllAsync produces for this user, domain and query flag. No groups
        /// header is passed.
        /// </summary>
        [HttpGet("all")]
        public async Task<IActionResult> GetAllAsync([FromQuery] bool isSuperAdminOrMaster)
        {
            string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
            StringValues domain = Request.Headers["Domain"];

            try
            {
                var gvFolders = await _globalVariablesService.GetAllAsync(user, domain, isSuperAdminOrMaster);

                return new OkObjectResult(gvFolders);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the admin groups of a folder, but only if that folder is among those visible to
        /// the caller; otherwise 204. Errors become a 500 whose body is the message followed by the
        /// inner exception text.
        /// </summary>
        [HttpGet("GetGVFolderRights/{id}")]
        public async Task<IActionResult> GetGVFolderRights(int id, [FromQuery]bool isSuperAdminOrMaster)
        {
            try
            {
                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                StringValues domain = Request.Headers["Domain"];
                List<Infrastructure.Models.GlobalVariables.CFolderDto> gvFolders = await _globalVariablesService.GetGVFoldersForUser(user, domain, isSuperAdminOrMaster, "");
                var gvFolder = gvFolders.FirstOrDefault(a => a.ID == id);
                if (gvFolder != null)
                    return new OkObjectResult(gvFolder.AssignedAdminGroups);
                else
                    return NoContent();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message + " " + e.InnerException);
            }
        }

        /// <summary>
        /// Returns the admin groups of a variable with no rights check. If the variable is not
        /// found, reading AssignedAdminGroups on null throws, and the catch answers 500.
        /// </summary>
        [HttpGet("GetGVRights/{id}")]
        public async Task<IActionResult> GetGVRights(int id)
        {
            try
            {
                Infrastructure.Models.GlobalVariables.CVariableDto gvVariable = await _globalVariablesService.GetGlobalVariable(id);
                return new OkObjectResult(gvVariable.AssignedAdminGroups);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message + " " + e.InnerException);
            }
        }

        /// <summary>
        /// parentName has no binding attribute, so as a simple type it is taken from the query
        /// string. The filter uses exact string equality on ParentName, applied in memory after
        /// fetching all visible folders.
        /// </summary>
        [HttpGet("GetGVSubFolders")]
        public async Task<IActionResult> GetGVSubFolders(string parentName, [FromQuery]bool isSuperAdminOrMaster)
        {
            string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
            StringValues domain = Request.Headers["Domain"];
            StringValues adminGroupIds = Request.Headers["AdminGroupsForUser"];
            try
            {
                var gvFolders = await _globalVariablesService.GetGVFoldersForUser(user, domain, isSuperAdminOrMaster, adminGroupIds);
                gvFolders = gvFolders.Where(a => a.ParentName == parentName).ToList();
                if (gvFolders != null)
                {
                    return new OkObjectResult(gvFolders);
                }
                else
                {
                    return NoContent();
                }
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message + " " + e.InnerException);
            }
        }

        /// <summary>
        /// Root folders are those whose ParentName equals the empty string; a folder whose
        /// ParentName is null does not match this filter.
        /// </summary>
        [HttpGet("GetGVRootFolders")]
        public async Task<IActionResult> GetGVRootFolders([FromQuery]bool isSuperAdminOrMaster)
        {
            string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
            StringValues domain = Request.Headers["Domain"];
            StringValues adminGroupIds = Request.Headers["AdminGroupsForUser"];
            try
            {
                var gvFolders = await _globalVariablesService.GetGVFoldersForUser(user, domain, isSuperAdminOrMaster, adminGroupIds);
                gvFolders = gvFolders.Where(a => a.ParentName == "").ToList();
                if (gvFolders != null)
                {
                    return new OkObjectResult(gvFolders);
                }
                else
                {
                    return NoContent();
                }
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message + " " + e.InnerException);
            }
        }

        /// <summary>
        /// Returns a list holding the visible folder with this ID, or an empty list if the caller
        /// cannot see it.
        /// </summary>
        [HttpGet("GetGVFoldersById")]
        public async Task<IActionResult> GetGVFoldersById(int id, [FromQuery]bool isSuperAdminOrMaster)
        {
            string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
            StringValues domain = Request.Headers["Domain"];
            StringValues groupAdminIds = Request.Headers["AdminGroupsForUser"];
            try
            {
                var gvFolders = await _globalVariablesService.GetGVFoldersForUser(user, domain, isSuperAdminOrMaster, groupAdminIds);
                gvFolders = gvFolders.Where(a => a.ID == id).ToList();
                if (gvFolders != null)
                {
                    return new OkObjectResult(gvFolders);
                }
                else
                {
                    return NoContent();
                }
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message + " " + e.InnerException);
            }
        }


        /// <summary>
        /// Returns all folders visible to the caller, passing the empty string for groups as
        /// GetGlobalVariables does.
        /// </summary>
        [HttpGet("GetGlobalVariableFolders")]
        public async Task<IActionResult> GetGlobalVariableFolders([FromQuery]bool isSuperAdminOrMaster)
        {
            string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
            StringValues domain = Request.Headers["Domain"];


            try
            {
                var gvFolders = await _globalVariablesService.GetGVFoldersForUser(user, domain, isSuperAdminOrMaster, "");

                return new OkObjectResult(gvFolders);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        #endregion

        #region Global Variables - Delete/Exists

        /// <summary>
        /// Deletes an attribute by ID. Rights are checked on the attribute's owning variable
        /// (IdGvVariable), not on the attribute itself.
        /// </summary>
        [HttpDelete("Attribute/{id}")]
        public async Task<IActionResult> DeleteGVAttribute(int id)
        {
            try
            {
                //check if the attribute exists
                var att = await _globalVariablesService.GetGVAttribute(id);
                if (att == null)
                {
                    return NotFound("The specified attribute could not be found.");
                }

                bool isSuperAdminOrMaster = false;
                try { isSuperAdminOrMaster = Convert.ToBoolean(Request.Headers["IsSuperAdminOrMaster"]); } catch { }

                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                StringValues domain = Request.Headers["Domain"];

                List<int> groupIds = GetAdminGroupsForUserFromHeader();
                if (!isSuperAdminOrMaster && !(await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, att.IdGvVariable, groupIds)))
                {
                    return Forbid("Insufficient rights");
                }

                var result = await _globalVariablesService.DeleteGVAttribute(id);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Deletes a variable after checking it exists and that the caller is a super admin or has
        /// rights on it. The loaded variable object, not just the ID, is passed to the service.
        /// </summary>
        [HttpDelete("DeleteGlobalVariable/{gvId}")]
        public async Task<IActionResult> DeleteGlobalVariable(int gvId)
        {
            try
            {
                //check if the variable exists
                var gv = await _globalVariablesService.GetGlobalVariable(gvId);
                if (gv == null)
                {
                    return NotFound("The specified global variable could not be found.");
                }

                bool isSuperAdminOrMaster = false;
                try { isSuperAdminOrMaster = Convert.ToBoolean(Request.Headers["IsSuperAdminOrMaster"]); } catch { }

                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                StringValues domain = Request.Headers["Domain"];

                List<int> groupIds = GetAdminGroupsForUserFromHeader();
                if (!isSuperAdminOrMaster && !(await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, gv.Id, groupIds)))
                {
                    return Forbid("Insufficient rights");
                }

                var result = await _globalVariablesService.DeleteVariable(gv);

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns an empty list instead of 204 when there are no timestamps, so callers always get
        /// an array. A null result from the service would throw at Count and be wrapped.
        /// </summary>
        [HttpGet("GetTimestampsForGlobalVariable/{globalVariableId}")]
        public async Task<IActionResult> GetTimestampsForGlobalVariable(int globalVariableId)
        {
            try
            {
                var timestamps = await _globalVariablesService.GetTimestampsForGlobalVariable(globalVariableId);

                if (timestamps.Count > 0)
                {
                    return new OkObjectResult(timestamps);
                }
                return new OkObjectResult(new List<string>());
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Passes the route ID to the service and returns its boolean; no rights check is made.
        /// </summary>
        [HttpPost("AssignTimestampSourceVariables/{timestampId}")]
        public async Task<IActionResult> AssignTimestampSourceVariables(int timestampId)
        {
            try
            {
                bool assigned = await _globalVariablesService.AssignTimestampSourceVariables(timestampId);

                return new OkObjectResult(assigned);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Tuple is a reference type, so a missing body leaves gvInfo null and reading Item1
        /// throws, which the catch wraps. Items go to the service in order.
        /// </summary>
        [HttpPost("UpdateGVNameInWorkflowSource")]
        public async Task<IActionResult> UpdateGVNameInWorkflowSource([FromBody]Tuple<string, string, int> gvInfo)
        {
            try
            {
                bool result = await _globalVariablesService.UpdateGVNameInWorkflowSource(gvInfo.Item1, gvInfo.Item2, gvInfo.Item3);

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        /// <summary>
        /// Unlike the neighbouring checks, there is no super-admin bypass here; the rights check
        /// runs for every caller with null groups.
        /// </summary>
        [HttpGet("HasAssignedTimestamps/{globalVariableId}")]
        public async Task<IActionResult> HasAssignedTimestampsAsync(int globalVariableId)
        {
            try
            {
                var gv = await _globalVariablesService.GetGlobalVariable(globalVariableId);
                if (gv == null)
                {
                    return NotFound("The specified global variable could not be found.");
                }

                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                StringValues domain = Request.Headers["Domain"];

                if (!(await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, gv.Id, null)))
                {
                    return Forbid("Insufficient rights");
                }

                bool result = await _globalVariablesService.HasAssignedGlobalVariablesFromDataSourceAsync(globalVariableId);

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// attributeId defaults to -1 through the route constraint when the second segment is
        /// absent. That value is passed unchanged to both service queries.
        /// </summary>
        [HttpGet("HasListAssignedTimestamps/{globalVariableId}/{attributeId:int=-1}")]
        public async Task<IActionResult> HasListAssignedTimestampsAsync(int globalVariableId, int attributeId = -1)
        {
            try
            {
                var gv = await _globalVariablesService.GetGlobalVariable(globalVariableId);
                if (gv == null)
                {
                    return NotFound("The specified global variable could not be found.");
                }

                bool isSuperAdminOrMaster = false;
                if (Request.Headers.ContainsKey("IsSuperAdminOrMaster"))
                {
                    bool.TryParse(Request.Headers["IsSuperAdminOrMaster"], out isSuperAdminOrMaster);
                }
                if (!isSuperAdminOrMaster)
                {
                    string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                    StringValues domain = Request.Headers["Domain"];

                    List<int> groupIds = GetAdminGroupsForUserFromHeader();
                    bool hasRights = await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, gv.Id, groupIds);
                    if (!hasRights)
                    {
                        return Forbid("Insufficient rights");
                    }
                }

                // The data-source results and the timestamp results are concatenated into one
                // list; AddRange mutates the list returned by the first call.
                var result = await _globalVariablesService.HasListAssignedGlobalVariablesFromDataSourceAsync(globalVariableId, attributeId);
                //Timestamp check
                var resultTimestamps = await _globalVariablesService.HasTimestampAssignedGV(globalVariableId, attributeId);
                result.AddRange(resultTimestamps);

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        /// <summary>
        /// Checks whether a folder is in use by data sources. Missing folders give 404, and callers
        /// who are not super admins need rights on the folder itself.
        /// </summary>
        [HttpGet("HasFolderAssignedTimestamps/{folderId}")]
        public async Task<IActionResult> HasFolderAssignedTimestampsAsync(int folderId)
        {
            try
            {
                var folder = await _globalVariablesService.GetGVFolder(folderId);
                if (folder == null)
                {
                    return NotFound("The specified global variable could not be found.");
                }

                bool isSuperAdminOrMaster = false;
                if (Request.Headers.ContainsKey("IsSuperAdminOrMaster"))
                {
                    bool.TryParse(Request.Headers["IsSuperAdminOrMaster"], out isSuperAdminOrMaster);
                }
                if (!isSuperAdminOrMaster)
                {
                    string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                    StringValues domain = Request.Headers["Domain"];

                    List<int> groupIds = GetAdminGroupsForUserFromHeader();
                    bool hasRights = await _globalVariablesService.HasRightsForGVFolderAsync(user, domain, folderId, groupIds);
                    if (!hasRights)
                    {
                        return Forbid("Insufficient rights");
                    }
                }

                var result = await _globalVariablesService.HasAssignedFolderFromDataSourceAsync(folderId);

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Deletes a folder after existence and rights checks; both failures answer 400. The loaded
        /// folder object is passed to the service.
        /// </summary>
        [HttpDelete("Folder/{folderId}")]
        public async Task<IActionResult> DeleteGVFolder(int folderId)
        {
            try
            {
                //check if the folder exists
                var gvFolder = await _globalVariablesService.GetGVFolder(folderId);

                if (gvFolder == null)
                {
                    return BadRequest("The specified folder could not be found.");
                }

                bool isSuperAdminOrMaster = false;
                try { isSuperAdminOrMaster = Convert.ToBoolean(Request.Headers["IsSuperAdminOrMaster"]); } catch { }

                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                StringValues domain = Request.Headers["Domain"];

                List<int> groupIds = GetAdminGroupsForUserFromHeader();
                if (!isSuperAdminOrMaster && !(await _globalVariablesService.HasRightsForGVFolderAsync(user, domain, gvFolder.ID, groupIds)))
                {
                    return BadRequest("Insufficient rights");
                }

                var result = await _globalVariablesService.DeleteFolder(gvFolder);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        #endregion

        #region Global Variables - Edit

        /// <summary>
        /// Edits an attribute found by the route's gvId, which is an attribute ID. Non-blank
        /// request fields replace stored ones and blank ones keep the stored value, except Type,
        /// which is always taken from the request.
        /// </summary>
        [HttpPut("EditAttribute/{gvId}")]
        public async Task<IActionResult> EditGVAttribute(int gvId, [FromBody]Infrastructure.Models.GVAttributeDto attribute)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }
            try
            {
                //check if the attribute exists
                var selectedAttribute = await _globalVariablesService.GetGVAttribute(gvId);
                // A missing attribute is reported as 400, not 404.
                if (selectedAttribute == null)
                {
                    return BadRequest("The specified attribute could not be found.");
                }

                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                StringValues domain = Request.Headers["Domain"];

                bool isSuperAdminOrMaster = false;
                try { isSuperAdminOrMaster = Convert.ToBoolean(Request.Headers["IsSuperAdminOrMaster"]); } catch { }

                List<int> groupIds = GetAdminGroupsForUserFromHeader();
                if (!isSuperAdminOrMaster && !(await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, selectedAttribute.IdGvVariable, groupIds)))
                {
                    return BadRequest("Insufficient rights");
                }

                //check if already exists an attribute with the same name
                var existingAttributes = await _globalVariablesService.GetGVAttributes(selectedAttribute.IdGvVariable);
                // The duplicate test runs only when the name changes, so saving an attribute under
                // its own name is allowed. A blank request name also skips it when no sibling is
                // named blank.
                if (selectedAttribute.Name != attribute.Name && existingAttributes.Any(x => x.Name == attribute.Name))
                {
                    return BadRequest("An attribute with this name already exists.");
                }

                Infrastructure.Models.GlobalVariables.VariableAttributeDto editingGVAttribute = new Infrastructure.Models.GlobalVariables.VariableAttributeDto();
                editingGVAttribute.ID = selectedAttribute.ID;
                if (!string.IsNullOrWhiteSpace(attribute.Name))
                {
                    // The pattern is tested only on a non-blank new name; a blank name keeps the
                    // stored one below, so it never reaches this test.
                    if (!System.Text.RegularExpressions.Regex.IsMatch(attribute.Name, "^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9]*)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase)) return BadRequest("Request body was incorrect. The attribute name is not valid.");
                    {
                        editingGVAttribute.Name = attribute.Name;
                    }
                }
                else
                {
                    editingGVAttribute.Name = selectedAttribute.Name;

                }
                if (!string.IsNullOrWhiteSpace(attribute.Description))
                {
                    editingGVAttribute.Description = attribute.Description;
                }
                else
                {
                    editingGVAttribute.Description = selectedAttribute.Description;
                }

                editingGVAttribute.IdGvVariable = selectedAttribute.IdGvVariable;

                editingGVAttribute.Type = attribute.Type;
                // Switching from Text to another type drops the stored value, so a blank request
                // value results in null instead of carrying the old Text value into the new type.
                // For example Text "abc" changed to another type with an empty value is saved as
                // null.
                if (selectedAttribute.Type == Infrastructure.Enums.GlobalVariableType.Text && attribute.Type != Infrastructure.Enums.GlobalVariableType.Text)
                {
                    selectedAttribute.Value = null;
                }
                // A non-blank request value wins; a blank one keeps the stored value, which may
                // have been cleared just above.
                if (!string.IsNullOrWhiteSpace(attribute.Value))
                {
                    editingGVAttribute.Value = attribute.Value;
                }
                else
                {
                    editingGVAttribute.Value = selectedAttribute.Value;
                }


                // The merged model, holding the attribute's stored ID and owning variable, is
                // passed to the service, and its result is returned.
                var result = await _globalVariablesService.EditGVAttribute(editingGVAttribute);

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// This action and the few below have no try block and no rights check; their results are
        /// returned as JsonResult rather than OkObjectResult.
        /// </summary>
        [HttpGet("GetAllVariablesForGVFolderName/{folderName}")]
        public async Task<IActionResult> GetAllVariablesForGVFolderName(string folderName)
        {

            var result = await _globalVariablesService.GetAllVariablesForGVFolderName(folderName);

            return new JsonResult(result);
        }

        /// <summary>
        /// Returns the service's structure for the named folder, read from the route.
        /// </summary>
        [HttpGet("GetFolderStructure/{folderName}")]
        public async Task<IActionResult> GetFolderStructureAsync(string folderName)
        {

            var result = await _globalVariablesService.GetFolderStructureAsync(folderName);

            return new JsonResult(result);
        }


        /// <summary>
        /// The group IDs come from the body, not from the AdminGroupsForUser header.
        /// </summary>
        [HttpPost("GetAllVariablesForUser")]
        public async Task<IActionResult> GetAllVariablesForUser([FromBody]List<int> assignedUserGroupsIDs)
        {

            var result =await _globalVariablesService.GetAllVariablesForUser(assignedUserGroupsIDs);

            return new JsonResult(result);
        }


        /// <summary>
        /// The pair's Key and Value are passed in that order to the two-string overload of
        /// GetAllVariablesForUser.
        /// </summary>
        [HttpPost("GetAllVariablesForUserAndDomain")]
        public async Task<IActionResult> GetAllVariablesForUserAndDomain([FromBody]KeyValuePair<string, string> user)
        {

            var result =await _globalVariablesService.GetAllVariablesForUser(user.Key, user.Value);

            return new JsonResult(result);
        }


        /// <summary>
        /// Item1 and Item2 of the tuple go straight to the service; no rights check is made before
        /// the rights are saved.
        /// </summary>
        [HttpPost("SaveGlobalVariableRights")]
        public async Task<IActionResult> SaveGlobalVariableRights([FromBody]ValueTuple<int, List<int>> gvRights)
        {

            var result = await _globalVariablesService.SaveGlobalVariableRights(gvRights.Item1, gvRights.Item2);

            return new JsonResult(result);
        }

        /// <summary>
        /// Same shape as SaveGlobalVariableRights, but saved through the folder variant of the
        /// service call.
        /// </summary>
        [HttpPost("SaveFolderGlobalVariableRights")]
        public async Task<IActionResult> SaveFolderGlobalVariableRights([FromBody]ValueTuple<int, List<int>> gvRights)
        {

            var result = await _globalVariablesService.SaveFolderGlobalVariableRights(gvRights.Item1, gvRights.Item2);

            return new JsonResult(result);
        }

        /// <summary>
        /// Edits a variable found by the Id in the body; the route's gvId is not read. Blank text
        /// fields keep stored values, while Type and the admin group list always come from the
        /// request.
        /// </summary>
        [HttpPut("EditVariable/{gvId}")]
        public async Task<IActionResult> EditGlobalVariable(int gvId, [FromBody]Infrastructure.Models.GlobalVariableDto variable)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }
            try
            {
                //check if the variable exists
                var selectedVariable = await _globalVariablesService.GetGlobalVariable(variable.Id);
                if (selectedVariable == null)
                {
                    return NotFound("The specified variable could not be found.");
                }

                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                StringValues domain = Request.Headers["Domain"];

                List<int> groupIds = GetAdminGroupsForUserFromHeader();

                bool isSuperAdminOrMaster = false;
                try { isSuperAdminOrMaster = Convert.ToBoolean(Request.Headers["IsSuperAdminOrMaster"]); } catch { }

                if (!isSuperAdminOrMaster && !(await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, variable.Id, groupIds)))
                {
                    return BadRequest("Insufficient rights");
                }

                //check if already exists a variable with the same name
                if (selectedVariable.Name != variable.Name && await _globalVariablesService.CheckGVNameExists(variable.Name))
                {
                    return Conflict("A variable with this name already exists.");
                }


                // The stored ID is carried over so the service updates the existing variable
                // rather than creating one.
                Infrastructure.Models.GlobalVariables.CVariableDto editingGV = new Infrastructure.Models.GlobalVariables.CVariableDto() { Id = selectedVariable.Id };
                if (!string.IsNullOrWhiteSpace(variable.Name))
                {
                    // The pattern is only tested on a non-blank new name; a blank name keeps the
                    // stored one.
                    if (!System.Text.RegularExpressions.Regex.IsMatch(variable.Name, "^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9]*)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                        return BadRequest("Request body was incorrect. The variable name is not valid.");
                    {
                        editingGV.Name = variable.Name;
                    }
                }
                else
                {
                    editingGV.Name = selectedVariable.Name;

                }
                if (!string.IsNullOrWhiteSpace(variable.Description))
                {
                    editingGV.Description = variable.Description;
                }
                else
                {
                    editingGV.Description = selectedVariable.Description;
                }

                // FileName ends up as the request value if that is non-blank, otherwise the stored
                // one; the first assignment is overwritten by either branch.
                editingGV.FileName = selectedVariable.FileName;
                if (!string.IsNullOrWhiteSpace(variable.FileName))
                {
                    editingGV.FileName = variable.FileName;
                }
                else
                {
                    editingGV.FileName = selectedVariable.FileName;
                }
                // The stored folder ID is kept unless the request gives a positive FolderId; 0 or
                // a negative value leaves the folder unchanged.
                editingGV.FolderID = selectedVariable.FolderID;
                if (!string.IsNullOrWhiteSpace(variable.FolderName))
                {
                    editingGV.FolderName = variable.FolderName;
                }
                else
                {
                    editingGV.FolderName = selectedVariable.FolderName;
                }
                if (variable.FolderId > 0)
                {
                    editingGV.FolderID = variable.FolderId;
                }

                // Unlike the text fields, a null or empty group list in the request does not keep
                // the stored groups: it is saved as an empty list, removing all admin groups.
                editingGV.AssignedAdminGroups = selectedVariable.AssignedAdminGroups;
                if(variable.AssignedAdminGroups != null && variable.AssignedAdminGroups.Count > 0)
                {
                    editingGV.AssignedAdminGroups = variable.AssignedAdminGroups;
                }
                else
                {
                    editingGV.AssignedAdminGroups = new List<int>();
                }
                editingGV.Type = variable.Type;
                // As in EditGVAttribute, leaving Text drops the stored value so a blank request
                // value results in null.
                if (selectedVariable.Type == Infrastructure.Enums.GlobalVariableType.Text && variable.Type != Infrastructure.Enums.GlobalVariableType.Text)
                {
                    selectedVariable.Value = null;
                }
                if (!string.IsNullOrWhiteSpace(variable.Value))
                {
                    editingGV.Value = variable.Value;
                }
                else
                {
                    editingGV.Value = selectedVariable.Value;
                }

                // The merged model is sent to the service, and its result is returned in the 200
                // body.
                var result = await _globalVariablesService.EditGlobalVariable(editingGV);

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Edits a folder found by the body's Id; the route's gvId is only passed to the name-clash
        /// check. The parent folder is never changed here.
        /// </summary>
        [HttpPut("EditFolder/{gvId}")]
        public async Task<IActionResult> EditGVFolder(int gvId, [FromBody]Infrastructure.ViewModels.GVFolderVM folder)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }
            try
            {
                //check if the folder exists
                var selectedFolder = await _globalVariablesService.GetGVFolder(folder.Id);
                if (selectedFolder == null)
                {
                    return BadRequest("The specified folder could not be found.");
                }

                bool isSuperAdminOrMaster = false;
                try { isSuperAdminOrMaster = Convert.ToBoolean(Request.Headers["IsSuperAdminOrMaster"]); } catch { }

                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                StringValues domain = Request.Headers["Domain"];

                List<int> groupIds = GetAdminGroupsForUserFromHeader();
                if (!isSuperAdminOrMaster && !(await _globalVariablesService.HasRightsForGVFolderAsync(user, domain, folder.Id, groupIds)))
                {
                    return BadRequest("Insufficient rights");
                }

                //check if already exists a folder with the same name
                if (selectedFolder.Name != folder.Name && await _globalVariablesService.CheckGVFolderExists(folder.Name, gvId))
                {
                    return BadRequest("A folder with this name already exists.");
                }

                Infrastructure.Models.GlobalVariables.CFolderDto editingGVFolder = new Infrastructure.Models.GlobalVariables.CFolderDto() { ID = selectedFolder.ID };
                if (!string.IsNullOrWhiteSpace(folder.Name))
                {
                    editingGVFolder.Name = folder.Name;
                }
                else
                {
                    editingGVFolder.Name = selectedFolder.Name;

                }
                if (!string.IsNullOrWhiteSpace(folder.Description))
                {
                    editingGVFolder.Description = folder.Description;
                }
                else
                {
                    editingGVFolder.Description = selectedFolder.Description;
                }
                // ParentName is always copied from the stored folder, so a folder cannot be moved
                // through this action.
                editingGVFolder.ParentName = selectedFolder.ParentName;

                editingGVFolder.AssignedAdminGroups = selectedFolder.AssignedAdminGroups;
                // A null or empty group list in the request clears the folder's admin groups to an
                // empty list instead of keeping the stored ones.
                if (folder.AssignedAdminGroups != null && folder.AssignedAdminGroups.Count > 0)
                {
                    editingGVFolder.AssignedAdminGroups = folder.AssignedAdminGroups;
                }
                else
                {
                    editingGVFolder.AssignedAdminGroups = new List<int>();
                }

                // The merged folder is sent to the service, and its result is returned.
                var result = await _globalVariablesService.EditFolder(editingGVFolder);

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns a copy of one attribute after existence and rights checks; both failures answer
        /// 400. The route value is an attribute ID.
        /// </summary>
        [HttpGet("GetAttribute/{gvId}")]
        public async Task<IActionResult> GetGVAttribute(int gvId)
        {
            try
            {

                //check if the attribute exists
                var selectedAttribute = await _globalVariablesService.GetGVAttribute(gvId);
                if (selectedAttribute == null)
                {
                    return BadRequest("The specified attribute could not be found.");
                }

                bool isSuperAdminOrMaster = false;
                try { isSuperAdminOrMaster = Convert.ToBoolean(Request.Headers["IsSuperAdminOrMaster"]); } catch { }

                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                StringValues domain = Request.Headers["Domain"];

                List<int> groupIds = GetAdminGroupsForUserFromHeader();
                if (!isSuperAdminOrMaster && !(await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, selectedAttribute.IdGvVariable, groupIds)))
                {
                    return BadRequest("Insufficient rights");
                }

                // A fresh model is built so that only these six fields are returned.
                Infrastructure.Models.GlobalVariables.VariableAttributeDto result = new Infrastructure.Models.GlobalVariables.VariableAttributeDto()
                {
                    ID = selectedAttribute.ID,
                    Name = selectedAttribute.Name,
                    Description = selectedAttribute.Description,
                    IdGvVariable = selectedAttribute.IdGvVariable,
                    Type = selectedAttribute.Type,
                    Value = selectedAttribute.Value
                };
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns one variable. The rights check has no super-admin bypass and uses null groups; a
        /// missing variable or lacking rights gives 400.
        /// </summary>
        [HttpGet("GetVariable/{gvId}")]
        public async Task<IActionResult> GetGlobalVariable(int gvId)
        {
            try
            {

                //check if the variable exists
                var selectedVariable = await _globalVariablesService.GetGlobalVariable(gvId);
                if (selectedVariable == null)
                {
                    return BadRequest("The specified variable could not be found.");
                }

                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                StringValues domain = Request.Headers["Domain"];

                if (!(await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, selectedVariable.Id, null)))
                {
                    return BadRequest("Insufficient rights");
                }

                // Admin groups and folder ID are not copied, so they are absent from the response.
                Infrastructure.Models.GlobalVariables.CVariableDto result = new Infrastructure.Models.GlobalVariables.CVariableDto()
                {
                    Id = selectedVariable.Id,
                    Name = selectedVariable.Name,
                    Description = selectedVariable.Description,
                    FolderName = selectedVariable.FolderName,
                    FileName = selectedVariable.FileName,
                    Type = selectedVariable.Type
                };
                // Values of Text variables are passed through Decrypt.WithAES before being
                // returned; other types are returned unchanged. GetGlobalVariables passes Text
                // values through Encrypt.WithAES instead.
                if (selectedVariable.Type == Infrastructure.Enums.GlobalVariableType.Text)
                {
                    result.Value = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(selectedVariable.Value, Globals.GetString(Globals.lsb));
                }
                else
                {
                    result.Value = selectedVariable.Value;
                }
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns a folder's ID, name, description and parent name after existence and rights
        /// checks; the rights check uses null groups and has no super-admin bypass.
        /// </summary>
        [HttpGet("GetFolder/{gvId}")]
        public async Task<IActionResult> GetGVFolder(int gvId)
        {
            try
            {
                //check if the folder exists
                var selectedFolder = await _globalVariablesService.GetGVFolder(gvId);
                if (selectedFolder == null)
                {
                    return BadRequest("The specified folder could not be found.");
                }

                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                StringValues domain = Request.Headers["Domain"];

                if (!(await _globalVariablesService.HasRightsForGVFolderAsync(user, domain, gvId, null)))
                {
                    return BadRequest("Insufficient rights");
                }

                Infrastructure.Models.GlobalVariables.CFolderDto result = new Infrastructure.Models.GlobalVariables.CFolderDto()
                {
                    ID = selectedFolder.ID,
                    Name = selectedFolder.Name,
                    Description = selectedFolder.Description,
                    ParentName = selectedFolder.ParentName
                };

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The folder name is read from the JSON body. The folder is looked up by that name, and
        /// rights are then checked on its ID.
        /// </summary>
        [HttpPost("GetGVFolderByName")]
        public async Task<IActionResult> GetGVFolderByName([FromBody]string name)
        {
            try
            {
                //check if the folder exists
                var selectedFolder = await _globalVariablesService.GetGVFolderByName(name);
                if (selectedFolder == null)
                {
                    return BadRequest("The specified folder could not be found.");
                }

                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                StringValues domain = Request.Headers["Domain"];

                if (!(await _globalVariablesService.HasRightsForGVFolderAsync(user, domain, selectedFolder.ID, null)))
                {
                    return BadRequest("Insufficient rights");
                }

                Infrastructure.Models.GlobalVariables.CFolderDto result = new Infrastructure.Models.GlobalVariables.CFolderDto()
                {
                    ID = selectedFolder.ID,
                    Name = selectedFolder.Name,
                    Description = selectedFolder.Description,
                    ParentName = selectedFolder.ParentName
                };

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        #endregion
        #region Global Variables - Clone/Duplicate

        /// <summary>
        /// The two tuple items go to the service in order, and its boolean is returned; no rights
        /// check is made.
        /// </summary>
        [HttpPost("CloneGVDataSourceByTimestampId")]
        public async Task<IActionResult> CloneGVDataSourceByTimestampId([FromBody]ValueTuple<int, int> details)
        {
            try
            {
                bool result = await _globalVariablesService.CloneGVDataSourceByTimestampId(details.Item1, details.Item2);

                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Duplicate a global variable with all its attributes and timestamps definitions
        /// </summary>
        /// <param name="gvId">the id of the global variable to duplicate</param>
        /// <returns>Return duplicate global variable model</returns> 
        [HttpPost("DuplicateGlobalVariable")]
        public async Task<IActionResult> DuplicateGlobalVariableAsync([FromBody]int gvId)
        {
            // No rights check is made; the service's duplicate is returned as it is.
            try
            {
                var gv = await _globalVariablesService.DuplicateGlobalVariableAsync(gvId);

                return new OkObjectResult(gv);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// A byte[] parameter bound from a JSON body is read from a base64 string. The bytes go to
        /// the service, and the folders it produces are returned without being saved here.
        /// </summary>
        [HttpPost("DeserializeOldGVS")]
        public async Task<IActionResult> DeserializeOldGVS([FromBody]byte[] gvContent)
        {
            try
            {
                var gvFolders = await _globalVariablesService.DeserializeOldGVS(gvContent);

                return new OkObjectResult(gvFolders);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        #endregion
    }
}
