/*
 * Backs the administrator settings pages: session and admin-group bookkeeping, script and
 * global-variable maintenance calls, partial views for the settings sections, and the notification
 * mail configuration. The notification pair works in a loop. SaveNotifications turns the posted
 * form into settings through _taskService.SetSetting, choosing a numeric channel code for sending
 * and for reading. Notifications reads those codes back and fills ViewData only for the fields of
 * the chosen channel. Passwords are stored after AES encryption with the key from
 * Globals.GetString(Globals.lsb). The test-mail actions encrypt the typed password with that same
 * key before handing it to _taskService.
 */
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using System.Net.Http;
using RALVIDOR.Flowster.Web.Services;

namespace Web.Controllers.Administrator
{
    public partial class SettingsController : Controller
    {
        /// <summary>
        /// Builds a HideSessionOptionVM from the checked tree nodes and passes it with the client
        /// id to _taskService, returning its bool. Nodes of type "User", "LocalUser", "Group" and
        /// "LocalGroup" all go into SelectedUserIds by their GroupChildId. "UserGroup" and
        /// "AdminGroup" nodes go into SelectedGroupIds by the number after the last underscore of
        /// their Id: for example, an Id of "AdminGroup_12" splits to ["AdminGroup", "12"] and
        /// yields 12.
        /// </summary>
        public async Task<bool> SetSessionConfiguration(int clientId, List<RALVIDOR.Flowster.Web.Models.GroupChildTreeItemViewModel> modelTree, OptionHideSessionValue hideSessionValue)
        {
            HideSessionOptionVM model = new HideSessionOptionVM();
            model.SelectedOption = hideSessionValue;
            // Plain and local groups are appended to this same list on the next line, so
            // SelectedUserIds holds both users and groups, users first.
            model.SelectedUserIds = modelTree.Where(a => a.NodeType == "User" || a.NodeType == "LocalUser").Select(o => o.GroupChildId).ToList();
            model.SelectedUserIds.AddRange(modelTree.Where(a => a.NodeType == "Group" || a.NodeType == "LocalGroup").Select(o => o.GroupChildId).ToList());
            // An Id with no underscore is parsed whole, and any text that is not an integer makes
            // Convert.ToInt32 throw, so every group node must end in a numeric suffix.
            model.SelectedGroupIds = modelTree.Where(a => a.NodeType == "UserGroup" || a.NodeType == "AdminGroup").Select(o => Convert.ToInt32(o.Id.Split('_').LastOrDefault())).ToList();
            bool result = await _taskService.SetSessionConfiguration(model,clientId);
            return result;
        }
        #region AdminGroups

        /// <summary>
        /// Stores in session, under "AdminGroupsForUser", the comma-joined ids of the admin groups
        /// the current user belongs to. For example, admin groups with ids 3 and 7 give "3,7", and
        /// no admin groups give an empty string. Users flagged as super admin or master are skipped
        /// entirely, so the key is neither written nor cleared for them. Callers may pass groups
        /// they already have; otherwise they are fetched for the session's short user name in the
        /// given domain.
        /// </summary>
        private async Task SetAdminGroupsSession(string domain, List<GroupContainerDto> userGroups = null)
        {
            var isSuperAdminOrMaster = HttpContext.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
            if (!isSuperAdminOrMaster)
            {
                string shortUserName = HttpContext.Session.GetString("shortUsername");

                if (userGroups == null)
                {
                    userGroups = await _userService.GetGroupsForUser(shortUserName, true, domain);
                }

                List<int> adminGroupsForUserIds = new List<int>();
                foreach (var item in userGroups)
                {
                    // The exact type check excludes items whose runtime type is a subclass of
                    // GroupContainerDto, even when their GroupType is AdminGroup.
                    if (item.GetType() == typeof(GroupContainerDto))
                    {
                        if (item.GroupType == GroupTypeEnum.AdminGroup)
                        {
                            // The Id is read through the GroupUserBaseDto type.
                            adminGroupsForUserIds.Add(((GroupUserBaseDto)item).Id);
                        }
                    }
                }
                HttpContext.Session.SetString("AdminGroupsForUser", string.Join(",", adminGroupsForUserIds));
            }
        }
        #endregion

        #region #StoringManagement
        /// <summary>
        /// Renders the security groups partial, with the domain available to the view through
        /// ViewData.
        /// </summary>
        public async Task<IActionResult> SecurityGroups(string domain)
        {
            ViewData["domain"] = domain;
            return PartialView("SecurityGroups");
        }

