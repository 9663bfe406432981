/*
 * Manages workflow run records in the Flowster database context. It looks up a run's log entry,
 * clears a run's persisted state, stores durable instance rows, and resumes or queues workflows.
 * Durable instances live in InstancesTable under the run's GUID, and several methods take the
 * newest row by ordering on LastUpdated and picking the last one. ResumeWorkflowInstance re-queues
 * the start parameters stored in WfLog through SubmitPendingWorkflow, then marks the pending entry
 * for resume. Most methods log any exception under their own name and rethrow it, while
 * ChangeNotifiedByMailStatus and SetDurableInstance return false instead.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.XPath;
using Microsoft.Extensions.Options;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.WFManagementService.Interfaces;

namespace RALVIDOR.Flowster.WFManagementService
{
	public partial class WFManagementService : IWFManagementService
	{
		/// <summary>
		/// Returns IdWfTimestamp from the first WfLog row with a matching WfGuid, or -1 when there
		/// is none, so callers must treat -1 as not found rather than as an id.
		/// </summary>
		public async Task<int> GetTimestampIdForWfGuid(string wfGuid)
		{
			try
			{
				WfLog wfLogEntity = (await _flowsterContext.WfLog.FirstOrDefaultAsync((WfLog x) => x.WfGuid == wfGuid));
				if (wfLogEntity != null)
				{
					return wfLogEntity.IdWfTimestamp;
				}
				return -1;
			}
			catch (Exception exc)
			{
				await _loggingService.LogException("GetTimestampIdForWfGuid()", exc);
				throw exc;
			}
		}

		/// <summary>
		/// Loads the timestamp, translates it into the user's language when the user has one, and
		/// returns the display name two Parent levels up. The result is null if any link in that
		/// chain is missing.
		/// </summary>
		private async Task<string> GetWorkflowNameByIdForUser(int wfId, int userId)
		{
			try
			{
				WorkflowTimestampDto timestamp = await GetWorkflowTimestamp(wfId, true);
				int? langId = await _userManagementService.GetUserLanguageIdByUserId(userId);
				if (langId.HasValue)
				{
					// The translation call works on lists, so the single timestamp is wrapped and
					// the first result taken back; an empty result leaves timestamp null and the
					// method returns null.
					List<WorkflowTimestampDto> result = await _userManagementService.TranslateTimestampsDto(new List<WorkflowTimestampDto>() { timestamp }, langId.Value, true, false);
					timestamp = result.FirstOrDefault();
				}
				return timestamp?.Parent?.Parent?.DisplayName;
			}
			catch (Exception exc)
			{
				await _loggingService.LogException("GetWorkflowNameByIdForUser()", exc);
				throw exc;
			}
		}

		/// <summary>
		/// Deletes a run's durable instance rows, persistence logs and pending queue entries, then
		/// marks its WfLog entry as not persisted. With all set, every InstancesTable row for the
		/// GUID is removed; otherwise only the newest by LastUpdated is removed. Returns true only
		/// when a WfLog entry exists, but the deletions are saved even when it does not.
		/// </summary>
		public async Task<bool> ClearPersistFlag(string wfGuid, bool all = false, string username = "")
		{
			try
			{
				if (all)
				{
					List<SystemInstancesTable> instances = await (from x in _flowsterContext.InstancesTable
						where x.Id.ToString() == wfGuid
						select x).ToListAsync();
					if (instances != null)
					{
						_flowsterContext.InstancesTable.RemoveRange(instances);
						await _flowsterContext.SaveChangesAsync();
					}
				}
				else
				{
					// Id is compared in its string form with wfGuid, so the caller must pass the
					// GUID in the same text format.
					SystemInstancesTable instance = await (from x in _flowsterContext.InstancesTable
						where x.Id.ToString() == wfGuid
						select x).OrderBy((SystemInstancesTable x) => x.LastUpdated).LastOrDefaultAsync();
					if (instance != null)
					{
						_flowsterContext.InstancesTable.Remove(instance);
						await _flowsterContext.SaveChangesAsync();
					}
				}
				// Persistence logs and pending entries are removed whatever the all flag says, and
				// each removal is saved on its own.
				List<PersistanceLogs> persistanceLog = await (from x in _flowsterContext.PersistanceLogs
					where x.WorkflowGuid == wfGuid
					select x).ToListAsync();
				if (persistanceLog.Any())
				{
					_flowsterContext.PersistanceLogs.RemoveRange(persistanceLog);
					await _flowsterContext.SaveChangesAsync();
				}
				List<PendingWorkflows> pendingWorkflow = await (from x in _flowsterContext.PendingWorkflows
					where x.WfGuid == wfGuid
					select x).ToListAsync();
				if (pendingWorkflow.Any())
				{
					_flowsterContext.PendingWorkflows.RemoveRange(pendingWorkflow);
					await _flowsterContext.SaveChangesAsync();
				}
				WfLog log = await _flowsterContext.WfLog.FirstOrDefaultAsync((WfLog wl) => wl.WfGuid == wfGuid);
				// A log in one of these states is switched to Terminated, and " persisted" in its
				// text becomes " terminated"; a log in any other state keeps its state and text.
				List<WorkflowStateEnum?> isNotPersisted = new List<WorkflowStateEnum?>
				{
					WorkflowStateEnum.Aborted,
					WorkflowStateEnum.Completed,
					WorkflowStateEnum.Enqueued,
					WorkflowStateEnum.Started,
					WorkflowStateEnum.Terminated
				};
				if (log != null)
				{
					if (isNotPersisted.Contains(log.WorkflowStatusId))
					{
						// A null Data throws here, and the error is logged and rethrown after the
						// deletions above have already been saved.
						log.Data = log.Data.Replace(" persisted", " terminated");
						log.WorkflowStatusId = WorkflowStateEnum.Terminated;
						// Both branches add the same tracking entry to the first tracking item for
						// the GUID: "Terminated by" plus the username, or "Terminated by user"
						// when username is empty. If there is no tracking item, no entry is added.
						WfTrackingItem wfTrackingItem = await _flowsterContext.WfTrackingItem.FirstOrDefaultAsync((WfTrackingItem x) => x.WfGuid == wfGuid);
						if (wfTrackingItem != null)
						{
							WfTrackingItemValue wfTrackingItemValue = new WfTrackingItemValue();
							wfTrackingItemValue.IdWfTrackingItem = wfTrackingItem.Id;
							wfTrackingItemValue.Timestamp = DateTime.Now;
							if (username != "")
							{
								wfTrackingItemValue.Value = "Terminated by " + username;
							}
							else
							{
								wfTrackingItemValue.Value = "Terminated by user";
							}
							_flowsterContext.WfTrackingItemValue.Add(wfTrackingItemValue);
						}
					}
					else
					{
						WfTrackingItem wfTrackingItem2 = await _flowsterContext.WfTrackingItem.FirstOrDefaultAsync((WfTrackingItem x) => x.WfGuid == wfGuid);
						if (wfTrackingItem2 != null)
						{
							WfTrackingItemValue wfTrackingItemValue2 = new WfTrackingItemValue();
							wfTrackingItemValue2.IdWfTrackingItem = wfTrackingItem2.Id;
							wfTrackingItemValue2.Timestamp = DateTime.Now;
							if (username != "")
							{
								wfTrackingItemValue2.Value = "Terminated by " + username;
							}
							else
							{
								wfTrackingItemValue2.Value = "Terminated by user";
							}
							_flowsterContext.WfTrackingItemValue.Add(wfTrackingItemValue2);
						}
					}
					// Persisted is cleared in both branches, and this single save writes the state
					// change and the tracking entry together.
					log.Persisted = false;
					await _flowsterContext.SaveChangesAsync();
					return true;
				}
				return false;
			}
			catch (Exception exc)
			{
				await _loggingService.LogException("ClearPersistFlag()", exc);
				throw exc;
			}
		}

		/// <summary>
		/// Passes null as the third argument to UpdateWorkflowLogNotifiedByEmail; a failure is
		/// logged and reported as false instead of being thrown.
		/// </summary>
		public async Task<bool> ChangeNotifiedByMailStatus(int approvalId, bool status)
		{
			try
			{
				return await UpdateWorkflowLogNotifiedByEmail(approvalId, status, null);
			}
			catch (Exception exc)
			{
				await _loggingService.LogException("ChangeNotifiedByMailStatus", exc);
				return false;
			}
		}

		/// <summary>
		/// Loads the timestamp's XML source, decrypts it in place when it holds an EncryptedData
		/// element, and sets ContainsApprovalActivity by checking whether any namespace prefix in
		/// scope on the root element is used on an approval or approvalwithnewvalues element. A
		/// missing timestamp row leaves wfT null, so the following steps throw, and the error is
		/// logged and rethrown.
		/// </summary>
		private async Task CheckContainsActivity(int workflowId)
		{
			try
			{
				WfTimestamp wfT = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync((WfTimestamp a) => a.Id == workflowId);
				XmlDocument srcXmlDoc = new XmlDocument();
				srcXmlDoc.PreserveWhitespace = true;
				srcXmlDoc.LoadXml(wfT.Source);
				// GetElementsByTagName returns an empty list when there is no match, and its
				// indexer gives null past the end, so this only tests whether an EncryptedData
				// element exists.
				if (srcXmlDoc.GetElementsByTagName("EncryptedData")[0] != null && srcXmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
				{
					Decrypt.RijndaelSymetricKeyDecrypt(srcXmlDoc, Globals.GetString(Globals.msb));
				}
				// The navigator is built from the decrypted text, and moving to the first element
				// puts it on the root, whose in-scope namespaces supply the prefixes.
				XPathNavigator nav = new XPathDocument(new StringReader(srcXmlDoc.InnerXml)).CreateNavigator();
				nav.MoveToFollowing(XPathNodeType.Element);
				IEnumerable<string> prefixes = nav.GetNamespacesInScope(XmlNamespaceScope.All).Select((KeyValuePair<string, string> a) => a.Key);
				foreach (string prefix in prefixes)
				{
					// Matching is plain text on the lower-cased XML, with a space required after
					// the element name, so a start tag counts only when attributes or whitespace
					// follow the name. A prefix containing capital letters can never match the
					// lower-cased text.
					if (srcXmlDoc.InnerXml.ToLower().Contains(prefix + ":approval ") || srcXmlDoc.InnerXml.ToLower().Contains(prefix + ":approvalwithnewvalues "))
					{
						wfT.ContainsApprovalActivity = true;
						await _flowsterContext.SaveChangesAsync();
						return;
					}
				}
				wfT.ContainsApprovalActivity = false;
				await _flowsterContext.SaveChangesAsync();
			}
			catch (Exception exc)
			{
				await _loggingService.LogException("CheckContainsActivity()", exc);
				throw exc;
			}
		}

		/// <summary>
		/// Returns every instance row for the GUID whose BlockingBookmarks starts with
		/// RALVIDORPersistBookmark, oldest first by LastUpdated.
		/// </summary>
		public async Task<List<SystemInstancesTable>> GetDurableInstances(string wfGuid)
		{
			try
			{
				return await (from x in _flowsterContext.InstancesTable
							  where x.Id.ToString() == wfGuid && x.BlockingBookmarks.StartsWith("RALVIDORPersistBookmark")
							  select x).OrderBy(x => x.LastUpdated).ToListAsync();
			}
			catch (Exception exc)
			{
				await _loggingService.LogException("GetDurableInstances()", exc);
				throw exc;
			}
		}

		/// <summary>
		/// Works like GetDurableInstances but without the bookmark filter, so rows waiting on any
		/// bookmark, or on none, are included.
		/// </summary>
		public async Task<List<SystemInstancesTable>> GetAllDurableInstances(string wfGuid)
		{
			try
			{
				return await (from x in _flowsterContext.InstancesTable
							  where x.Id.ToString() == wfGuid
							  select x).OrderBy(x => x.LastUpdated).ToListAsync();
			}
			catch (Exception exc)
			{
				await _loggingService.LogException("GetAllDurableInstances()", exc);
				throw exc;
			}
		}

		/// <summary>
		/// The newest stored row with the same Id is overwritten only when it waits on a
		/// RALVIDORPersistBookmark and the incoming instance does not; in every other case a new
		/// row is added. Returns false only when a step throws, after logging.
		/// </summary>
		public async Task<bool> SetDurableInstance(SystemInstancesTable setInstance)
		{
			try
			{
				SystemInstancesTable instance = await (from x in _flowsterContext.InstancesTable
					where x.Id == setInstance.Id
					select x).OrderBy(x => x.LastUpdated).LastOrDefaultAsync();
				// A null BlockingBookmarks on the incoming instance, or on a found row, throws
				// here, and the method returns false.
				if (instance != null && instance.BlockingBookmarks.StartsWith("RALVIDORPersistBookmark") && !setInstance.BlockingBookmarks.StartsWith("RALVIDORPersistBookmark"))
				{
					instance.ExecutionStatus = setInstance.ExecutionStatus;
					instance.BlockingBookmarks = setInstance.BlockingBookmarks;
					instance.ComplexDataProperties = setInstance.ComplexDataProperties;
					instance.CreationTime = DateTime.UtcNow;
					instance.DataEncodingOption = setInstance.DataEncodingOption;
					instance.IsCompleted = setInstance.IsCompleted;
					instance.IsInitialized = setInstance.IsInitialized;
					instance.IsReadyToRun = setInstance.IsReadyToRun;
					instance.IsSuspended = setInstance.IsSuspended;
					instance.LastMachineRunOn = setInstance.LastMachineRunOn;
					instance.LastUpdated = setInstance.LastUpdated;
					instance.ServiceDeploymentId = setInstance.ServiceDeploymentId;
					// Updated rows keep their own metadata, primitive data, timer and host type
					// columns and take the incoming Version. SurrogateIdentityId is fixed at 1 and
					// CreationTime is reset to the current UTC time.
					instance.SurrogateIdentityId = 1L;
					instance.SurrogateLockOwnerId = setInstance.SurrogateLockOwnerId;
					instance.SuspensionExceptionName = setInstance.SuspensionExceptionName;
					instance.SuspensionReason = setInstance.SuspensionReason;
					instance.Version = setInstance.Version;
				}
				else
				{
					// New rows copy every other column from setInstance but always start at
					// Version 1, whatever Version the incoming instance carries.
					instance = new SystemInstancesTable
					{
						ExecutionStatus = setInstance.ExecutionStatus,
						Id = setInstance.Id,
						BlockingBookmarks = setInstance.BlockingBookmarks,
						ComplexDataProperties = setInstance.ComplexDataProperties,
						CreationTime = DateTime.UtcNow,
						DataEncodingOption = setInstance.DataEncodingOption,
						IsCompleted = setInstance.IsCompleted,
						IsInitialized = setInstance.IsInitialized,
						IsReadyToRun = setInstance.IsReadyToRun,
						IsSuspended = setInstance.IsSuspended,
						LastMachineRunOn = setInstance.LastMachineRunOn,
						LastUpdated = setInstance.LastUpdated,
						MetadataEncodingOption = setInstance.MetadataEncodingOption,
						MetadataProperties = setInstance.MetadataProperties,
						PendingTimer = setInstance.PendingTimer,
						PrimitiveDataProperties = setInstance.PrimitiveDataProperties,
						ServiceDeploymentId = setInstance.ServiceDeploymentId,
						SurrogateIdentityId = 1L,
						SurrogateLockOwnerId = setInstance.SurrogateLockOwnerId,
						SuspensionExceptionName = setInstance.SuspensionExceptionName,
						SuspensionReason = setInstance.SuspensionReason,
						Version = 1L,
						WorkflowHostType = setInstance.WorkflowHostType,
						WriteOnlyComplexDataProperties = setInstance.WriteOnlyComplexDataProperties,
						WriteOnlyPrimitiveDataProperties = setInstance.WriteOnlyPrimitiveDataProperties
					};
					await _flowsterContext.InstancesTable.AddAsync(instance);
				}
				await _flowsterContext.SaveChangesAsync();
			}
			catch (Exception exc)
			{
				await _loggingService.LogException("SetDurableInstance()", exc);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Re-queues the run from the start parameters stored in its WfLog row, then flags the
		/// run's pending entry for resume, copies the newest instance's blocking bookmarks onto it
		/// and deletes that instance row. SingleOrDefaultAsync throws if more than one WfLog row
		/// shares the GUID. Returns false when there is no pending entry, and otherwise true only
		/// when the save wrote at least one row.
		/// </summary>
		public async Task<bool> ResumeWorkflowInstance(ResumeWorkflowVM workflowInstance)
		{
			try
			{
				byte[] wfStart = await (from x in _flowsterContext.WfLog
					where x.WfGuid.Equals(workflowInstance.WfGuid)
					select x.WorkflwoStartParameters).SingleOrDefaultAsync();
				if (wfStart != null)
				{
					WorkflowStartParametersDto wfParams = Serialization.DeserializeObject<WorkflowStartParametersDto>(wfStart, false, true, true);
					await SubmitPendingWorkflow(wfParams);
				}
				// This can find the row just submitted above, because SubmitPendingWorkflow sets
				// WfGuid when the parameters carry a GUID and WFSchedulerId is 0.
				PendingWorkflows pendingWorkflow = await _flowsterContext.PendingWorkflows.FirstOrDefaultAsync((PendingWorkflows x) => x.WfGuid == workflowInstance.WfGuid);
				if (pendingWorkflow != null)
				{
					pendingWorkflow.RequiresResume = true;
					pendingWorkflow.ResumeValue = ((WorkflowInstanceVM)workflowInstance).ResumeValue;
					SystemInstancesTable instance = await (from x in _flowsterContext.InstancesTable
						where x.Id.ToString() == workflowInstance.WfGuid
						select x).OrderBy((SystemInstancesTable x) => x.LastUpdated).LastOrDefaultAsync();
					// When no instance row exists, BlockingBookmarkName is set to null and nothing
					// is removed.
					pendingWorkflow.BlockingBookmarkName = instance?.BlockingBookmarks;
					if (instance != null)
					{
						_flowsterContext.RemoveRange(instance);
					}
					return await _flowsterContext.SaveChangesAsync() > 0;
				}
				return false;
			}
			catch (Exception exc)
			{
				await _loggingService.LogException("ResumeWorkflowInstance()", exc);
				throw exc;
			}
		}

		/// <summary>
		/// Stores the binary Parameters as an ActionParameter row linked to the approval id, or to
		/// -1 when ApprovalInfo is null, and returns the number of rows saved.
		/// </summary>
		public async Task<int> LogActionParams(WorkflowStartParametersDto wfStart)
		{
			try
			{
				int ApprovalId = -1;
				if (wfStart.ApprovalInfo != null)
				{
					ApprovalId = wfStart.ApprovalInfo.Id;
				}
				_flowsterContext.ActionParameter.Add(new ActionParameter
				{
					IdApprovalDetail = ApprovalId,
					NameValueBinary = wfStart.Parameters
				});
				return await _flowsterContext.SaveChangesAsync();
			}
			catch (Exception exc)
			{
				await _loggingService.LogException("LogActionParams()", exc);
				throw exc;
			}
		}

		/// <summary>
		/// Serializes the whole start parameters object into a new pending row with status
		/// "submitted" and returns the row's Id as it stands after saving.
		/// </summary>
		public async Task<int> SubmitPendingWorkflow(WorkflowStartParametersDto wfStart)
		{
			try
			{
				byte[] wfStartbin = Serialization.SerializeObject(wfStart, false);
				PendingWorkflows pendingWorflow = new PendingWorkflows
				{
					RuntimeGroupId = wfStart.IdRuntimeGroup,
					RuntimeBindingId = wfStart.IdExecutionAgent,
					Status = "submitted",
					SubmittedAt = DateTime.UtcNow,
					WfId = wfStart.TimestampId,
					WorkflwoStartParameters = wfStartbin,
					FromDesigner = wfStart.RunningFromDesigner
				};
				// A run that already has a GUID and no scheduler id is stored with that GUID and
				// is locked and marked "handled" at once. Scheduled or GUID-less submissions stay
				// "submitted" with no GUID. HandledAt uses local time, while SubmittedAt uses UTC.
				if (wfStart.Guid != null && wfStart.WFSchedulerId == 0)
				{
					pendingWorflow.WfGuid = wfStart.Guid;
					pendingWorflow.Lock = true;
					pendingWorflow.HandledAt = DateTime.Now;
					pendingWorflow.Status = "handled";
				}
				_flowsterContext.PendingWorkflows.Add(pendingWorflow);
				await _flowsterContext.SaveChangesAsync();
				return pendingWorflow.Id;
			}
			catch (Exception exc)
			{
				await _loggingService.LogException("SubmitPendingWorkflow()", exc);
				throw exc;
			}
		}
	}
}
