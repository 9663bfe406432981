/*
 * Keeps the global variable names stored in workflow sources in step with the mapping tables that
 * link timestamps to variables and attributes. Each workflow timestamp holds XML in Source and,
 * optionally, in CleanedSource, and either may be encrypted. Every method decrypts that XML when
 * an EncryptedData element is present, re-serializes it with LINQ to XML, and scans the text with
 * regular expressions for Variable declarations. A variable is named GV_<name> and an attribute
 * GVA_<variable>_<attribute>. The rename method rewrites those names and their bracketed
 * references, re-encrypts and saves, while the assign methods scan sources and record which
 * variables and attributes each timestamp uses, which are the rows the rename method later reads.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using Group = System.Text.RegularExpressions.Group;

namespace RALVIDOR.Flowster.AssetsManagementService
{
    public partial class GlobalVariablesService : Interfaces.IGlobalVariablesService
    {
        #region Update global variable and attribute names
        /// <summary>
        /// Rename GV or GVA in sources (If attribute name contains ".", rename GV with that name)
        /// </summary>
        public async Task<bool> UpdateGVNameInWorkflowSource(string oldName, string newName, int globalVariableId)
        {
            // Any exception, such as an XML parse or decryption failure on any timestamp, ends the
            // whole rename, is logged, and yields false; no save is made on that path.
            try
            {
                // The mapping tables decide which timestamps are rewritten: only timestamps
                // recorded as using the variable (first list) or one of its attributes (second
                // list) are touched, so a source without a mapping row keeps the old name.
                List<GvTimestampMapping> mappings = await _flowsterContext.GvTimestampMapping.Where(a => a.IdGlobalVariable == globalVariableId).ToListAsync();
                List<GvAttributeTimestampMapping> attributeMappings = await _flowsterContext.GvAttributeTimestampMapping.Where(a => a.VariableId == globalVariableId).ToListAsync();
                WfTimestamp wfTimestamp;

                bool isAttribute = false;
                string prefix = "GV_";

                // A dot marks an attribute name in the form variable.attribute and is turned into
                // the underscore form used in source names. For example, oldName Cust.Age and
                // newName Cust.Years become Cust_Age and Cust_Years with prefix GVA_, so the
                // passes below look for GVA_Cust_Age.
                if (newName.Contains("."))// Attribute renamed
                {
                    oldName = oldName.Replace(".", "_");
                    newName = newName.Replace(".", "_");
                    isAttribute = true;
                    prefix = "GVA_";
                }

                #region Variables.

                foreach (GvTimestampMapping mapping in mappings) //Update sources var is used in var
                {
                    // Timestamps whose Type is deleted, in any letter case, are skipped. The query
                    // is tracked, so the assignments to Source and CleanedSource below are written
                    // by the final SaveChangesAsync.
                    wfTimestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == mapping.IdWfTimestamp && a.Type.ToLower() != "deleted");
                    if (wfTimestamp != null)
                    {
                        XmlDocument xmlDocument = new XmlDocument();
                        xmlDocument.PreserveWhitespace = true;
                        xmlDocument.LoadXml(wfTimestamp.Source);

                        // Indexing an empty XmlNodeList gives null, so a source without an
                        // EncryptedData element skips decryption and is read as plain XML. The key
                        // string comes from Globals and is the same one used to re-encrypt below.
                        if (xmlDocument.GetElementsByTagName("EncryptedData")[0] != null && xmlDocument.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                        {
                            Decrypt.RijndaelSymetricKeyDecrypt(xmlDocument, Globals.GetString(Globals.msb));
                        }

                        // The document is re-serialized through LINQ to XML, so the regex passes
                        // run on XElement.ToString output, whose single-spaced attribute layout
                        // the Variable pattern relies on.
                        XElement x = XElement.Load(new XmlNodeReader(xmlDocument));
                        string xmlSourceValue = x.ToString();

                        string xmlSourceValueCleaned = string.Empty;
                        // CleanedSource is optional. Any failure while loading or decrypting it is
                        // swallowed and leaves xmlSourceValueCleaned empty, which later steps
                        // treat as having no cleaned copy.
                        if (!string.IsNullOrWhiteSpace(wfTimestamp.CleanedSource))
                        {
                            try
                            {
                                XmlDocument xmlCleanedDocument = new XmlDocument();
                                xmlCleanedDocument.PreserveWhitespace = true;
                                xmlCleanedDocument.LoadXml(wfTimestamp.CleanedSource);

                                if (xmlCleanedDocument.GetElementsByTagName("EncryptedData")[0] != null && xmlCleanedDocument.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                                {
                                    Decrypt.RijndaelSymetricKeyDecrypt(xmlCleanedDocument, Globals.GetString(Globals.msb));
                                }

                                XElement cleanedXElement = XElement.Load(new XmlNodeReader(xmlCleanedDocument));
                                xmlSourceValueCleaned = cleanedXElement.ToString();
                            }
                            catch { }
                        }

                        //GVs
                        string pattern = "<Variable x:TypeArguments=\"x:[a-zA-Z0-9_.-]*\" Name=\"(.*)\"";
                        // Group 1 captures everything between Name=" and the last quote on the
                        // same line, because .* is greedy and does not cross newlines. For
                        // <Variable x:TypeArguments="x:String" Name="GV_Total" group 1 is
                        // GV_Total.
                        var matches = Regex.Matches(xmlSourceValue, pattern);
                        foreach (Match match in matches)
                        {
                            // Group 0 is the whole match and starts with <Variable, so only the
                            // capture group can pass this filter. Removing the three-character GV_
                            // prefix gives the bare name that is compared with oldName, for
                            // example GV_Total gives Total.
                            List<Group> gvNames = match.Groups.Cast<Group>().Where(a => a.Value.StartsWith("GV_")).ToList();
                            if (gvNames.Count > 0 && gvNames[0].Value.Remove(0, 3) == oldName)
                            {
                                string value = match.Value;
                                // The replacement includes the closing quote, so only the exact
                                // name changes and GV_Totals is not touched when Total is renamed.
                                // The whole declaration text is then replaced at every occurrence
                                // in both copies.
                                string valueFormated = match.Value.Replace("GV_" + oldName + "\"", "GV_" + newName + "\"");
                                xmlSourceValue = xmlSourceValue.Replace(value, valueFormated);
                                if (!string.IsNullOrWhiteSpace(xmlSourceValueCleaned))
                                {
                                    xmlSourceValueCleaned = xmlSourceValueCleaned.Replace(value, valueFormated);
                                }
                            }

                            //gvas
                            List<Group> gvaNames = match.Groups.Cast<Group>().Where(a => a.Value.StartsWith("GVA_")).ToList();
                            // When a variable rather than an attribute is renamed, each
                            // declaration GVA_<old>_<attribute> for one of its attributes becomes
                            // GVA_<new>_<attribute>. The attribute list is fetched again for every
                            // matching declaration.
                            if (gvaNames.Count > 0 && !isAttribute)//var used in attribute
                            {
                                var gvName = gvaNames[0].Value.Remove(0, 4);
                                foreach (string attributeName in (await GetGVAttributes(globalVariableId)).Select(a => a.Name).ToList())
                                {
                                    if (gvName == oldName + "_" + attributeName)
                                    {
                                        string value = match.Value;
                                        string valueFormated = match.Value.Replace("GVA_" + oldName + "_", "GVA_" + newName + "_");
                                        xmlSourceValue = xmlSourceValue.Replace(value, valueFormated);
                                        if (!string.IsNullOrWhiteSpace(xmlSourceValueCleaned))
                                        {
                                            xmlSourceValueCleaned = xmlSourceValueCleaned.Replace(value, valueFormated);
                                        }
                                    }
                                }
                            }
                            else if (gvaNames.Count > 0 & isAttribute && gvaNames[0].Value.Remove(0, 4) == oldName)
                            {
                                string value = match.Value;
                                string valueFormated = match.Value.Replace("GVA_" + oldName + "\"", "GVA_" + newName + "\"");
                                xmlSourceValue = xmlSourceValue.Replace(value, valueFormated);
                                if (!string.IsNullOrWhiteSpace(xmlSourceValueCleaned))
                                {
                                    xmlSourceValueCleaned = xmlSourceValueCleaned.Replace(value, valueFormated);
                                }
                            }
                        }

                        // Besides declarations, references written as [GV_Total]" (or
                        // [GVA_Cust_Age]" for an attribute) are replaced. The cleaned copy is also
                        // replaced here, which changes nothing when that copy is empty.
                        foreach (Match match in Regex.Matches(xmlSourceValue, "\\[" + prefix + oldName + "]\""))
                        {
                            string value = match.Value;
                            string valueFormated = "[" + prefix + newName + "]\"";
                            xmlSourceValue = xmlSourceValue.Replace(value, valueFormated);
                            xmlSourceValueCleaned = xmlSourceValueCleaned.Replace(value, valueFormated);
                        }
                        // For a variable rename, references beginning "[GVA_<old>_ are moved to
                        // the new variable name whatever attribute follows, for example
                        // "[GVA_Total_Net becomes "[GVA_Sum_Net.
                        if (!isAttribute)
                        {
                            foreach (Match match in Regex.Matches(xmlSourceValue, "\"\\[GVA_" + oldName + "_"))
                            {
                                string value = match.Value;
                                string valueFormated = "\"[GVA_" + newName + "_";
                                xmlSourceValue = xmlSourceValue.Replace(value, valueFormated);
                                xmlSourceValueCleaned = xmlSourceValueCleaned.Replace(value, valueFormated);
                            }
                        }

                        // The edited text is parsed again, so a replacement that breaks the XML
                        // throws and aborts the whole method.
                        xmlDocument = new XmlDocument();
                        xmlDocument.PreserveWhitespace = true;
                        xmlDocument.LoadXml(xmlSourceValue);

                        // Re-encryption happens only when an Activity element exists; a source
                        // without one is stored as plain XML.
                        if (xmlDocument.GetElementsByTagName("Activity")[0] != null && xmlDocument.GetElementsByTagName("Activity")[0].Name == "Activity")
                        {
                            Encrypt.RijndaelSymetricKeyEncrypt(xmlDocument, Globals.GetString(Globals.msb));
                        }

                        wfTimestamp.Source = XElement.Load(new XmlNodeReader(xmlDocument)).ToString();
                        // CleanedSource is rewritten only if a cleaned copy was loaded; otherwise
                        // the stored value stays as it was.
                        if (!string.IsNullOrWhiteSpace(xmlSourceValueCleaned))
                        {
                            XmlDocument xmlDocumentClean = new XmlDocument();
                            xmlDocumentClean.PreserveWhitespace = true;
                            xmlDocumentClean.LoadXml(xmlSourceValueCleaned);

                            if (xmlDocumentClean.GetElementsByTagName("Activity")[0] != null && xmlDocumentClean.GetElementsByTagName("Activity")[0].Name == "Activity")
                            {
                                Encrypt.RijndaelSymetricKeyEncrypt(xmlDocumentClean, Globals.GetString(Globals.msb));
                            }
                            wfTimestamp.CleanedSource = XElement.Load(new XmlNodeReader(xmlDocumentClean)).ToString();
                        }
                    }
                }
                #endregion

                #region Attributes.
                // This second pass covers timestamps mapped to one of the variable's attributes.
                // Here the decrypted Source text is held in xmlSourceValueCleaned and the
                // CleanedSource text in xmlSourceValue; the writes at the end store each one back
                // in the column it came from.
                foreach (GvAttributeTimestampMapping mapping in attributeMappings)//Update sources var is used in attr
                {
                    wfTimestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == mapping.TimestampId && a.Type.ToLower() != "deleted");
                    if (wfTimestamp != null)
                    {
                        XmlDocument xmlDocument = new XmlDocument();
                        xmlDocument.PreserveWhitespace = true;
                        xmlDocument.LoadXml(wfTimestamp.Source);

                        if (xmlDocument.GetElementsByTagName("EncryptedData")[0] != null && xmlDocument.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                        {
                            Decrypt.RijndaelSymetricKeyDecrypt(xmlDocument, Globals.GetString(Globals.msb));
                        }

                        XElement x = XElement.Load(new XmlNodeReader(xmlDocument));
                        string xmlSourceValueCleaned = x.ToString();
                        string xmlSourceValue = string.Empty;

                        if (!string.IsNullOrWhiteSpace(wfTimestamp.CleanedSource))
                        {
                            try
                            {
                                XmlDocument xmlCleanedDocument = new XmlDocument();
                                xmlCleanedDocument.PreserveWhitespace = true;
                                xmlCleanedDocument.LoadXml(wfTimestamp.CleanedSource);

                                if (xmlCleanedDocument.GetElementsByTagName("EncryptedData")[0] != null && xmlCleanedDocument.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                                {
                                    Decrypt.RijndaelSymetricKeyDecrypt(xmlCleanedDocument, Globals.GetString(Globals.msb));
                                }

                                XElement cleanedXElement = XElement.Load(new XmlNodeReader(xmlCleanedDocument));
                                xmlSourceValue = cleanedXElement.ToString();
                            }
                            catch { }
                        }

                        //GVs
                        string pattern = "<Variable x:TypeArguments=\"x:[a-zA-Z0-9_.-]*\" Name=\"(.*)\"";
                        var matches = Regex.Matches(xmlSourceValueCleaned, pattern);
                        // hasChanges gates the write-back, so a timestamp whose declarations do
                        // not match is left untouched in this pass.
                        bool hasChanges = false;
                        foreach (Match match in matches)
                        {
                            // Only GVA_ declarations are considered here; GV_ declarations are
                            // handled in the first pass, for timestamps mapped to the variable.
                            List<Group> gvNames = match.Groups.Cast<Group>().Where(a => a.Value.StartsWith("GVA_")).ToList();
                            if (gvNames.Count > 0)//var used in attribute
                            {
                                var gvName = gvNames[0].Value.Remove(0, 4);
                                if (isAttribute)//var is attribute
                                {
                                    if (gvName == oldName)
                                    {
                                        string value = match.Value;
                                        string valueFormated = match.Value.Replace("GVA_" + oldName + "\"", "GVA_" + newName + "\"");
                                        xmlSourceValueCleaned = xmlSourceValueCleaned.Replace(value, valueFormated);
                                        hasChanges = true;
                                        if (!string.IsNullOrWhiteSpace(xmlSourceValue))
                                        {
                                            xmlSourceValue = xmlSourceValue.Replace(value, valueFormated);
                                        }
                                    }
                                }
                                else if (!isAttribute)//var variable changed but used in attribute
                                {
                                    (string AttributeVariableName, string AttributeName, int AttributeId) attribute = await GetGVAttribute(gvName);
                                    // GetGVAttribute resolves the underscore name to its owning
                                    // variable and attribute names. A match on oldName means the
                                    // attribute belongs to the renamed variable, for example
                                    // GVA_Total_Net with oldName Total is rewritten to
                                    // GVA_Sum_Net.
                                    if (attribute.AttributeVariableName == oldName)
                                    {
                                        string value = match.Value;
                                        string valueFormated = value.Replace("GVA_" + oldName + "_", "GVA_" + newName + "_");
                                        xmlSourceValueCleaned = xmlSourceValueCleaned.Replace(value, valueFormated);

                                        // prefix, oldName and newName are reassigned to the
                                        // attribute-qualified form, for example GVA_, Total_Net
                                        // and Sum_Net. The bracket pass below then rewrites
                                        // [GVA_Total_Net]" references rather than variable
                                        // references.
                                        prefix = "GVA_";
                                        oldName = attribute.AttributeVariableName + "_" + attribute.AttributeName;
                                        newName = newName + "_" + attribute.AttributeName;

                                        hasChanges = true;
                                        if (!string.IsNullOrWhiteSpace(xmlSourceValue))
                                        {
                                            xmlSourceValue = xmlSourceValue.Replace(value, valueFormated);
                                        }
                                    }
                                }
                            }
                        }
                        if (hasChanges)
                        {
                            // This runs only after a declaration has changed, and replaces
                            // bracketed references in both texts using the current prefix and
                            // names.
                            foreach (Match match in Regex.Matches(xmlSourceValueCleaned, "\\[" + prefix + oldName + "]\""))
                            {
                                string value = match.Value;
                                string valueFormated = "[" + prefix + newName + "]\"";
                                xmlSourceValueCleaned = xmlSourceValueCleaned.Replace(value, valueFormated);
                                xmlSourceValue = xmlSourceValue.Replace(value, valueFormated);
                            }

                            XmlDocument xmlDocumentClean = new XmlDocument();
                            xmlDocumentClean.PreserveWhitespace = true;
                            xmlDocumentClean.LoadXml(xmlSourceValueCleaned);

                            if (xmlDocumentClean.GetElementsByTagName("Activity")[0] != null && xmlDocumentClean.GetElementsByTagName("Activity")[0].Name == "Activity")
                            {
                                Encrypt.RijndaelSymetricKeyEncrypt(xmlDocumentClean, Globals.GetString(Globals.msb));
                            }

                            // Source is stored from the text that was loaded from Source,
                            // re-encrypted when it contains an Activity element.
                            wfTimestamp.Source = XElement.Load(new XmlNodeReader(xmlDocumentClean)).ToString();
                            if (!string.IsNullOrWhiteSpace(xmlSourceValue))
                            {
                                xmlDocument = new XmlDocument();
                                xmlDocument.PreserveWhitespace = true;
                                xmlDocument.LoadXml(xmlSourceValue);

                                if (xmlDocument.GetElementsByTagName("Activity")[0] != null && xmlDocument.GetElementsByTagName("Activity")[0].Name == "Activity")
                                {
                                    Encrypt.RijndaelSymetricKeyEncrypt(xmlDocument, Globals.GetString(Globals.msb));
                                }
                                wfTimestamp.CleanedSource = XElement.Load(new XmlNodeReader(xmlDocument)).ToString();
                            }
                        }
                    }
                }
                #endregion

                // A single save commits every timestamp changed in both passes. True means at
                // least one row was written, so a rename that matches nothing returns false.
                return await _flowsterContext.SaveChangesAsync() > 0;
            }
            catch (Exception ex) { await _loggingService.LogException($"{nameof(UpdateGVNameInWorkflowSource)}()", ex); }
            return false;
        }
        #endregion

        #region Global variables in wokflow sources
        /// <summary>
        /// Rebuilds the mapping rows for one timestamp from the variable and attribute declarations
        /// in its Source. It returns true once the source has been scanned, and false when the
        /// timestamp is missing or deleted or when any step throws.
        /// </summary>
        public async Task<bool> AssignTimestampSourceVariables(int timestampId)
        {
            try
            {
                // The timestamp is read without tracking because it is not changed here.
                WfTimestamp wfTimestamp = await _flowsterContext.WfTimestamp.AsNoTracking().FirstOrDefaultAsync(a => a.Id == timestampId && a.Type.ToLower() != "deleted");
                if (wfTimestamp != null)
                {
                    //Remove existing mappings.
                    IQueryable<GvTimestampMapping> gvMappings = _flowsterContext.GvTimestampMapping.Where(a => a.IdWfTimestamp == timestampId);
                    // Existing rows for this timestamp are marked for removal first, so the scan
                    // below defines the new set. The removal is only staged on the context, since
                    // this method calls no save itself.
                    _flowsterContext.GvTimestampMapping.RemoveRange(gvMappings);

                    IQueryable<GvAttributeTimestampMapping> gvaMappings = _flowsterContext.GvAttributeTimestampMapping.Where(a => a.TimestampId == timestampId);
                    _flowsterContext.GvAttributeTimestampMapping.RemoveRange(gvaMappings);

                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.PreserveWhitespace = true;
                    xmlDocument.LoadXml(wfTimestamp.Source);

                    if (xmlDocument.GetElementsByTagName("EncryptedData")[0] != null && xmlDocument.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                    {
                        Decrypt.RijndaelSymetricKeyDecrypt(xmlDocument, Globals.GetString(Globals.msb));
                    }

                    XElement x = XElement.Load(new XmlNodeReader(xmlDocument));
                    string xmlSourceValue = x.ToString();

                    string pattern = "<Variable x:TypeArguments=\"x:[a-zA-Z0-9_.-]*\" Name=\"(.*)\"";
                    var matches = Regex.Matches(xmlSourceValue, pattern);
                    List<string> gvNames = new List<string>();

                    foreach (Match match in matches)
                    {
                        // Group 0 contains group 1, so whenever the captured name contains GV_ or
                        // GVA_, both groups pass the filter and groups[1] is the captured name. A
                        // name such as MyGV_x contains GV_ but fails both StartsWith checks and is
                        // ignored.
                        var groups = match.Groups.Cast<Group>().Where(a => a.Value.Contains("GV_") || a.Value.Contains("GVA_")).ToList();
                        if (groups.Count > 1)
                        {
                            if (groups[1].Value.StartsWith("GV_"))
                            {
                                string gvName = groups[1].Value.Remove(0, 3);
                                gvNames.Add(gvName);
                            }
                            else if (groups[1].Value.StartsWith("GVA_"))
                            {
                                // Attribute declarations are resolved by name. An id of -1 from
                                // GetGVAttribute skips the mapping, and resolved attributes are
                                // assigned immediately rather than collected.
                                string gvName = groups[1].Value.Remove(0, 4);
                                (string variableName, string attributeName, int attributeId) = await GetGVAttribute(gvName);
                                if (attributeId != -1)
                                {
                                    await AssignGlobalVariableAttributeToTimestamp(attributeId, timestampId, attributeName);
                                }
                            }
                        }
                    }

                    // Variable names are looked up in one batch, and names with no matching global
                    // variable produce no row. Each variable found is assigned only when
                    // HasTimestampGV reports no existing row for the pair.
                    List<CVariableDto> globalVariables = await GetGlobalVariablesByNames(gvNames);

                    foreach (CVariableDto globaVariable in globalVariables)
                    {
                        if (!await HasTimestampGV(timestampId, globaVariable.Id))
                        {
                            await AssignGlobalVariableToTimestamp(globaVariable.Id, timestampId);
                        }
                    }
                    return true;
                }
            }
            catch (Exception ex) { await _loggingService.LogException($"{nameof(AssignTimestampSourceVariables)}()", ex); }
            return false;
        }

        /// <summary>
        /// Create global variable and global variable attribute mappings in timestamps that containig used references
        /// </summary>
        /// <param name="globalVariableId">GV id</param>
        /// <param name="name">GV Name</param>
        /// <returns></returns>
        async private Task<bool> AssignGlobalVariablesFromSources(int globalVariableId, string name)
        {
            try
            {
                // Scans every non-deleted timestamp, without tracking, for a declaration of this
                // one variable or of any of its attributes, and adds mappings where they are
                // found.
                List<WfTimestamp> wfTimestamps = await _flowsterContext.WfTimestamp
                    .Where(wf => wf.Type.ToLower() != "deleted")
                    .AsNoTracking().ToListAsync();

                foreach (WfTimestamp wf in wfTimestamps)
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.PreserveWhitespace = true;
                    // A timestamp whose source fails to parse or decrypt stops the scan for all
                    // remaining timestamps, and the exception is logged.
                    xmlDocument.LoadXml(wf.Source);

                    if (xmlDocument.GetElementsByTagName("EncryptedData")[0] != null && xmlDocument.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                    {
                        Decrypt.RijndaelSymetricKeyDecrypt(xmlDocument, Globals.GetString(Globals.msb));
                    }

                    XElement x = XElement.Load(new XmlNodeReader(xmlDocument));
                    string xmlSourceValue = x.ToString();

                    // The name is fixed in this pattern, so it matches only a declaration whose
                    // captured text is exactly GV_<name>, for example GV_Total but not GV_Totals.
                    string pattern = "<Variable x:TypeArguments=\"x:[a-zA-Z0-9_.-]*\" Name=\"(GV_" + name + ")\"";
                    if (Regex.Match(xmlSourceValue, pattern).Success)
                    {
                        if (!await HasTimestampGV(wf.Id, globalVariableId))
                        {
                            await AssignGlobalVariableToTimestamp(globalVariableId, wf.Id);
                        }
                    }

                    // The attribute list is fetched once per timestamp, and each attribute's
                    // declaration is matched as GVA_<name>_<attribute>, for example GVA_Total_Net.
                    List<VariableAttributeDto> attributes = await GetGVAttributes(globalVariableId);
                    foreach (VariableAttributeDto attr in attributes)
                    {
                        pattern = "<Variable x:TypeArguments=\"x:[a-zA-Z0-9_.-]*\" Name=\"(GVA_" + name + "_" + attr.Name + ")\"";
                        if (Regex.IsMatch(xmlSourceValue, pattern))
                        {
                            await AssignGlobalVariableAttributeToTimestamp(globalVariableId, wf.Id, attr.Name);
                        }
                    }
                }
            }
            catch (Exception ex) { await _loggingService.LogException("AssignGlobalVariablesFromSource()", ex); }
            return false;
        }

        /// <summary>
        /// Check if timestamp has specific global variable
        /// </summary>
        /// <param name="timestampId">Timestamp id</param>
        /// <param name="gvId">GV id</param>
        /// <returns></returns>
        public async Task<bool> HasTimestampGV(int timestampId, int gvId)
        {
            // True when a mapping row exists for the pair; the Include does not change the result
            // of AnyAsync.
            return await _flowsterContext.GvTimestampMapping.Include(a => a.WfTimestamp).AnyAsync(g => g.IdGlobalVariable == gvId && g.IdWfTimestamp == timestampId);
        }
        #endregion
    }
}