        /// <summary>
        /// Shows the portal apps partial only when the session's current app is "newAdministrator"
        /// or the raw query string contains the text "isAdmin" anywhere. Any other request is
        /// redirected to the Inbox index.
        /// </summary>
        public async Task<IActionResult> PortalApps(string domain)
        {
            var currentApp = HttpContext.Session.GetString("CurrentApp");
            // This is a substring test on the whole query string, so "?isAdmin=false" or a
            // parameter merely containing that text also passes.
            var isAdmin = HttpContext.Request.QueryString.HasValue && HttpContext.Request.QueryString.Value.Contains("isAdmin");

            if (currentApp == "newAdministrator" || isAdmin)
            {
                // ToggleActive is called with the section name before the partial view is
                // rendered.
                ToggleActive("PortalApps");
                ViewData["domain"] = domain;
                return PartialView("PortalApps");
            }
            return RedirectToAction("Index", "Inbox");
            
        }

        /// <summary>
        /// Returns the service's true or false as JSON. Any exception is swallowed and returned as
        /// an empty JSON string, so a client must treat "" separately from false. The two delete
        /// actions below follow the same pattern.
        /// </summary>
        public async Task<JsonResult> DeleteScriptFolder(int id)
        {
            try
            {
                bool result = await _scriptsService.DeleteScriptFolder(id);
                return new JsonResult(result);
            }
            catch
            {
                return new JsonResult("");
            }
        }

        /// <summary>
        /// Same result convention as DeleteScriptFolder: the service bool on success, an empty JSON
        /// string on any exception.
        /// </summary>
        public async Task<JsonResult> DeleteScriptVersion(int id)
        {
            try
            {
                bool result = await _scriptsService.DeleteScriptVersion(id);
                return new JsonResult(result);
            }
            catch
            {
                return new JsonResult("");
            }
        }

        /// <summary>
        /// Same result convention as DeleteScriptFolder: the service bool on success, an empty JSON
        /// string on any exception.
        /// </summary>
        public async Task<JsonResult> DeleteScript(int id)
        {
            try
            {
                bool result = await _scriptsService.DeleteScript(id);
                return new JsonResult(result);
            }
            catch
            {
                return new JsonResult("");
            }
        }
        #endregion
        #region FlowsterInstances
        /// <summary>
        /// Renders the instances partial; any data it shows must be loaded by the view itself.
        /// </summary>
        public async Task<IActionResult> FlowsterInstances(string domain)
        {
            return PartialView("FlowsterInstances");
        }
        #endregion

        #region CertificateStore
        /// <summary>
        /// Renders the certificate store partial with no model or ViewData.
        /// </summary>
        public async Task<IActionResult> CertStore(string domain)
        {
            return PartialView("CertStore");
        }
        #endregion

        #region LocalLogs
        /// <summary>
        /// Renders the local logs partial with no model or ViewData.
        /// </summary>
        public async Task<IActionResult> LocalLogs(string domain)
        {
            return PartialView("LocalLogs");
        }
        #endregion

        #region File repository's

        /// <summary>
        /// Renders the file repository partial with no model or ViewData.
        /// </summary>
        public async Task<IActionResult> FileRepository(string domain)
        {
            return PartialView("FileRepository");
        }
        #endregion File repository's

        #region Global Variables
        /// <summary>
        /// Renders the global variables partial with no model or ViewData.
        /// </summary>
        public async Task<IActionResult> GlobalVariables(string domain)
        {
            return PartialView("GlobalVariables");
        }
        /// <summary>
        /// Returns, as JSON, whatever the global-variable service produces when duplicating the
        /// variable with this id.
        /// </summary>
        public async Task<JsonResult> DuplicateGlobalVariables(int id)
        {
            var globalVariable = await _gvService.DuplicateGlobalVariableAsync(id);
            return new JsonResult(globalVariable);
        }
        /// <summary>
        /// Returns the service's existence check for the variable's name as JSON, so the page can
        /// warn before saving.
        /// </summary>
        public async Task<JsonResult> CheckGVNameExists(GlobalVariableDto variable)
        {
            var exist = await _gvService.CheckGVNameExists(variable);
            return new JsonResult(exist);
        }
        #endregion Global Variables

        #region #NotificationsManagement

