using System;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using Microsoft.Extensions.Options;
using System.Xml.XPath;

using System.Text.RegularExpressions;
using System.Resources;
using System.Diagnostics;

namespace RALVIDOR.Flowster.WFManagementService
{
    /// <summary>
    /// WFManagement service class
    /// </summary>
    public partial class WFManagementService : IWFManagementService
    {
        #region Public Methods

        public async Task<bool> CleanSnippetSources(List<int> timestamps, bool skipLoggingInfo = false)
        {
            // A null or empty list skips all work but still logs the finish message. The method
            // returns true whether or not any id failed.
            if (timestamps?.Any() == true)
            {
                if (!skipLoggingInfo)
                {
                    await _loggingService.LogInfo($"Started cleaning snippet sources for {timestamps.Count} timestamps");
                }

                foreach (var id in timestamps)
                {
                    try
                    {
                        var timestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(x => x.Id == id);

                        if (timestamp != null)
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            // With no resolver, external DTDs and entities are not fetched while
                            // stored XML loads. Whitespace is kept so the text round-trips as
                            // stored.
                            xmlDoc.XmlResolver = null;
                            xmlDoc.PreserveWhitespace = true;
                            xmlDoc.LoadXml(timestamp.Source.ToString());
                            // Check if the Xml structure has EncryptedData node / Root = Activity
                            if (xmlDoc.GetElementsByTagName("EncryptedData")[0] != null && xmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                            {
                                //Decrypt Xml
                                Decrypt.RijndaelSymetricKeyDecrypt(xmlDoc, Globals.GetString(Globals.msb));
                            }

                            // Snippet sources are blanked to an empty value, not removed, so every
                            // WfSnippet that had a Source attribute still has one afterwards.
                            var redactedSourceXml = XElement.Load(new XmlNodeReader(xmlDoc));

                            // skip source datas for snippets
                            foreach (XElement ss in redactedSourceXml.Descendants().Where(x => x.Name.LocalName == "WfSnippet"))
                            {
                                // First throws InvalidOperationException when the snippet has no
                                // Source attribute. The empty catch turns that into "leave this
                                // snippet as is". The match is on an XName with no namespace, so a
                                // namespaced Source attribute is not blanked.
                                try
                                {
                                    // skip snippet source
                                    ss.Attributes().First(s => s.Name == "Source").Value = "";
                                }
                                catch
                                {
                                    // there is no source attribute
                                }
                            }

                            // The edited tree is loaded back into the XmlDocument because
                            // encryption runs on the XmlDocument. The Activity check means any
                            // source whose decrypted form has an Activity element is stored
                            // encrypted, even if it was plaintext when loaded.
                            xmlDoc.LoadXml(redactedSourceXml.ToString());

                            // Check if the Xml structure has EncryptedData node / Root = Activity
                            if (xmlDoc.GetElementsByTagName("Activity")[0] != null && xmlDoc.GetElementsByTagName("Activity")[0].Name == "Activity")
                            {
                                //Encrypt back the Xml
                                Encrypt.RijndaelSymetricKeyEncrypt(xmlDoc, Globals.GetString(Globals.msb));
                            }

                            XElement res = XElement.Load(new XmlNodeReader(xmlDoc));

                            timestamp.Source = res.ConvertFromXMLToString();

                            // CleanedSource goes through the same decrypt, blank and re-encrypt
                            // steps, but only when it has content.
                            if (!String.IsNullOrWhiteSpace(timestamp.CleanedSource))
                            {
                                xmlDoc = new XmlDocument();
                                xmlDoc.XmlResolver = null;
                                xmlDoc.PreserveWhitespace = true;
                                xmlDoc.LoadXml(timestamp.CleanedSource.ToString());

                                // Check if the Xml structure has EncryptedData node / Root = Activity
                                if (xmlDoc.GetElementsByTagName("EncryptedData")[0] != null && xmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                                {
                                    //Decrypt Xml
                                    Decrypt.RijndaelSymetricKeyDecrypt(xmlDoc, Globals.GetString(Globals.msb));
                                }

                                var cleanedXml = XElement.Load(new XmlNodeReader(xmlDoc));

                                foreach (var ss in cleanedXml.Descendants().Where(x => x.Name.LocalName == "WfSnippet"))
                                {
                                    try
                                    {
                                        // skip snippet source
                                        ss.Attributes().First(s => s.Name == "Source").Value = "";
                                    }
                                    catch
                                    {
                                        // there is no source attribute
                                    }
                                }

                                xmlDoc.LoadXml(cleanedXml.ToString());

                                // Check if the Xml structure has EncryptedData node / Root = Activity
                                if (xmlDoc.GetElementsByTagName("Activity")[0] != null && xmlDoc.GetElementsByTagName("Activity")[0].Name == "Activity")
                                {
                                    //Encrypt back the Xml
                                    Encrypt.RijndaelSymetricKeyEncrypt(xmlDoc, Globals.GetString(Globals.msb));
                                }

                                XElement res2 = XElement.Load(new XmlNodeReader(xmlDoc));

                                timestamp.CleanedSource = res2.ConvertFromXMLToString();
                            }
                        }

                        // The pause applies only to batches; a single id is saved at once. Every
                        // id in a batch waits 200 ms, so 50 ids add about 10 seconds.
                        if (timestamps.Count > 1)
                        {
                            // add small delays for batch update / to ease the live db checks
                            await Task.Delay(200);
                        }

                        // Saving once per id means a failure only loses that id's changes. The
                        // exception is logged and the loop moves on. An id with no row still
                        // reaches this save, which then has nothing to write.
                        await _flowsterContext.SaveChangesAsync();
                    }
                    catch (Exception ex)
                    {
                        await _loggingService.LogException($"{nameof(CleanSnippetSources)}({id})", ex);
                    }
                }
            }

            if (!skipLoggingInfo)
            {
                await _loggingService.LogInfo($"Finished cleaning snippet sources");
            }

            return true;
        }

        /// <summary>
        /// Returns distinct snippet ids in the order they are first seen. A null source makes
        /// Regex.Matches throw; that is logged and rethrown.
        /// </summary>
        private List<int> GetSelectedSnippets(string source)
        {
            try
            {
                List<int> res = new List<int>();

                // (.|\n) lets the lazy match span lines, since "." stops at a newline. The
                // trailing (.*)> is greedy and runs to the last ">" on the WfSnippet line.
                Regex regex = new Regex("StartSnippetWorkflow.SelectedSnippet>(.|\n)*?WfSnippet(.*)>");
                MatchCollection matches = regex.Matches(source);
                foreach (object match in matches)
                {
                    string xmlData = match.ToString();

                    // <WfSnippet ID="1664"
                    int id = 0;

                    // A match with no ID attribute leaves id at 0, and 0 is then added like any
                    // other id.
                    int.TryParse(Regex.Match(xmlData, "ID=\"(?<id>\\d+)\"").Groups["id"].Value, out id);

                    // Duplicates are dropped. Two matches both carrying ID="1664" yield a single
                    // entry, 1664.
                    if (!res.Any(x => x == id))
                    {
                        res.Add(id);
                    }
                }

                return res;
            }
            catch (Exception ex)
            {
                _loggingService.LogException("GetSelectedSnippets()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Method used to toggle the Exclusive mode for the workflow timestamp
        /// </summary>
        /// <param name="timestampId">The timestamp identifier</param>
        /// <param name="isExclusive">The new value for exclusive mode</param>
        public async Task<bool> ToggleExclusiveMode(int timestampId, bool isExclusive)
        {
            try
            {
                var dbTimestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == timestampId);
                dbTimestamp.IsExclusiveMode = isExclusive;

                // ">= 0" reports true for any completed save, including one that changed no rows.
                // An unknown id leaves dbTimestamp null; the resulting exception is logged and
                // rethrown.
                return await _flowsterContext.SaveChangesAsync() >= 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ToggleExclusiveMode()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Method used to Set Persistable Flag In Workflow Source
        /// </summary>
        /// <param name="wfTimestamp">The Workflow Timestamp</param>
        /// <param name="isOn">The new value for persistable</param>
        private async Task<WfTimestamp> SetPersistableFlagInWorkflowSource(WfTimestamp wfTimestamp, bool isOn)
        {
            // Both sources are rewritten only when CleanedSource has content. When it is empty,
            // neither Source nor CleanedSource changes. Exceptions are logged, not rethrown, so
            // the caller gets the entity with whatever fields were assigned before the failure.
            try
            {
                // Load source as xml doc (for parsing and easier XML attribute changes)
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.PreserveWhitespace = true;
                xmlDoc.LoadXml(wfTimestamp.Source);
                // Check if the Xml structure has EncryptedData node / Root = Activity
                if (xmlDoc.GetElementsByTagName("EncryptedData")[0] != null && xmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                {
                    //Decrypt Xml
                    Decrypt.RijndaelSymetricKeyDecrypt(xmlDoc, Globals.GetString(Globals.msb));
                }
                var source = XElement.Load(new XmlNodeReader(xmlDoc)).ToString();

                string sourceSnippet = string.Empty;
                if (!string.IsNullOrWhiteSpace(wfTimestamp.CleanedSource))
                {
                    try
                    {
                        // Load cleanedSource as xml doc (for parsing and easier XML attribute changes)
                        XmlDocument xmlDocСleanedSource = new XmlDocument();
                        xmlDocСleanedSource.XmlResolver = null;
                        xmlDocСleanedSource.PreserveWhitespace = true;
                        xmlDocСleanedSource.LoadXml(wfTimestamp.CleanedSource);
                        // Check if the Xml structure has EncryptedData node / Root = Activity
                        if (xmlDocСleanedSource.GetElementsByTagName("EncryptedData")[0] != null && xmlDocСleanedSource.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                        {
                            //Decrypt Xml
                            Decrypt.RijndaelSymetricKeyDecrypt(xmlDocСleanedSource, Globals.GetString(Globals.msb));
                        }

                        sourceSnippet = XElement.Load(new XmlNodeReader(xmlDocСleanedSource)).ToString();
                    }
                    catch
                    {

                    }

                    if (isOn)
                    {
                        // This is a plain text replace of the exact spelling Persistable="False".
                        // It works because XElement.ToString writes attributes with double quotes.
                        // It changes every element carrying that attribute, not just the root.
                        source = source.Replace(@"Persistable=""False""", @"Persistable=""True""");
                        sourceSnippet = sourceSnippet.Replace(@"Persistable=""False""", @"Persistable=""True""");
                    }
                    else
                    {
                        source = source.Replace(@"Persistable=""True""", @"Persistable=""False""");
                        sourceSnippet = sourceSnippet.Replace(@"Persistable=""True""", @"Persistable=""False""");
                    }

                    // Encrypt sources
                    XmlDocument xmlDocForEncription = new XmlDocument();
                    xmlDocForEncription.XmlResolver = null;
                    xmlDocForEncription.PreserveWhitespace = true;
                    xmlDocForEncription.LoadXml(source);
                    // Check if the Xml structure has EncryptedData node / Root = Activity
                    if (xmlDocForEncription.GetElementsByTagName("Activity")[0] != null && xmlDocForEncription.GetElementsByTagName("Activity")[0].Name == "Activity")
                    {
                        //Encrypt Xml
                        Encrypt.RijndaelSymetricKeyEncrypt(xmlDocForEncription, Globals.GetString(Globals.msb));
                    }
                    wfTimestamp.Source = XElement.Load(new XmlNodeReader(xmlDocForEncription)).ToString();

                    if (!string.IsNullOrWhiteSpace(sourceSnippet))
                    {
                        XmlDocument xmlDocForEncriptionSlippet = new XmlDocument();
                        xmlDocForEncriptionSlippet.XmlResolver = null;
                        xmlDocForEncriptionSlippet.PreserveWhitespace = true;
                        xmlDocForEncriptionSlippet.LoadXml(sourceSnippet);
                        // Check if the Xml structure has EncryptedData node / Root = Activity
                        if (xmlDocForEncriptionSlippet.GetElementsByTagName("Activity")[0] != null && xmlDocForEncriptionSlippet.GetElementsByTagName("Activity")[0].Name == "Activity")
                        {
                            //Encrypt Xml
                            Encrypt.RijndaelSymetricKeyEncrypt(xmlDocForEncriptionSlippet, Globals.GetString(Globals.msb));
                        }

                        wfTimestamp.CleanedSource = XElement.Load(new XmlNodeReader(xmlDocForEncriptionSlippet)).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"{nameof(SetPersistableFlagInWorkflowSource)}()", ex);
            }

            return wfTimestamp;
        }

        /// <summary>
        /// Method used to toggle the Persistable mode for the workflow timestamp
        /// </summary>
        /// <param name="timestampId">The timestamp identifier</param>
        /// <param name="isPersistable">The new value for persistable</param>
        public async Task<bool> ToggleIsPersistable(int timestampId, bool isPersistable)
        {
            try
            {
                var dbTimestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == timestampId);
                dbTimestamp.PersistableValue = isPersistable;
                // The helper edits dbTimestamp in place, so the save below writes the column and
                // both sources together. The returned entity is not needed.
                await SetPersistableFlagInWorkflowSource(dbTimestamp, isPersistable);

                return await _flowsterContext.SaveChangesAsync() >= 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ToggleIsPersistable()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Method used to toggle the Scheduling mode for the version timestamp
        /// </summary>
        /// <param name="timestampId">The version identifier</param>
        /// <param name="isScheduled">The new value for schedule</param>
        public async Task<bool> ToggleIsScheduledDisabled(int timestampId, bool isScheduled, int type)
        {
            try
            {
                var dbTimestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == timestampId);
                dbTimestamp.IsScheduleDisabled = isScheduled;
                // type is stored unchanged as ScheduleMode. isScheduled is written to
                // IsScheduleDisabled.
                dbTimestamp.ScheduleMode = type;

                return await _flowsterContext.SaveChangesAsync() >= 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ToggleIsScheduledDisabled()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Method used to toggle the TestMode mode for the version timestamp
        /// </summary>
        /// <param name="timestampId">The version identifier</param>
        public async Task<bool> ToggleTestModes(int timestampId)
        {
            try
            {
                // The return value is the test mode state after the toggle. The result of
                // SetToogleTestMode is not checked.
                var isInTestMode = await GetToogleTestMode(timestampId);
                var sourceTestMode = (await GetSourceTestMode(timestampId))?.ToString();
                if (isInTestMode)
                {
                    // disable testing mode
                    await SetToogleTestMode(timestampId, sourceTestMode, false/*disable test mode*/);

                    return false;
                }
                else
                {
                    // enabling Test Mode
                    if (string.IsNullOrWhiteSpace(sourceTestMode))
                    {
                        // if source test mode is no set then set it based on activity source content
                        var source = await GetWorkflowSource(timestampId);
                        await SetToogleTestMode(timestampId, source, true /*enable test mode*/);
                    }
                    else
                    {
                        // if testmode source is set use it
                        await SetToogleTestMode(timestampId, sourceTestMode, true/*enable test mode*/);
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ToggleTestModes()", ex);
                throw ex;
            }
        }

        public async Task<bool> ToggleIsTestMode(int timestampId, bool isTestMode)
        {
            try
            {
                var dbTimestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == timestampId);

                return await _flowsterContext.SaveChangesAsync() >= 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ToggleIsScheduledDisabled()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Method used to change tracking data 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public async Task<bool> ChangeTrackingData(WorkflowTrackingDataVM model)
        {
            try
            {
                var ts = await _flowsterContext.WfTimestamp
                    .FirstOrDefaultAsync(o => o.Id == model.TimestampId);

                if (ts != null)
                {
                    // SaveChanges runs only when the value differs. An unknown TimestampId still
                    // returns true.
                    if(!model.TrackingData.Equals(ts.TrackingData))
                    {
                        ts.TrackingData = model.TrackingData;
                        await _flowsterContext.SaveChangesAsync();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ChangeTrackingData()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Method used to change parameter visibility
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public async Task<bool> ChangeParameterVisibility(WorkflowParameterVisibilityVM model)
        {
            try
            {
                var ts = await _flowsterContext.WfTimestamp
                    .FirstOrDefaultAsync(o => o.Id == model.TimestampId);

                if (ts != null)
                {
                    // Same rule as tracking data: save only on change, and true for an unknown id.
                    if (!model.ParameterVisibility.Equals(ts.ParameterVisibility))
                    {
                        ts.ParameterVisibility = model.ParameterVisibility;
                        await _flowsterContext.SaveChangesAsync();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ChangeParameterVisibility()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Set this workflow timestamp as the autostart workflow
        /// </summary>
        /// <param name="displayId">The workflow display name identifier</param>
        /// <param name="timestampId">The timestamp identifier</param>
        /// <param name="isAutoStart">The new autostart value</param>
        /// <returns>A boolean signaling the operation success</returns>
        public async Task<bool> ChangeAutostartWorkflow(int displayId, int timestampId, bool isAutoStart)
        {
            try
            {
                // Every timestamp of every version under the display name is cleared. Only
                // timestampId is then set, and only when isAutoStart is true, so at most one
                // autostart exists per display name. With false, all are cleared. An id outside
                // this display name clears all and sets none.
                var dbversion = await _flowsterContext.WfVersion.Where(vs => vs.IdWfDisplayName == displayId).ToListAsync();

                foreach (WfVersion version in dbversion)
                {
                    (await _flowsterContext.WfTimestamp.Where(ts => ts.IdWfVersion == version.Id).ToListAsync()).ForEach((ts) =>
                    {
                        ts.IsAutostart = false;
                        if (isAutoStart)
                        {
                            if (timestampId.Equals(ts.Id))
                            {
                                // if so, we set only the selected workflow as autostart, and the rest are disabled
                                ts.IsAutostart = isAutoStart;
                            }
                        }
                    });

                    // Changes are saved once per version, so an exception part way through keeps
                    // the versions already processed.
                    await _flowsterContext.SaveChangesAsync();
                }

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ChangeAutostartWorkflow()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Set this workflow timestamp as the autostart workflow
        /// </summary>
        /// <param name="timestamp">The workflow timestamp instance</param>
        /// <param name="isAutostart">The flag for autostart</param>
        /// <returns>A boolean signaling the operation success</returns>
        internal async Task<bool> ChangeAutostartWorkflowTimestampDto(WorkflowTimestampDto timestamp, bool isAutostart)
        {
            try
            {
                // The display id comes from the grandparent, so both Parent links must be set. The
                // rest follows the same rule as ChangeAutostartWorkflow.
                int displayID = timestamp.Parent.Parent.IdWorkflowDisplayName;
                var dbversion = await _flowsterContext.WfVersion.Where(vs => vs.IdWfDisplayName == displayID).ToListAsync();

                foreach (WfVersion version in dbversion)
                {
                    (await _flowsterContext.WfTimestamp.Where(ts => ts.IdWfVersion == version.Id).ToListAsync()).ForEach((ts) =>
                    {
                        ts.IsAutostart = false;
                        if (isAutostart)
                        {
                            if (timestamp.Id.Equals(ts.Id))
                            {
                                // if so, we set only the selected workflow as autostart, and the rest are disabled
                                ts.IsAutostart = isAutostart;
                            }
                        }
                    });

                    await _flowsterContext.SaveChangesAsync();
                }

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ChangeAutostartWorkflowTimestampDto()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Method used to indicate if the current timestamp is in test mode
        /// On database saving it will be called with true, then the source will be saved on the SourceTest and switched with the Source from WfTimestamp table, 
        /// </summary>
        /// <param name="timestampID">Represents the timestamp identifier</param>
        /// <returns>boolean value</returns>
        public async Task<bool> GetToogleTestMode(int timestampID)
        {
            try
            {
                var testMode = await _flowsterContext.WfTestMode.AsNoTracking().FirstOrDefaultAsync(e => e.IdWfTimestamp == timestampID);
                return testMode != null && testMode.TestModeEnabled;
            }
            catch (Exception ex)
            {
                // A missing id, or any read error, reads as not in test mode.
                await _loggingService.LogException(string.Format("WFManagement.SetIsTestMode({0})", timestampID), ex);
                return false;
            }
        }

        public async Task<bool> SaveWorkflowParameterDependencies(int timestampId, int parameterId, string dependencies)
        {
            // The parameter must belong to the given timestamp; otherwise nothing is changed.
            var dbParam = await _flowsterContext.WfParameter.FirstOrDefaultAsync(a => a.Id == parameterId && a.IdWfTimestamp == timestampId);
            if (dbParam != null)
            {
                dbParam.DependsOn = dependencies;
            }

            // "> 0" returns false when nothing was written, including an unknown parameter or an
            // unchanged value. Unlike the toggles, exceptions here are neither caught nor logged.
            return await _flowsterContext.SaveChangesAsync() > 0;
        }

        /// <summary>
        /// Method used to edit the workflow version
        /// </summary>
        /// <param name="version">the workflow version dto</param>
        /// <returns>A boolean value if the version has been edited or not</returns>
        internal async Task<bool> EditWorkflowVersionDto(WorkflowVersionDto version)
        {
            try
            {
                var existing = _flowsterContext.WfVersion.Include(wv => wv.WfTimestamp).FirstOrDefault(tsp => tsp.Id.Equals(version.IdWorkflowVersion));

                if (existing == null)
                {
                    return false;
                }

                // All timestamps of the version take IsSnippet from the grandparent's snippet
                // category flag.
                foreach (var timestamp in existing.WfTimestamp)
                {
                    timestamp.IsSnippet = version.Parent.Parent.IsSnippetCategory;
                }

                // This looks for another version with the target name under the same display name.
                // If one exists, the edited version is merged into it rather than renamed.
                var existingVersion = _flowsterContext.WfVersion.Include(wv => wv.WfTimestamp).FirstOrDefault(tsp => tsp.Name.Equals(version.VersionName) &&
                                                                                                                    !tsp.Id.Equals(version.IdWorkflowVersion) &&
                                                                                                                    tsp.IdWfDisplayName.Equals(version.Parent.IdWorkflowDisplayName));

                if (existingVersion == null)
                {
                    existing.Name = version.VersionName;
                }
                else
                {
                    foreach (var timestamp in existing.WfTimestamp)
                    {
                        timestamp.IdWfVersion = existingVersion.Id;
                    }
                    // The caller's dto is pointed at the surviving version.
                    version.IdWorkflowVersion = existingVersion.Id;

                    // Saving the reassignment first means the version being removed no longer has
                    // timestamps pointing at it when the delete runs.
                    await _flowsterContext.SaveChangesAsync();

                    _flowsterContext.WfVersion.Remove(existing);
                }

                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("WFManagement.EditWorkflowVersionDto()", ex);
            }

            // Any exception is logged and reported as false. A merge whose first save succeeded
            // stays moved even if the delete then fails.
            return false;
        }

        #endregion
    }
}
