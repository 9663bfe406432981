/*
 * Updates a stored workflow timestamp together with its parent category, display name and version.
 * It also renames class references inside decrypted workflow XAML, hands check-in and creation to
 * the shared Upload routine, and marks workflows as persistable when their XML holds connection,
 * session or approval-style activities. Updates and repairs write through the shared
 * _flowsterContext and finish with SaveChangesAsync, and failures are logged through
 * _loggingService. Encrypted workflow sources are decrypted, and re-encrypted when needed, with
 * Rijndael using a key read from Globals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.EntityFrameworkCore;

namespace RALVIDOR.Flowster.WFManagementService
{
	public partial class WFManagementService : IWFManagementService
	{
		/// <summary>
		/// Updates the timestamp whose Id matches newWF.Id, and returns false if none exists or if
		/// any step throws (after logging). The DTO's Parent chain is read as version, then display
		/// name, then category, and each level is edited before the timestamp's own fields are
		/// copied.
		/// </summary>
		public async Task<bool> UpdateWorkflowTimestamp(WorkflowTimestampDto newWF, string username)
		{
			try
			{
				var existing = GetWfTimestampQuery().Where((WfTimestamp tsp) => tsp.Id.Equals(newWF.Id)).FirstOrDefault<WfTimestamp>();
				if (existing == null)
				{
					return false;
				}
				await EditWorkflowCategoryDto(newWF.Parent.Parent.Parent);
				await EditWorkflowDisplayNameDto(newWF.Parent.Parent, username);
				await EditWorkflowVersionDto(newWF.Parent);
				existing.Comment = newWF.Comment;
				existing.Description = newWF.Description;
				existing.Filename = newWF.Filename;
				existing.IdWfVersion = newWF.Parent.IdWorkflowVersion;
				existing.IsDefault = newWF.IsDefault;
				existing.Type = newWF.Type;
				// Translations are replaced only when the DTO carries at least one, so a null or
				// empty list leaves the saved rows untouched. The stored rows are removed first so
				// the assigned collection does not sit beside the old entries.
				if (newWF.WfTimestampTranslations != null && newWF.WfTimestampTranslations.Count > 0)
				{
					var savedTranslations = await (from o in this._flowsterContext.WfTimestampTranslations
            where o.WfTimestampId == newWF.Id
            select o).ToListAsync<WfTimestampTranslation>();
					this._flowsterContext.RemoveRange(savedTranslations);
					existing.WfTimestampTranslations = (ICollection<WfTimestampTranslation>)newWF.WfTimestampTranslations;
				}
				// A null Source or CleanedSource keeps the stored value, so callers can leave out
				// large payloads.
				if (newWF.Source != null)
				{
					existing.Source = newWF.Source;
				}
				if (newWF.CleanedSource != null)
				{
					existing.CleanedSource = newWF.CleanedSource.ConvertFromXMLToString();
				}
				existing.Timestamp = newWF.Timestamp;
				existing.IdRuntimeGroup = new int?(newWF.IdRuntimeGroup);
				existing.Icon = newWF.Icon;
				existing.Screenshot = newWF.Screenshot;
				existing.IsAutostart = new bool?(newWF.IsAutostart);
				existing.IsEnabled = new bool?(newWF.IsEnabled);
				existing.IsSnippet = new bool?(newWF.Parent.Parent.Parent.IsSnippetCategory);
				existing.CustomGui = newWF.CustomGUI;
				bool? isExclusiveMode = newWF.IsExclusiveMode;
				existing.IsExclusiveMode = isExclusiveMode;
				existing.IdLinuxRuntimeGroup = new int?(newWF.IdLinuxRuntimeGroup);
				// Saved here, before the user, group and approval role changes, so those helpers
				// work on the persisted timestamp; a second save follows at the end.
				await this._flowsterContext.SaveChangesAsync();
				await RemoveUsersAndGroups(existing.Id);
				await AddUsersAndGroupsToTimestamp(newWF, existing);
				// Approval roles are rebuilt only for timestamps of type "approval". The roles are
				// cleared even when the new list is empty and are re-added only if it has entries.
				if (newWF.Type == "approval")
				{
					await RemoveApprovalRoles(existing);
					if (Enumerable.Any(newWF.RolesApproval))
					{
						await AddApprovalToTimestamp(existing.Id, newWF.RolesApproval);
					}
				}
				await this._flowsterContext.SaveChangesAsync();
				return true;
			}
			catch (Exception exception)
			{
				await this._loggingService.LogException("WFManagement.UpdateTimestamp()", exception);
			}
			return false;
		}

		/// <summary>
		/// Decrypts the document in place, sets the root's Class attribute to fileName, and
		/// rewrites "this"-prefixed attribute text so the segment before the first dot becomes
		/// fileName. Returns the rewritten XML text, or an empty string after logging an error.
		/// </summary>
		private string XmlFileChanged(XmlDocument xmlDoc, string fileName)
		{
			try
			{
				Decrypt.RijndaelSymetricKeyDecrypt(xmlDoc, Globals.GetString(Globals.msb));
				XElement xmlFile = XElement.Parse(xmlDoc.InnerXml);
				XAttribute firstOrDefault = xmlFile.Attributes().FirstOrDefault((XAttribute a) => a.Name.LocalName == "Class");
				string oldClassName = firstOrDefault.Value;
				if (firstOrDefault != null)
				{
					firstOrDefault.SetValue(fileName);
				}
				List<KeyValuePair<string, string>> xaml = new List<KeyValuePair<string, string>>();
				using (IEnumerator<XAttribute> enumerator = xmlFile.Attributes().GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						XAttribute attr = enumerator.Current;
						// Example: an attribute whose text is this:Old.Prop="x" yields the key
						// this:Old.Prop and the value this:NewName.Prop. Each key is later
						// replaced throughout the serialized document.
						if (attr.ToString().IndexOf("this") == 0)
						{
							int from = attr.ToString().IndexOf(":");
							int to = attr.ToString().LastIndexOf(".");
							if (from > -1 && to > -1)
							{
								try
								{
									if (attr.ToString().Contains("="))
									{
										string offset = attr.ToString().Remove(attr.ToString().IndexOf('='));
										string value2 = offset.Remove(0, offset.IndexOf('.') + 1);
										KeyValuePair<string, string> pair = new KeyValuePair<string, string>(offset, "this:" + fileName + "." + value2);
										xaml.Add(pair);
									}
								}
								catch
								{
								}
							}
						}
					}
				}
				// Replacement runs on the serialized text rather than on the tree, so matches
				// anywhere in the document, names or values, are rewritten.
				string xamlFile = xmlFile.ToString();
				using (List<KeyValuePair<string, string>>.Enumerator enumerator2 = xaml.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						KeyValuePair<string, string> pair2 = enumerator2.Current;
						if (xamlFile.Contains(pair2.Key))
						{
							xamlFile = xamlFile.Replace(pair2.Key, pair2.Value);
						}
					}
				}
				// Catches remaining references that used the old class name as a prefix, for
				// example this:OldClass.Member becoming this:fileName.Member.
				xamlFile = xamlFile.Replace("this:" + oldClassName + ".", "this:" + fileName + ".");
				return xamlFile;
			}
			catch (Exception exception)
			{
				_ = this._loggingService.LogException("WFManagement.XmlFileChanged()", exception);
			}
			return "";
		}

		/// <summary>
		/// Uploads with the new-workflow flag off. When Upload returns a non-negative id, it writes
		/// a history entry against the display name, stamped with the current local time.
		/// </summary>
		public async Task<int> CheckinWorkflow(WorkflowTimestampDto newWorklow, string username, bool isClonedWf)
		{
			var id = await Upload(newWorklow, false, username, isClonedWf, -1);
			if (id > -1)
			{
				await AddWFHistoryLog(newWorklow.Parent.Parent.IdWorkflowDisplayName, id, DateTime.Now, username, "Checked in timestamp '" + newWorklow.Timestamp.ToString() + "'.");
			}
			return id;
		}

		/// <summary>
		/// Same Upload path with the new-workflow flag set. categoryIdAlready defaults to -1.
		/// </summary>
		public async Task<int> CreateNewWorkflow(WorkflowTimestampDto newWorklow, string username, bool isClonedWf, int categoryIdAlready = -1)
		{
			return await this.Upload(newWorklow, true, username, isClonedWf, categoryIdAlready);
		}

		/// <summary>
		/// Recomputes PersistableValue for every non-deleted timestamp, or only for timestampId
		/// when one is given, and saves everything in one call. If any timestamp fails to load or
		/// decrypt, or the save fails, it logs and returns false, and nothing is saved.
		/// </summary>
		public async Task<bool> RepairPersistableWorkflows(int? timestampId = null)
		{
			// Activity element local names whose instances get Persistable="True" once the
			// workflow is judged persistable.
			List<string> persistableActivities = new List<string>
			{
				"ConnectToADirectoryV47",
				"ConnectToAmazonEC2",
				"ConnectToIronPort",
				"ConnectToXenDesktop",
				"ConnectToXenApp",
				"ConnectToXenServer",
				"DB2Session",
				"MSSQLSession",
				"MSSQLSessionV481",
				"MySQLSession",
				"OracleSQLSession",
				"PostgreSQLSession",
				"ConnectToDropBox",
				"ConnectToeDirectory",
				"ConnectToGoogleDrive",
				"HyperVConnect",
				"HyperVConnectV2",
				"ConnectToMailbox",
				"ConnectToExchangeServer",
				"ConnectToOrchestrator",
				"ConnectToPVS",
				"ConnectToSalesforce",
				"ConnectToSCCM",
				"UnixServerSSHConnection",
				"CSVParserActivity",
				"CSVParserActivitySearch",
				"VMwareConnect",
				"ConnectToSCCM"
			};
			// Element names that make a workflow persistable on their own, with no Persistable
			// attribute needed.
			List<string> specialPersistedwfs = new List<string>
			{
				"Approval",
				"ApprovalWithNewValues",
				"WaitForMoreInputV47",
				"PersistWorkflowState",
				"ApprovalWithNewValuesV2"
			};
			try
			{
				var allTimestamps = from t in this._flowsterContext.WfTimestamp
                    where t.Type != "deleted"
                    select t;
				
				if (timestampId.HasValue)

  				{

  					allTimestamps = from x in allTimestamps 

    							where x.Id == (int)timestampId

   							select x;

 				}
				
				foreach (var wftimestamp in await allTimestamps.ToListAsync())
				{
					// XmlResolver is null so external resources are not resolved while loading.
					// Whitespace is kept for the decryption step.
					XmlDocument xmlDoc = new XmlDocument
					{
						PreserveWhitespace = true,
						XmlResolver = null
					};
					xmlDoc.LoadXml(wftimestamp.Source.ToString());
					// Only sources that contain an EncryptedData element are decrypted; plain
					// sources load as they are.
					if (xmlDoc.GetElementsByTagName("EncryptedData")[0] != null)
					{
						if (xmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
						{
							Decrypt.RijndaelSymetricKeyDecrypt(xmlDoc, Globals.GetString(Globals.msb));
						}
					}
					XElement xml = XElement.Load(new XmlNodeReader(xmlDoc));
					var activities = from x in xml.Descendants()
							where persistableActivities.Contains(x.Name.LocalName)
							select x;
					bool isPersistable = false;


					// A workflow is persistable if it holds any of the special elements, or any
					// listed activity already marked Persistable="True". Example: one MySQLSession
					// with Persistable="True" makes the workflow persistable, and every other
					// listed activity in it is then set to True as well.
					isPersistable = xml.Descendants().Any((XElement x) => specialPersistedwfs.Contains(x.Name.LocalName)) || activities.Any((XElement x) => x.Attributes().Any((XAttribute a) => a.Name == "Persistable" && a.Value == "True"));
					if (isPersistable)
					{
						using (IEnumerator<XElement> enumerator2 = activities.GetEnumerator())
						{
							while (enumerator2.MoveNext())
							{
								XElement activity = enumerator2.Current;
								try
								{
									

									XAttribute persistableAttr = activity.Attributes().FirstOrDefault((XAttribute s) => s.Name == "Persistable");
								
									if (persistableAttr != null)
									{
										persistableAttr.Value = "True";
									}
									else
									{
										XAttribute triggerAttr = new XAttribute("Persistable", "True");
										activity.Add(triggerAttr);
									}
								}
								catch
								{
								}
							}
						}
						// The edited tree is reloaded into xmlDoc. It is re-encrypted only when an
						// Activity element is found, and the result is stored back as Source.
						xmlDoc.LoadXml(xml.ToString());
						if ((xmlDoc.GetElementsByTagName("Activity")[0] != null) && (xmlDoc.GetElementsByTagName("Activity")[0].Name == "Activity"))
						{
											Encrypt.RijndaelSymetricKeyEncrypt(xmlDoc, Globals.GetString(Globals.msb));
						}
						XElement newXml = XElement.Load(new XmlNodeReader(xmlDoc));
						wftimestamp.Source = newXml.ConvertFromXMLToString();
					}
					// Set for every processed timestamp, so a workflow with no matches is recorded
					// as false.
					wftimestamp.PersistableValue = new bool?(isPersistable);
				}
				await this._flowsterContext.SaveChangesAsync();
				return true;
			}
			catch (Exception exception)
			{
				await this._loggingService.LogException("RepairPersistableWorkflows()", exception);
				return false;
			}
		}

		/// <summary>
		/// Reads the stored flag without change tracking. A missing or deleted timestamp, or a null
		/// flag, gives false, and exceptions are logged and then rethrown.
		/// </summary>
		public async Task<bool> GetPersistableState(int timestampId)
		{
			try
			{
				bool? isPersistable = (await this._flowsterContext.WfTimestamp.AsNoTracking<WfTimestamp>().FirstOrDefaultAsync((WfTimestamp t) => t.Type != "deleted" && t.Id == timestampId))?.PersistableValue;
				return isPersistable.GetValueOrDefault();
			}
			catch (Exception ex)
			{
				await this._loggingService.LogException("GetPersistableState()", ex);
				throw ex;
			}
		}
	}
}