        /// <summary>
        /// Loads the stored notification settings into ViewData for the Notifications partial.
        /// email_type_send "0" means SMTP fields and "1" means Exchange Web Services fields.
        /// email_type_read "0" means EWS inbox fields and "1" means IMAP fields, matching the codes
        /// written by SaveNotifications. Any other code leaves that channel's fields unset.
        /// Workflow notification flags default to false when empty, and the vote count is passed
        /// through as text.
        /// </summary>
        public async Task<IActionResult> Notifications(string domain)
        {
            ViewData["email_system"] = await _taskService.GetSetting(SettingEnum.email_system);
            var email_type_send = await _taskService.GetSetting(SettingEnum.email_type);
            var email_type_read = await _taskService.GetSetting(SettingEnum.email_type_read);
            ViewData["email_type_send"] = email_type_send;
            ViewData["email_type_read"] = email_type_read;
            if (email_type_send == "0")
            {
                ViewData["email_fromAddress"] = await _taskService.GetSetting(SettingEnum.email_fromAddress);
                ViewData["email_host"] = await _taskService.GetSetting(SettingEnum.email_host);
                ViewData["email_port"] = await _taskService.GetSetting(SettingEnum.email_port);
                var email_ssl = await _taskService.GetSetting(SettingEnum.email_ssl);
                // An empty setting is treated as "false"; a non-empty value that is not "true" or
                // "false" (case-insensitive) makes Boolean.Parse throw.
                ViewData["email_ssl"] = Boolean.Parse(string.IsNullOrEmpty(email_ssl) ? "false" : email_ssl);
                ViewData["email_username"] = await _taskService.GetSetting(SettingEnum.email_username);
                try
                {
                    var valueToDecrypt = await _taskService.GetSetting(SettingEnum.email_password);
                    // For the SMTP channel, the view receives the SHA-256 string of the stored
                    // value, not the stored value itself.
                    if (valueToDecrypt != "")
                        ViewData["email_password"] = AuthHelper.GenerateSHA256String(valueToDecrypt);
                    else
                        ViewData["email_password"] = "";
                }
                catch (Exception ex)
                {
                    // The field is blanked and the exception rethrown, so a failure here ends the
                    // request without rendering the view.
                    ViewData["email_password"] = "";
                    throw ex;
                }
            }
            else if (email_type_send == "1")
            {
                ViewData["email_fromAddress"] = await _taskService.GetSetting(SettingEnum.email_fromAddress);
                ViewData["email_ews_url"] = await _taskService.GetSetting(SettingEnum.email_ews_url);
                ViewData["email_username"] = await _taskService.GetSetting(SettingEnum.email_username);
                try
                {
                    var valueToDecrypt = await _taskService.GetSetting(SettingEnum.email_password);
                    // For the EWS send channel, the stored value is AES-decrypted with the same
                    // key SaveNotifications uses to encrypt it.
                    if (valueToDecrypt != "")
                        ViewData["email_password"] = Decrypt.WithAES(valueToDecrypt, Globals.GetString(Globals.lsb));
                    else
                        ViewData["email_password"] = "";
                }
                catch (Exception ex)
                {
                    ViewData["email_password"] = "";
                    throw ex;
                }
                ViewData["email_exchange_version_send"] = await _taskService.GetSetting(SettingEnum.email_exchange_version_send);
            }
            if (email_type_read == "0")
            {
                ViewData["NotifyAdminEmail"] = await _taskService.GetSetting(SettingEnum.NotifyAdminEmail);
                ViewData["email_ews_url_read"] = await _taskService.GetSetting(SettingEnum.email_ews_url_read);
                ViewData["email_username_read"] = await _taskService.GetSetting(SettingEnum.email_user_read);
                try
                {
                    var valueToDecrypt = await _taskService.GetSetting(SettingEnum.email_password_read);
                    if (valueToDecrypt != "")
                        ViewData["email_password_read"] = AuthHelper.GenerateSHA256String(valueToDecrypt);
                    else
                        ViewData["email_password_read"] = "";
                }
                catch (Exception ex)
                {
                    ViewData["email_password_read"] = "";
                    throw ex;
                }
                ViewData["email_exchange_version_read"] = await _taskService.GetSetting(SettingEnum.email_exchange_version_read);
            }
            else if (email_type_read == "1")
            {
                ViewData["NotifyAdminEmail"] = await _taskService.GetSetting(SettingEnum.NotifyAdminEmail);
                ViewData["email_host_imap_read"] = await _taskService.GetSetting(SettingEnum.email_host_imap_read);
                ViewData["email_port_imap_read"] = await _taskService.GetSetting(SettingEnum.email_port_imap_read);
                var email_ssl_imap_read = await _taskService.GetSetting(SettingEnum.email_ssl_imap_read);
                ViewData["email_ssl_imap_read"] = Boolean.Parse(string.IsNullOrEmpty(email_ssl_imap_read) ? "false" : email_ssl_imap_read);
                ViewData["email_username_read"] = await _taskService.GetSetting(SettingEnum.email_username_imap_read);
                try
                {
                    var valueToDecrypt = await _taskService.GetSetting(SettingEnum.email_password_imap_read);
                    if (valueToDecrypt != "")
                        ViewData["email_password_read"] = Decrypt.WithAES(valueToDecrypt, Globals.GetString(Globals.lsb));
                    else
                        ViewData["email_password_read"] = "";
                }
                catch (Exception ex)
                {
                    ViewData["email_password_read"] = "";
                    throw ex;
                }
            }

            var NotifyWfSuccess = await _taskService.GetSetting(SettingEnum.NotifyWfSuccess);
            // These three flags use the same rule: empty means false, otherwise the text must
            // parse as a boolean.
            ViewData["NotifyWfSuccess"] = Boolean.Parse(string.IsNullOrEmpty(NotifyWfSuccess) ? "false" : NotifyWfSuccess);
            var NotifyWfFail = await _taskService.GetSetting(SettingEnum.NotifyWfFail);
            ViewData["NotifyWfFail"] = Boolean.Parse(string.IsNullOrEmpty(NotifyWfFail) ? "false" : NotifyWfFail);
            var NotifyWfSchedule = await _taskService.GetSetting(SettingEnum.NotifyWfSchedule);
            ViewData["NotifyWfSchedule"] = Boolean.Parse(string.IsNullOrEmpty(NotifyWfSchedule) ? "false" : NotifyWfSchedule);
            ViewData["RequiredActiveVotesCount"] = await _taskService.GetSetting(SettingEnum.RequiredActiveVotesCount);

            return PartialView("Notifications");
        }

