/*
 * Serves the older GlobalVariables HTTP endpoints for global variables, their attributes and their
 * folders. It converts between the deprecated request and response models and the service DTOs.
 * Nearly every action runs in the same order: check the body, load the target entity and return
 * early if it is missing, take the caller from the Username and Domain request headers, ask the
 * global variables service whether that caller has rights on the variable or folder, and only then
 * read or write. Edit actions merge the request onto the stored record, keeping stored values for
 * any field sent blank. Any exception is rethrown wrapped in the project's exception type with the
 * same message.
 */
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using Newtonsoft.Json.Serialization;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.RestApi.Controllers.Assets
{
    /// <summary>
    /// Every action requires an authenticated caller. Routes are relative to GlobalVariables, so
    /// the attribute list for variable 7 is GET GlobalVariables/7/attributes.
    /// </summary>
    [SwaggerTag("Deprecated")]
    [Authorize]
    [Route("GlobalVariables")]
    public class GlobalVariablesControllerDeprecated : Controller
    {
        private readonly IGlobalVariablesService _globalVariablesService;
        private readonly IUserManagementService _userManagementService;
        /// <summary>
        /// Built once per controller instance in the constructor. It is attached only to the
        /// responses of the read actions, not to the Ok(result) answers of the add, edit and delete
        /// actions.
        /// </summary>
        private readonly JsonOutputFormatter _defaultFormatter;

        public GlobalVariablesControllerDeprecated(IGlobalVariablesService globalVariables, IUserManagementService userManagementService)
        {
            _globalVariablesService = globalVariables;
            _userManagementService = userManagementService;

            // Starts from MVC's own JSON settings. The resolver is then swapped for a plain
            // DefaultContractResolver, so property names are written as declared on the models
            // (for example ID rather than the camel-cased id).
            var serializerSettings = JsonSerializerSettingsProvider.CreateSerializerSettings();
            serializerSettings.ContractResolver = new DefaultContractResolver();

            // The shared char pool supplies the formatter's write buffers, so no pool is owned or
            // disposed by this controller.
            _defaultFormatter = new JsonOutputFormatter(serializerSettings, ArrayPool<char>.Shared);
        }


        /// <summary>
        /// Adds one attribute to an existing variable. The checks run in this order: body, name
        /// pattern, parent ID, variable existence, rights and duplicate name. The service's return
        /// value is passed back unchanged in a 200 response.
        /// </summary>
        [HttpPost]
        [Route("AddAttribute")]
        public async Task<IActionResult> AddGVAttribute([FromBody]GVAttributeDeprecated attribute)
        {
            if (!ModelState.IsValid)
            {
                return new BadRequestResult();
            }
            // A name must start with an ASCII letter, an underscore or a character in the À to ſ
            // range, followed only by those characters or digits. For example "_count2" and
            // "Größe" pass, while "2count", "my-name" and whitespace-only names are rejected. A
            // null name is caught by IsNullOrWhiteSpace before Regex.IsMatch is reached.
            if (string.IsNullOrWhiteSpace(attribute.Name) || !Regex.IsMatch(attribute.Name, "^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9]*)$", RegexOptions.IgnoreCase))
            {
                return BadRequest("Request body was incorrect. The attribute name is not valid.");
            }
            // Only negative IDs are rejected here. Zero passes on to the lookup below, so an
            // unknown ID of zero is answered with NotFound.
            if (attribute.ID_GV_Variable < 0)
            {
                return BadRequest("Request body was incorrect. The attribute's parent variable ID was not set.");
            }
            try
            {
                var variable = await _globalVariablesService.GetGlobalVariable(attribute.ID_GV_Variable);
                if (variable == null)
                {
                    return NotFound("The specified variable could not be found.");
                }

                // The identity used for the rights check comes from these request headers, not
                // from the authenticated principal. Both values are passed as read to the service.
                var user = Request.Headers["Username"];
                var domain = Request.Headers["Domain"];

                // Rights are checked on the parent variable, because attributes carry no rights of
                // their own in this controller.
                if (!await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, attribute.ID_GV_Variable))
                {
                    return Forbid("Insufficient rights");
                }
                var existingAttributes = await _globalVariablesService.GetGVAttributes(attribute.ID_GV_Variable);
                // Duplicate detection uses case-sensitive string equality within this variable's
                // attributes only. "Port" and "port" can therefore coexist, and the same name may
                // appear under different variables.
                if (existingAttributes.Any(x => x.Name == attribute.Name))
                {
                    return Conflict("An attribute with this name already exists.");
                }

                // The type arrives as text and is turned into the service's type value by
                // GetGlobalVariableType before the DTO is saved.
                VariableAttributeDto newAttribute = new VariableAttributeDto()
                {
                    Name = attribute.Name,
                    Description = attribute.Description,
                    IdGvVariable = attribute.ID_GV_Variable,

                    Value = attribute.Value,
                    Type = await _globalVariablesService.GetGlobalVariableType(attribute.Type)
                };

                // The service takes a list, so the single new attribute is wrapped in a
                // one-element list together with its parent ID.
                var result = await _globalVariablesService.AddGVAttributes(new List<VariableAttributeDto>() { newAttribute }, attribute.ID_GV_Variable);
                return Ok(result);
            }
            catch (Exception e)
            {
                // Every exception in the block, including failures from the service calls, reaches
                // the caller as this wrapper with the original as its inner exception.
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Creates a variable inside the folder given by FolderID. Creation is refused when the
        /// folder is unknown, when rights on the folder are missing, or when the name is already
        /// taken. The answer in each of these cases is a 400 carrying the matching message.
        /// </summary>
        [HttpPost]
        [Route("AddVariable")]
        public async Task<IActionResult> AddGlobalVariable([FromBody] GlobalVariableDeprecated variable)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }
            if (string.IsNullOrWhiteSpace(variable.Name) || !Regex.IsMatch(variable.Name, "^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9]*)$", RegexOptions.IgnoreCase))
            {
                return BadRequest("Request body was incorrect. The variable name is not valid.");
            }

            try
            {
                // The folder is looked up by ID, but the new variable refers to it by the folder's
                // name, taken from this lookup.
                var specifiedFolder = await _globalVariablesService.GetGVFolder(variable.FolderID);
                if (specifiedFolder == null)
                {
                    return BadRequest("The specified folder could not be found.");
                }
                var user = Request.Headers["Username"];
                var domain = Request.Headers["Domain"];
                // Rights are required on the target folder. A refusal is answered with 400 and the
                // text "Insufficient rights".
                if (!await _globalVariablesService.HasRightsForGVFolderAsync(user, domain, variable.FolderID))
                {
                    return BadRequest("Insufficient rights");
                }

                // Uniqueness is checked with the name alone, with no folder passed. A name in use
                // in any folder blocks creation.
                if (await _globalVariablesService.CheckGVNameExists(variable.Name))
                {
                    return BadRequest("A variable with this name already exists.");
                }
                var folderName = specifiedFolder.Name;

                var newGV = new CVariableDto
                {
                    Name = variable.Name,
                    Description = variable.Description,
                    FolderName = specifiedFolder.Name,
                    Type = await _globalVariablesService.GetGlobalVariableType(variable.Type),
                    Value = variable.Value
                };
                // Admin groups default only when the request sends none at all. In that case the
                // first of the user's groups whose type is AdminGroup is used. If the user has no
                // such group, the list stays null. An explicitly empty list is not null, so it
                // skips this default and is saved as empty.
                if (variable.AssignedAdminGroups == null)
                {// use first group of user if possible
                    var groups = await _userManagementService.GetGroupsForUser(user, false, domain);
                    // Each group is cast to GroupContainerDto to read its GroupType. A group of
                    // another type makes the cast throw, and the catch below wraps that exception.
                    var firstGrp = groups.FirstOrDefault(x => ((Infrastructure.Models.Administration.GroupContainerDto)x).GroupType == GroupTypeEnum.AdminGroup);
                    if (firstGrp != null)
                    {
                        variable.AssignedAdminGroups = new List<int> { firstGrp.Id };
                    }
                }
                // The request model is updated first so the same list reaches both the DTO and the
                // separate groups argument of AddGlobalVariable.
                newGV.AssignedAdminGroups = variable.AssignedAdminGroups;

                var result = await _globalVariablesService.AddGlobalVariable(newGV, variable.AssignedAdminGroups);
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Creates a folder, either at the top level or under an existing parent given by ParentID.
        /// Admin groups are defaulted in the same way as for new variables.
        /// </summary>
        [HttpPost]
        [Route("AddFolder")]
        public async Task<IActionResult> AddGVFolder([FromBody] GVFolderDeprecated folder)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            // Unlike the other actions, the headers are read before the try block, since both the
            // parent rights check and the group lookup need them.
            var user = Request.Headers["Username"];
            var domain = Request.Headers["Domain"];

            try
            {
                // The name check runs before any parent is resolved. A clashing name is rejected
                // even when the parent ID is also invalid.
                if (await _globalVariablesService.CheckGVFolderExists(folder.Name, -1))
                {
                    return BadRequest("A folder with this name already exists.");
                }

                string folderName = null;
                // Without a ParentID, no folder rights are checked and ParentName stays null. With
                // one, the parent must exist and the caller needs rights on it. A refusal is a 400
                // with the matching text.
                if (folder.ParentID.HasValue)
                {
                    var specifiedFolder = await _globalVariablesService.GetGVFolder(folder.ParentID.Value);
                    if (specifiedFolder == null)
                    {
                        return BadRequest("The specified parent folder could not be found.");
                    }
                    if (!await _globalVariablesService.HasRightsForGVFolderAsync(user, domain, folder.ParentID.Value))
                    {
                        return BadRequest("Insufficient rights");
                    }
                    folderName = specifiedFolder.Name;
                }
                // The parent is passed to the service by name, taken from the folder loaded above,
                // not by ID.
                var newGVFolder = new CFolderDto()
                {
                    Name = folder.Name,
                    Description = folder.Description,
                    ParentName = folderName
                };
                // The same rule applies as for variables: only a null list gets the user's first
                // AdminGroup, and if there is none it stays null.
                if (folder.AssignedAdminGroups == null)
                {// use first group of user if possible
                    var groups = await _userManagementService.GetGroupsForUser(user, false, domain);
                    var firstGrp = groups.FirstOrDefault(x => ((Infrastructure.Models.Administration.GroupContainerDto)x).GroupType == GroupTypeEnum.AdminGroup);
                    if (firstGrp != null)
                    {
                        folder.AssignedAdminGroups = new List<int> { firstGrp.Id };
                    }
                }
                newGVFolder.AssignedAdminGroups = folder.AssignedAdminGroups;

                var result = await _globalVariablesService.AddGlobalVariableFolder(newGVFolder);
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Lists all attributes of variable id as deprecated models. It answers 404 for an unknown
        /// variable and 403 when rights are missing.
        /// </summary>
        [HttpGet, Route("{id}/attributes")]
        public async Task<IActionResult> GetGVAttributes(int id)
        {
            try
            {
                var variable = await _globalVariablesService.GetGlobalVariable(id);
                if (variable == null)
                {
                    return NotFound("The specified variable could not be found.");
                }

                var user = Request.Headers["Username"];
                var domain = Request.Headers["Domain"];

                if (!await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, id))
                {
                    return Forbid("Insufficient rights");
                }

                var attributes = await _globalVariablesService.GetGVAttributes(id);
                // Select is deferred, so the deprecated models are built when the formatter writes
                // the response, after this method has returned.
                var result = attributes.Select(x => new VariableAttributeDeprecated(x));
                OkObjectResult okRes = new OkObjectResult(result);
                // An ObjectResult with formatters of its own is written with those formatters
                // instead of the application-wide ones. The names are then serialized as declared.
                okRes.Formatters.Add(_defaultFormatter);
                return okRes;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The route contains the literal text folderID=, so a request looks like GET
        /// GlobalVariables/folderID=12, not a query string.
        /// </summary>
        [HttpGet, Route("folderID={folderID}")]
        public async Task<IActionResult> GetGlobalVariables(int folderID)
        {
            try
            {
                var specifiedFolder = await _globalVariablesService.GetGVFolder(folderID);
                if (specifiedFolder == null)
                {
                    return NotFound("The specified folder could not be found.");
                }

                var user = Request.Headers["Username"];
                var domain = Request.Headers["Domain"];

                if (!await _globalVariablesService.HasRightsForGVFolderAsync(user, domain, folderID))
                {
                    return Forbid("Insufficient rights");
                }
                var folderName = specifiedFolder.Name;
                // Variables are fetched by the folder's name together with the caller's headers,
                // so the service can filter them per user.
                var globalVariables = await _globalVariablesService.GetGlobalVariablesForUserPerFolderDeprecated(folderName, user, domain);
                // The projection is deferred, so the encryption and type lookups below run during
                // serialization. Each item's type string is resolved synchronously with
                // GetAwaiter().GetResult(). The lambda also overwrites Value on the source item
                // before copying it.
                var gvs = globalVariables.Select(x =>
                {
                    if (x.Type == GlobalVariableType.Password)
                    {
                        // Password-typed values leave this listing AES-encrypted. They are
                        // encrypted with the same key expression that GetGlobalVariable uses to
                        // decrypt a single value. Other types are returned as stored.
                        x.Value = Encrypt.WithAES(x.Value, Globals.GetString(Globals.lsb));
                    }
                    return new CVariableDeprecated
                    {
                        ID = x.Id,
                        Name = x.Name,
                        Description = x.Description,
                        Value = x.Value,
                        Type = _globalVariablesService.GetGlobalVariableString(x.Type).GetAwaiter().GetResult(),
                        FolderName = x.FolderName
                    };
                });
                if (gvs != null)
                {
                    OkObjectResult okRes = new OkObjectResult(gvs);
                    okRes.Formatters.Add(_defaultFormatter);
                    return okRes;
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
            return NoContent();
        }

        /// <summary>
        /// Lists the folders the header-identified caller may see. It has no rights check of its
        /// own, because visibility is left to the service, which receives the user and domain.
        /// </summary>
        [HttpGet]
        [Route("folders")]
        public async Task<IActionResult> GetGVFolders()
        {
            var user = Request.Headers["Username"];
            var domain = Request.Headers["Domain"];
            try
            {
                var gvFolders = await _globalVariablesService.GetGVFoldersForUserDeprecatedAsync(user, domain);
                // Only ID, Name, Description and ParentName are copied. The deprecated folder's
                // other members keep their defaults in this listing.
                var gvFoldersDtos = gvFolders.Select(x => new CFolderDeprecated()
                {
                    ID = x.ID,
                    Name = x.Name,
                    Description = x.Description,
                    ParentName = x.ParentName
                });
                if (gvFoldersDtos != null)
                {
                    OkObjectResult okRes = new OkObjectResult(gvFoldersDtos);
                    okRes.Formatters.Add(_defaultFormatter);
                    return okRes;
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
            return NoContent();
        }

        /// <summary>
        /// Deletes one attribute. The attribute is loaded first so that the rights check can use
        /// the ID of its parent variable.
        /// </summary>
        [HttpDelete, Route("attribute/{id}")]
        public async Task<IActionResult> DeleteGVAttribute(int id)
        {
            try
            {
                var att = await _globalVariablesService.GetGVAttribute(id);
                if (att == null)
                {
                    return NotFound("The specified attribute could not be found.");
                }

                var user = Request.Headers["Username"];
                var domain = Request.Headers["Domain"];

                if (!await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, att.IdGvVariable))
                {
                    return Forbid("Insufficient rights");
                }

                var result = await _globalVariablesService.DeleteGVAttribute(id);
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        /// <summary>
        /// Deletes a variable. The loaded entity, not just the ID, is handed to DeleteVariable, so
        /// the service works on the stored record.
        /// </summary>
        [HttpDelete, Route("{id}")]
        public async Task<IActionResult> DeleteGlobalVariable(int id)
        {
            try
            {
                var gv = await _globalVariablesService.GetGlobalVariable(id);
                if (gv == null)
                {
                    return NotFound("The specified global variable could not be found.");
                }

                var user = Request.Headers["Username"];
                var domain = Request.Headers["Domain"];

                if (!await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, gv.Id))
                {
                    return Forbid("Insufficient rights");
                }

                var result = await _globalVariablesService.DeleteVariable(gv);
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Deletes a folder after checking rights on it. Both a missing folder and missing rights
        /// are answered with 400, not 404 or 403.
        /// </summary>
        [HttpDelete]
        [Route("folder/{id}")]
        public async Task<IActionResult> DeleteGVFolder(int id)
        {
            try
            {
                var gvFolder = await _globalVariablesService.GetGVFolder(id);
                if (gvFolder == null)
                {
                    return BadRequest("The specified folder could not be found.");
                }
                var user = Request.Headers["Username"];
                var domain = Request.Headers["Domain"];

                if (!await _globalVariablesService.HasRightsForGVFolderAsync(user, domain, gvFolder.ID))
                {
                    return BadRequest("Insufficient rights");
                }
                var result = await _globalVariablesService.DeleteFolder(gvFolder);
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Partially updates an attribute identified by attribute.ID. A field that is null, empty
        /// or whitespace keeps its stored value, so this action cannot clear a field.
        /// </summary>
        [HttpPost]
        [Route("EditAttribute")]
        public async Task<IActionResult> EditGVAttribute([FromBody] GVAttributeDeprecated attribute)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            try
            {
                var selectedAttribute = await _globalVariablesService.GetGVAttribute(attribute.ID);
                if (selectedAttribute == null)
                {
                    return BadRequest("The specified attribute could not be found.");
                }
                var user = Request.Headers["Username"];
                var domain = Request.Headers["Domain"];

                // Rights are checked on the stored parent variable, not on any ID sent in the
                // body. The parent cannot be changed here; it is copied from the stored record
                // further down.
                if (!await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, selectedAttribute.IdGvVariable))
                {
                    return BadRequest("Insufficient rights");
                }

                var existingAttributes = await _globalVariablesService.GetGVAttributes(selectedAttribute.IdGvVariable);
                // The duplicate check runs only when the name changes, and it runs before the
                // pattern check. A name that is both taken and malformed gets the exists message.
                // A blank name matches no existing name and falls through to keep the stored one.
                if (selectedAttribute.Name != attribute.Name && existingAttributes.Any(x => x.Name == attribute.Name))
                {
                    return BadRequest("An attribute with this name already exists.");
                }

                // The DTO starts with only the stored ID. Each field below is filled from the
                // request if non-blank, otherwise from the stored attribute.
                var editingGVAttribute = new VariableAttributeDto
                {
                    ID = selectedAttribute.ID
                };
                if (!string.IsNullOrWhiteSpace(attribute.Name))
                {
                    if (!Regex.IsMatch(attribute.Name, "^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9]*)$", RegexOptions.IgnoreCase))
                        return BadRequest("Request body was incorrect. The attribute name is not valid.");
                    editingGVAttribute.Name = attribute.Name;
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

                // Sending any non-blank type, even the current one, runs the conversion. If the
                // stored type is Password, the stored value is dropped, because only the stored
                // type is tested.
                if (!string.IsNullOrWhiteSpace(attribute.Type))
                {
                    editingGVAttribute.Type = await _globalVariablesService.GetGlobalVariableType(attribute.Type);
                    
                    if (selectedAttribute.Type == GlobalVariableType.Password)
                    {//erase encrypted password if changed valuetype
                        selectedAttribute.Value = null;
                    }
                }
                else
                {
                    editingGVAttribute.Type = selectedAttribute.Type;
                }
                // With no new value, the stored value is used. For example, a Password attribute
                // edited with type "String" and an empty value is saved with a null Value, because
                // the branch above already cleared it.
                if (!string.IsNullOrWhiteSpace(attribute.Value))
                {
                    editingGVAttribute.Value = attribute.Value;
                }
                else
                {
                    editingGVAttribute.Value = selectedAttribute.Value;
                }

                var result = await _globalVariablesService.EditGVAttribute(editingGVAttribute);
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Partially updates a variable identified by variable.ID. It follows the same
        /// blank-keeps-stored rule as attribute edits, plus folder and admin-group handling.
        /// </summary>
        [HttpPost]
        [Route("EditVariable")]
        public async Task<IActionResult> EditGlobalVariable([FromBody] GlobalVariableDeprecated variable)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            try
            {
                var selectedVariable = await _globalVariablesService.GetGlobalVariable(variable.ID);
                if (selectedVariable == null)
                {
                    return NotFound("The specified variable could not be found.");
                }
                var user = Request.Headers["Username"];
                var domain = Request.Headers["Domain"];

                // The rights check uses the request ID, which equals the ID just loaded, so it
                // covers the stored variable.
                if (!await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, variable.ID))
                {
                    return Forbid("Insufficient rights");
                }

                // Renaming to a name used by any variable is answered with 409. Keeping the same
                // name skips the lookup.
                if (selectedVariable.Name != variable.Name && await _globalVariablesService.CheckGVNameExists(variable.Name))
                {
                    return Conflict("A variable with this name already exists.");
                }

                var editingGV = new CVariableDto
                {
                    Id = selectedVariable.Id
                };
                if (!string.IsNullOrWhiteSpace(variable.Name))
                {
                    if (!Regex.IsMatch(variable.Name, "^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9]*)$", RegexOptions.IgnoreCase))
                        return BadRequest("Request body was incorrect. The variable name is not valid.");

                    editingGV.Name = variable.Name;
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

                // The folder ID and folder name are chosen independently. The ID is replaced only
                // when the request's FolderID is positive, and the name only when it is non-blank.
                // For example, FolderID 0 with FolderName "Shared" keeps the stored ID but sends
                // the new name.
                editingGV.FolderID = selectedVariable.FolderID;
                if (!string.IsNullOrWhiteSpace(variable.FolderName))
                {
                    editingGV.FolderName = variable.FolderName;
                }
                else
                {
                    editingGV.FolderName = selectedVariable.FolderName;
                }
                if (variable.FolderID > 0)
                {
                    editingGV.FolderID = variable.FolderID;
                }

                // Admin groups are replaced only by a non-empty list. Null or an empty list keeps
                // the stored assignment.
                editingGV.AssignedAdminGroups = selectedVariable.AssignedAdminGroups;
                if (variable.AssignedAdminGroups != null && variable.AssignedAdminGroups.Count > 0)
                {
                    editingGV.AssignedAdminGroups = variable.AssignedAdminGroups;
                }

                if (!string.IsNullOrWhiteSpace(variable.Type))
                {
                    // As with attributes, any non-blank type resets the stored value when the old
                    // type is Password. A request without a new value then saves a null Value.
                    editingGV.Type = await _globalVariablesService.GetGlobalVariableType(variable.Type);

                    if (selectedVariable.Type == GlobalVariableType.Password)
                    {//erase encrypted password if changed valuetype
                        selectedVariable.Value = null;
                    }
                }
                else
                {
                    editingGV.Type = selectedVariable.Type;
                }
                if (!string.IsNullOrWhiteSpace(variable.Value))
                {
                    editingGV.Value = variable.Value;
                }
                else
                {
                    editingGV.Value = selectedVariable.Value;
                }

                var result = await _globalVariablesService.EditGlobalVariable(editingGV);
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Partially updates a folder's name, description and admin groups. The parent cannot
        /// change, because ParentName is always copied from the stored folder.
        /// </summary>
        [HttpPost]
        [Route("EditFolder")]
        public async Task<IActionResult> EditGVFolder([FromBody] GVFolderDeprecated folder)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            try
            {
                var selectedFolder = await _globalVariablesService.GetGVFolder(folder.ID);
                if (selectedFolder == null)
                {
                    return BadRequest("The specified folder could not be found.");
                }
                var user = Request.Headers["Username"];
                var domain = Request.Headers["Domain"];

                if (!await _globalVariablesService.HasRightsForGVFolderAsync(user, domain, folder.ID))
                {
                    return Forbid("Insufficient rights");
                }

                // A null name is tested as an empty string. Because it differs from the stored
                // name, the service is asked whether an empty-named folder exists. If that check
                // passes, the stored name is kept below.
                if (selectedFolder.Name != folder.Name && await _globalVariablesService.CheckGVFolderExists(folder.Name ?? "", -1))
                {
                    return Conflict("A folder with this name already exists.");
                }

                var editingGVFolder = new CFolderDto
                {
                    ID = selectedFolder.ID
                };
                // Unlike variables and attributes, folder names are not checked against the name
                // pattern here or in AddGVFolder.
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

                editingGVFolder.ParentName = selectedFolder.ParentName;

                // The group rule is the same as for variables: only a non-empty request list
                // replaces the stored groups.
                editingGVFolder.AssignedAdminGroups = selectedFolder.AssignedAdminGroups;
                if (folder.AssignedAdminGroups != null && folder.AssignedAdminGroups.Count > 0)
                {
                    editingGVFolder.AssignedAdminGroups = folder.AssignedAdminGroups;
                }

                var result = await _globalVariablesService.EditFolder(editingGVFolder);
                return Ok(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns one attribute after checking rights on its parent variable. Both a missing
        /// attribute and missing rights are answered with 400.
        /// </summary>
        [HttpGet]
        [Route("GetAttribute/{id}")]
        public async Task<IActionResult> GetGVAttribute(int id)
        {
            try
            {
                var selectedAttribute = await _globalVariablesService.GetGVAttribute(id);
                if (selectedAttribute == null)
                {
                    return BadRequest("The specified attribute could not be found.");
                }
                var user = Request.Headers["Username"];
                var domain = Request.Headers["Domain"];

                if (!await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, selectedAttribute.IdGvVariable))
                {
                    return BadRequest("Insufficient rights");
                }

                // The response model is built from the stored DTO, and the listing formatter is
                // attached as in GetGVAttributes.
                var result = new VariableAttributeDeprecated(selectedAttribute);
                OkObjectResult okRes = new OkObjectResult(result);
                okRes.Formatters.Add(_defaultFormatter);
                return okRes;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns one variable with its value readable by the caller. A missing variable and
        /// missing rights both give 400.
        /// </summary>
        [HttpGet]
        [Route("GetVariable/{id}")]
        public async Task<IActionResult> GetGlobalVariable(int id)
        {
            try
            {
                var selectedVariable = await _globalVariablesService.GetGlobalVariable(id);
                if (selectedVariable == null)
                {
                    return BadRequest("The specified variable could not be found.");
                }

                var user = Request.Headers["Username"];
                var domain = Request.Headers["Domain"];

                if (!await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, selectedVariable.Id))
                {
                    return BadRequest("Insufficient rights");
                }
                var result = new CVariableDeprecated()
                {
                    ID = selectedVariable.Id,
                    Name = selectedVariable.Name,
                    Description = selectedVariable.Description,
                    FolderName = selectedVariable.FolderName,
                    Type = await _globalVariablesService.GetGlobalVariableString(selectedVariable.Type),
                };
                // Password values are returned AES-decrypted. The same key expression is used that
                // GetGlobalVariables uses to encrypt listed values, so a single read shows the
                // password while a folder listing shows ciphertext.
                if (selectedVariable.Type == GlobalVariableType.Password)
                {
                    result.Value = Decrypt.WithAES(selectedVariable.Value, Globals.GetString(Globals.lsb));
                }
                else
                {
                    result.Value = selectedVariable.Value;
                }
                OkObjectResult okRes = new OkObjectResult(result);
                okRes.Formatters.Add(_defaultFormatter);
                return okRes;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
        /// <summary>
        /// Returns one folder's own fields after checking rights on it. A missing folder and
        /// missing rights both give 400.
        /// </summary>
        [HttpGet]
        [Route("GetFolder/{id}")]
        public async Task<IActionResult> GetGVFolder(int id)
        {
            try
            {
                var selectedFolder = await _globalVariablesService.GetGVFolder(id);
                if (selectedFolder == null)
                {
                    return BadRequest("The specified folder could not be found.");
                }
                var user = Request.Headers["Username"];
                var domain = Request.Headers["Domain"];

                if (!await _globalVariablesService.HasRightsForGVFolderAsync(user, domain, id))
                {
                    return BadRequest("Insufficient rights");
                }

                // Sub-folders, items, variables and both admin-group members are set to null, so
                // this response carries only the folder's ID, name, description and parent name.
                var result = new CFolderDeprecated()
                {
                    ID = selectedFolder.ID,
                    Name = selectedFolder.Name,
                    Description = selectedFolder.Description,
                    ParentName = selectedFolder.ParentName,
                    SubFolders = null,
                    Items = null,
                    Variables = null,
                    AssignedAdminGroups = null,
                    AssignedAdminGroupsObj = null,
                };
                OkObjectResult okRes = new OkObjectResult(result);
                okRes.Formatters.Add(_defaultFormatter);
                return okRes;
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

    }
}
