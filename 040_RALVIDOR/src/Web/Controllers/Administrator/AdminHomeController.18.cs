/*
 * Loads a workflow timestamp's stored XML, decrypts it in place when it contains an EncryptedData
 * element, and turns it into a list of checkable activities returned as JSON. GetActivities calls
 * GetTimestampSource, then passes the resulting XML string to either the individual or the global
 * activity extractor. The parameterless-looking actions in the public region only return named
 * partial views, which the client loads as modals, panels and parameter editors.
 * GetDateFromProfile works out a date for a profile file from its name and falls back to the given
 * creation time whenever the name yields no date from the last twenty years.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Infrastructure;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using HtmlAgilityPack;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;
using FileMode = System.IO.FileMode;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        #region Private Method

        /// <summary>
        /// Fetches the timestamp through _tasksService, parses either its test-mode source or its
        /// normal source, decrypts it if needed, and returns the result as a string for the
        /// activity extractors.
        /// </summary>
        private async Task<string> GetTimestampSource(int timestampId, bool isTestMode)
        {
            WorkflowTimestampDto timestamp;
            timestamp = await _tasksService.GetWorkflowTimestamp(timestampId);
            XmlDocument xmlDoc = new XmlDocument();
            // Keeps whitespace nodes when parsing, so the document is held as stored rather than
            // with insignificant whitespace dropped.
            xmlDoc.PreserveWhitespace = true;

            // isTestMode alone decides which of the two stored sources is parsed. Both sources go
            // through ToString before LoadXml.
            if (isTestMode)
            {
                xmlDoc.LoadXml(timestamp.SourceTestMode?.ToString());
            }
            else
            {
                xmlDoc.LoadXml(timestamp.Source?.ToString());
            }
            // XmlNodeList returns null for an index past its end, so when no EncryptedData element
            // exists this test is false and no exception is raised. Only then is the document left
            // as plain XML.
            if (xmlDoc.GetElementsByTagName("EncryptedData")[0] != null && xmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
            {
                // Decryption changes xmlDoc in place, so it must run before the serialization
                // below for the returned string to hold the decrypted content. The key comes from
                // Globals.GetString.
                RALVIDOR.Helpers.Cryptography.Decrypt.RijndaelSymetricKeyDecrypt(
               xmlDoc, Globals.GetString(Globals.msb));
            }

            // Reads the whole document through an XmlNodeReader into an XElement. Its string form
            // holds the root element and its content without an XML declaration.
            var source = XElement.Load(new XmlNodeReader(xmlDoc)).ToString();
            return source;
        }
        #endregion

        #region Public Actions

        /// <summary>
        /// isGlobal defaults to false, so callers that omit it get the individual activities.
        /// </summary>
        public async Task<JsonResult> GetActivities(int timestampId, bool isTestMode, bool isGlobal = false)
        {
            try
            {
                var source = await GetTimestampSource(timestampId, isTestMode);
                var checkableActivites = new List<CheckableItem<string>>();
                // Both branches share the same source string and differ only in the extractor used
                // to build the CheckableItem list.
                if (!isGlobal)
                {
                    checkableActivites = GetIndividualActivitiesFromSource(source);
                    return Json(checkableActivites);
                }
                else
                {
                    checkableActivites = GetGlobalActivitiesFromSource(source);
                    return Json(checkableActivites);
                }               
            }
            catch (Exception ex)
            {
                // Any failure, whether in fetching, parsing, decrypting or extracting, is returned
                // as the serialized exception with a normal JSON result instead of a list. Client
                // code must therefore tell the two shapes apart.
                return Json(ex);
            }
        }

        /// <summary>
        /// Each action from here to the end of the region returns a partial view by name with no
        /// model. The client decides where to place the returned markup.
        /// </summary>
        public IActionResult SaveWorkflowProfile()
        {
            return PartialView("SaveWorkflowProfile");
        }

        public IActionResult ShowProfileParameterPicker()
        {
            return PartialView("ProfileParameterPicker");
        }

        public IActionResult ShowProfiles()
        {
            return PartialView("ProfilesModal");
        }
        public IActionResult ShowConfigureMode()
        {
            return PartialView("ConfigureTestMode");
        }

        public IActionResult ShowCustomGUI()
        {
            return PartialView("CustomGUIModal");
        }

        public IActionResult ShowADPickerModal()
        {
            return PartialView("ADPicker");
        }

        public IActionResult ShowDisplayEditParameters(int timestampId)
        {
            return PartialView("EditParameters");
        }

        public IActionResult ShowDisplayEditParametersArea(int timestampId)
        {
            return PartialView("EditParametersArea");
        }

        /// <summary>
        /// Views under EditParametersModals/ are looked up in that subfolder of the usual view
        /// locations. Renaming or moving a view file means changing the string here.
        /// </summary>
        public IActionResult ShowFromPowershellEditor(int paramId)
        {
            return PartialView("EditParametersModals/FromPowershellEditor");
        }

        public IActionResult ShowComboboxFromPowershellEditor(int paramId)
        {
            return PartialView("EditParametersModals/FromComboboxPowershellEditor");
        }

        public IActionResult ShowComboboxFromSSHEditor(int paramId)
        {
            return PartialView("EditParametersModals/FromComboboxSSHEditor");
        }

        public IActionResult ShowComboboxFromJavaScriptEditor()
        {
            return PartialView("EditParametersModals/FromComboboxJavaScriptEditor");
        }
        public IActionResult ShowComboboxFromPythonScriptEditor()
        {
            return PartialView("EditParametersModals/FromComboboxPythonScriptEditor");
        }

        public IActionResult ShowFromTermsOfUse(int paramId)
        {
            return PartialView("EditParametersModals/TermsOfUseModal");
        }

        public IActionResult ShowComboboxWMIEditor(int paramId)
        {
            return PartialView("EditParametersModals/FromComboboxWMIEditor");
        }

        public IActionResult ShowStandardEditor(int paramId)
        {
            return PartialView("EditParametersModals/StandardTextbox");
        }

        public IActionResult ShowFromDatabase(int paramId)
        {
            return PartialView("EditParametersModals/FromDatabase");
        }

        public IActionResult ShowFromJavaScript()
        {
            return PartialView("EditParametersModals/FromJavaScript");
        }

        public IActionResult ShowFromPythonScript()
        {
            return PartialView("EditParametersModals/FromPythonScript");
        }

        public IActionResult ShowSystemInfoModal()
        {
            return PartialView("EditParametersModals/SysteminfoModal");
        }

        public IActionResult ShowComboboxFromDatabase(int paramId)
        {
            return PartialView("EditParametersModals/FromComboboxDatabase");
        }

        public IActionResult ShowFromComboboxActiveDirectory(int paramId)
        {
            return PartialView("EditParametersModals/FromComboboxActiveDirectory");
        }

        public IActionResult ShowFromActiveDirectory(int paramId)
        {
            return PartialView("EditParametersModals/FromActiveDirectory");
        }

        public IActionResult ShowWMIEditor(int paramId)
        {
            return PartialView("EditParametersModals/FromWMIEditor");
        }
        public IActionResult ShowSSHEditor(int paramId)
        {
            return PartialView("EditParametersModals/FromSSHEditor");
        }

        public IActionResult ShowCustomValues(int paramId)
        {
            return PartialView("EditParametersModals/comboCustomValues");
        }

        public IActionResult ShowStandardAdPicker(int paramId)
        {
            return PartialView("EditParametersModals/StandardAdPicker");
        }

        public IActionResult ShowAdvancedAdPicker(int paramId)
        {
            return PartialView("EditParametersModals/AdvancedAdPicker");
        }
        public IActionResult ShowVMWareVMPicker(int paramId)
        {
            return PartialView("EditParametersModals/VMWareVMPicker");
        }
        public IActionResult ShowHyperVV2VMPicker(int paramId)
        {
            return PartialView("EditParametersModals/HyperVV2VMPicker");
        }
        public IActionResult ShowXENServerVMPicker(int paramId)
        {
            return PartialView("EditParametersModals/XENServerVMPicker");
        }

        public IActionResult ShowDatePicker(int paramId)
        {
            return PartialView("EditParametersModals/DatePicker");
        }

        public IActionResult ShowDropDownGrid(int paramId)
        {
            return PartialView("EditParametersModals/DropDownGrid");
        }

        public IActionResult ShowLoggedInUser(int paramId)
        {
            return PartialView("EditParametersModals/LoggedInUserModal");
        }

        public IActionResult ShowPasswordBox(int paramId)
        {
            return PartialView("EditParametersModals/PasswordBox");
        }

        public IActionResult ShowCheckBox(int paramId)
        {
            return PartialView("EditParametersModals/CheckBoxConfiguration");
        }
        public IActionResult ShowVMwareHostPicker(int paramId)
        {
            return PartialView("EditParametersModals/VMwareHostPicker");
        }

        public IActionResult ShowObjectsSelector(int paramId)
        {
            return PartialView("EditParametersModals/ObjectSelector");
        }

        public IActionResult ShowSliderEditor(int paramId)
        {
            return PartialView("EditParametersModals/SliderEditor");
        }

        public IActionResult ShowTimePickerEditor(int paramId)
        {
            return PartialView("EditParametersModals/TimePickerEditor");
        }

        public IActionResult ShowStaticGridEditor(int paramId)
        {
            return PartialView("EditParametersModals/StaticGridEditor");
        }

        public IActionResult ShowGridFromDatabaseEditor(int paramId)
        {
            return PartialView("EditParametersModals/GridFromDatabase");
        }

        public IActionResult ShowStaticPreselection()
        {
            return PartialView("EditParametersModals/StaticPreselection");
        }

        public IActionResult ShowGridFromSSHEditor(int paramId)
        {
            return PartialView("EditParametersModals/GridFromSSHEditor");
        }

        public IActionResult ShowGridFromPowershellEditor(int paramId)
        {
            return PartialView("EditParametersModals/GridFromPowershell");
        }

        public IActionResult ShowGridFromWMIEditor(int paramId)
        {
            return PartialView("EditParametersModals/GridFromWMIEditor");
        }

        public IActionResult ShowGridFromJavaScriptEditor()
        {
            return PartialView("EditParametersModals/GridFromJavaScriptEditor");
        }

        public IActionResult ShowGridFromPythonScriptEditor()
        {
            return PartialView("EditParametersModals/GridFromPythonScriptEditor");
        }

        public IActionResult ShowFileBrowser()
        {
            return PartialView("EditParametersModals/FromFileBrowser");
        }

        /// <summary>
        /// Unlike the parameter editors, these dialog views are found directly in the controller's
        /// view folders, not in the EditParametersModals subfolder.
        /// </summary>
        public IActionResult ShowGVModal()
        {
            return PartialView("InsertGVModal");
        }

        public IActionResult ShowDependencyModal()
        {
            return PartialView("InsertDependencyModal");
        }

        public IActionResult ShowAssignUnassignModal()
        {
            return PartialView("EditParametersModals/AssignUnassignParameters");
        }


        #endregion

        /// <summary>
        /// Returns a date encoded after the last underscore of an .xml file name, or creationTime
        /// in every other case. For example, "Backup_0102202010300512.xml" gives
        /// "0102202010300512", which parses as 1 Feb 2020 10:30:05.12 and is returned if it falls
        /// within the last twenty years.
        /// </summary>
        private DateTime GetDateFromProfile(string name, DateTime creationTime)
        {
            try
            {
                // The comparison below is case-sensitive, so a name ending in ".XML", or one with
                // no extension, skips parsing and ends at the final return of creationTime.
                string fileExtension = Path.GetExtension(name);

                if (fileExtension == ".xml")
                {
                    if (name.Contains("_"))
                    {
                        // Strips the extension first so that only the text after the last
                        // underscore remains. A name like "a_b_123.xml" leaves "123".
                        name = Path.GetFileNameWithoutExtension(name);
                        int pos = name.LastIndexOf("_");
                        name = name.Remove(0, pos + 1);

                        DateTime cr;
                        // The format expects exactly sixteen digits, and "hh" accepts only hours
                        // 01 to 12. The boolean result is not checked: when parsing fails, cr
                        // stays DateTime.MinValue.
                        DateTime.TryParseExact(name, "ddMMyyyyhhmmssff", CultureInfo.InvariantCulture, DateTimeStyles.None, out cr);

                        // The cutoff is relative to the current local time. It rejects both a
                        // failed parse (MinValue) and implausibly old dates, sending either to the
                        // binary fallback.
                        if (cr > DateTime.Now.AddYears(-20))
                        {
                            return cr;
                        }
                        else
                        {
                            try
                            {
                                // Treats the suffix as the Int64 form produced by
                                // DateTime.ToBinary. Non-numeric text makes Convert.ToInt64 throw,
                                // and an out-of-range value makes FromBinary throw. The catch
                                // below turns both into creationTime.
                                var cr2 = DateTime.FromBinary(Convert.ToInt64(name));

                                // The same twenty-year cutoff is applied again, so a small number
                                // such as "123", which decodes to a date near year 1, also falls
                                // back to creationTime.
                                if (cr2 > DateTime.Now.AddYears(-20))
                                {
                                    return cr2;
                                }
                                else
                                {
                                    return creationTime;
                                }
                            }
                            catch
                            {
                                return creationTime;
                            }
                        }
                    }
                }
            }
            catch { }

            // Reached for non-.xml names, names without an underscore, and any exception caught by
            // the outer handler, such as one raised by Path.GetExtension.
            return creationTime;

        }
    }
}