        /// <summary>
        /// Only redirects to Index; SaveNotifications ends here, so a save costs two redirects.
        /// </summary>
        public async Task<IActionResult> NotificationMain(string domain)
        {
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Writes the notification form straight into settings and redirects. The send channel is
        /// picked by email_type_send ("SMTP" stores code "0", "MAPI" stores "1"), and the read
        /// channel by readType ("MAPI" stores "0", "IMAP4" stores "1"). Unknown or missing values
        /// leave that channel's settings untouched. Fields of the second and third form sections
        /// carry suffixes "1" and "2" because the form repeats the same inputs per channel.
        /// </summary>
        public RedirectToActionResult SaveNotifications()
        {
            var response = HttpContext.Request.Form;
            var email_type_send = response["email_type_send"];
            if (email_type_send == "SMTP")
            {
                var email_fromAddress = response["email_fromAddress"];
                var email_host = response["email_host"];
                var email_port = response["email_port"];
                var email_username = response["email_username"];
                var email_password = response["email_password"];
                var sslEnabled = response["sslEnabled"];
                
                // Choosing SMTP blanks the EWS URL and Exchange version, so Notifications will not
                // find stale Exchange values. The MAPI branch does not clear the SMTP host and
                // port.
                _taskService.SetSetting(Tuple.Create(SettingEnum.email_exchange_version_send, ""));
                _taskService.SetSetting(Tuple.Create(SettingEnum.email_ews_url, ""));
                _taskService.SetSetting(Tuple.Create(SettingEnum.email_type, "0"));
                _taskService.SetSetting(Tuple.Create(SettingEnum.email_fromAddress, email_fromAddress.ToString()));
                _taskService.SetSetting(Tuple.Create(SettingEnum.email_host, email_host.ToString()));
                _taskService.SetSetting(Tuple.Create(SettingEnum.email_port, email_port.ToString()));
                _taskService.SetSetting(Tuple.Create(SettingEnum.email_username, email_username.ToString()));
                try
                {
                    // If encryption throws, the password setting is simply not written and the
                    // rest of the save continues.
                    var passwordEncrypted = Encrypt.WithAES(email_password, Globals.GetString(Globals.lsb));
                    _taskService.SetSetting(Tuple.Create(SettingEnum.email_password, passwordEncrypted));
                }
                catch (Exception ex)
                {
                }
                // An HTML checkbox posts "on" only when checked and nothing otherwise, so any
                // other value, including a missing field, is stored as "false".
                if (sslEnabled.ToString() == "on")
                {
                    _taskService.SetSetting(Tuple.Create(SettingEnum.email_ssl, "true"));
                }
                else
                {
                    _taskService.SetSetting(Tuple.Create(SettingEnum.email_ssl, "false"));
                }
            }
            else if (email_type_send == "MAPI")
            {
                var email_fromAddress = response["email_fromAddress1"];
                var email_ews_url = response["email_ews_url"];
                var email_username = response["email_username1"];
                var email_password = response["email_password1"];
                var sendTypeExchange = response["sendTypeExchange"];
                

                _taskService.SetSetting(Tuple.Create(SettingEnum.email_fromAddress, email_fromAddress.ToString()));
                _taskService.SetSetting(Tuple.Create(SettingEnum.email_type, "1"));
                _taskService.SetSetting(Tuple.Create(SettingEnum.email_ews_url, email_ews_url.ToString()));
                _taskService.SetSetting(Tuple.Create(SettingEnum.email_username, email_username.ToString()));
                try
                {
                    var passwordEncrypted = Encrypt.WithAES(email_password, Globals.GetString(Globals.lsb));
                    _taskService.SetSetting(Tuple.Create(SettingEnum.email_password, passwordEncrypted));
                }
                catch(Exception ex)
                {
                }
                _taskService.SetSetting(Tuple.Create(SettingEnum.email_exchange_version_send, sendTypeExchange.ToString()));
            }
            var email_system = response["email_system"];
            // A blank system address keeps whatever was stored before, unlike most other fields,
            // which are overwritten even when empty.
            if (!string.IsNullOrWhiteSpace(email_system.ToString()))
            {
                _taskService.SetSetting(Tuple.Create(SettingEnum.email_system, email_system.ToString()));
            }
            var readType = response["readType"];
            if (readType == "MAPI")
            {
                var NotifyAdminEmail = response["NotifyAdminEmail1"];
                var email_ews_url_read = response["email_ews_url_read"];
                var email_username_read = response["email_username_read1"];
                var email_password_read = response["email_password_read1"];
                var readTypeExchange = response["readTypeExchange"];

                _taskService.SetSetting(Tuple.Create(SettingEnum.email_type_read, "0"));
                _taskService.SetSetting(Tuple.Create(SettingEnum.NotifyAdminEmail, NotifyAdminEmail.ToString()));
                _taskService.SetSetting(Tuple.Create(SettingEnum.email_ews_url_read, email_ews_url_read.ToString()));
                _taskService.SetSetting(Tuple.Create(SettingEnum.email_user_read, email_username_read.ToString()));
                try
                {
                    // Read-channel passwords use the same key as send-channel ones, and encryption
                    // failures here are also skipped silently.
                    var passwordEncrypted = Encrypt.WithAES(email_password_read, Globals.GetString(Globals.lsb));
                    _taskService.SetSetting(Tuple.Create(SettingEnum.email_password_read, passwordEncrypted));
                }
                catch (Exception ex)
                {
                }
                _taskService.SetSetting(Tuple.Create(SettingEnum.email_exchange_version_read, readTypeExchange.ToString()));
            }
            else if (readType == "IMAP4")
            {
                var NotifyAdminEmail = response["NotifyAdminEmail2"];
                var email_host_imap_read = response["email_host_imap_read"];
                var email_port_imap_read = response["email_port_imap_read"];
                var email_username_read = response["email_username_read2"];
                var email_password_read = response["email_password_read2"];
                var sslEnabledRead = response["sslEnabledRead"];

                _taskService.SetSetting(Tuple.Create(SettingEnum.email_type_read, "1"));
                _taskService.SetSetting(Tuple.Create(SettingEnum.NotifyAdminEmail, NotifyAdminEmail.ToString()));
                _taskService.SetSetting(Tuple.Create(SettingEnum.email_host_imap_read, email_host_imap_read.ToString()));
                _taskService.SetSetting(Tuple.Create(SettingEnum.email_port_imap_read, email_port_imap_read.ToString()));
                _taskService.SetSetting(Tuple.Create(SettingEnum.email_user_read, email_username_read.ToString()));
                try
                {
                    var passwordEncrypted = Encrypt.WithAES(email_password_read, Globals.GetString(Globals.lsb));
                    _taskService.SetSetting(Tuple.Create(SettingEnum.email_password_read, passwordEncrypted));
                }
                catch (Exception ex)
                {
                }
                // This checkbox's value is written to the email_ssl setting.
                if (sslEnabledRead.ToString() == "on")
                {
                    _taskService.SetSetting(Tuple.Create(SettingEnum.email_ssl, "true"));
                }
                else
                {
                    _taskService.SetSetting(Tuple.Create(SettingEnum.email_ssl, "false"));
                }
                
            }
            var NotifyWfSuccess = response["NotifyWfSuccess"];
            var NotifyWfFail = response["NotifyWfFail"];
            var NotifyWfSchedule = response["NotifyWfSchedule"];
            // Each workflow flag is stored as the text "true" or "false" from the checkbox
            // convention, which Notifications parses back with Boolean.Parse.
            if (NotifyWfSuccess.ToString() == "on")
            {
                _taskService.SetSetting(Tuple.Create(SettingEnum.NotifyWfSuccess, "true"));
            }
            else
            {
                _taskService.SetSetting(Tuple.Create(SettingEnum.NotifyWfSuccess, "false"));
            }
            if (NotifyWfFail.ToString() == "on")
            {
                _taskService.SetSetting(Tuple.Create(SettingEnum.NotifyWfFail, "true"));
            }
            else
            {
                _taskService.SetSetting(Tuple.Create(SettingEnum.NotifyWfFail, "false"));
            }
            if (NotifyWfSchedule.ToString() == "on")
            {
                _taskService.SetSetting(Tuple.Create(SettingEnum.NotifyWfSchedule, "true"));
            }
            else
            {
                _taskService.SetSetting(Tuple.Create(SettingEnum.NotifyWfSchedule, "false"));
            }
            var RequiredActiveVotesCount = response["RequiredActiveVotesCount"];
            // The count is stored as the raw posted text, with no numeric check.
            _taskService.SetSetting(Tuple.Create(SettingEnum.RequiredActiveVotesCount, (string)RequiredActiveVotesCount));
            
            return RedirectToAction("NotificationMain");
        }

        /// <summary>
        /// Asks _taskService to send a fixed test message to the address in field1, and returns
        /// true whenever SendMail returns without throwing.
        /// </summary>
        [HttpPost]
        public bool SendTestMail(string field1)
        {
           
            _taskService.SendMail(Tuple.Create(field1, "Test mail", "This mail was sent as a test."));
            return true;
        }

        /// <summary>
        /// Sends a test message using the SMTP values typed in the form rather than stored ones.
        /// Tuple allows seven items plus a nested Rest, so the order is recipient, subject, body,
        /// ssl flag, from address, host, user name, and then Rest carries the AES-encrypted
        /// password and the port. The receiver must unpack in that order. Returns true once
        /// SendMailSMTP returns.
        /// </summary>
        [HttpPost]
        public bool SendMailSMTP(string field1, string email_ssl, string email_fromAddress, string email_host, string email_username, string email_password, string email_port)
        {
            var dataForSend = new Tuple<string, string, string, string, string, string, string, Tuple<string, string>>(field1, "Test mail", "This mail was sent as a test.",
                email_ssl, email_fromAddress, email_host, email_username, Tuple.Create(Encrypt.WithAES(email_password, Globals.GetString(Globals.lsb)), email_port));
            _taskService.SendMailSMTP(dataForSend);
            return true;
        }

        [HttpPost]
        public bool SendMailMAPI(string field1, string email_fromAddress, string email_ews_url, string email_username, string email_password, string email_exchange_version_send)
        {
            // Same layout as the SMTP test, but the seventh item is the encrypted password and
            // Rest carries only the Exchange version.
            var dataForSend = new Tuple<string, string, string, string, string, string, string, Tuple<string>>(field1, "Test mail", "This mail was sent as a test.",
                email_fromAddress, email_ews_url, email_username, Encrypt.WithAES(email_password, Globals.GetString(Globals.lsb)), Tuple.Create(email_exchange_version_send));
            _taskService.SendMailMAPI(dataForSend);
            return true;
        }

        /// <summary>
        /// Tests the inbox connection for the given read type, using "MAPI" and "IMAP4" as in the
        /// form. Any other value returns false without contacting a server.
        /// </summary>
        [HttpPost]
        public async Task<bool> TestConnection(string readType)
        {

            if (readType == "MAPI")
            {
                return await _taskService.ConnectToInbox();
            }
            else if (readType == "IMAP4")
            {
                
                return await _taskService.ConnectToInboxImap4();
            }
            return false;
        }
        #endregion

        #region Licenses

        /// <summary>
        /// Fetches the license information from the license service and renders it as the model of
        /// the License partial.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> License(string domain)
        {
            var licenseInfo = await _licenseService.GetLicenseInfo();

            return PartialView("License", licenseInfo);
        }

        #endregion

    }
}
