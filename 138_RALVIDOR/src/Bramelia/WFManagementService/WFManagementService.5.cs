/*
 * Manages which workflow timestamp is the default, the vote records on timestamps, and the links
 * between timestamps and snippets, all through the shared _flowsterContext. Setting a default
 * resets the flag on every timestamp of every version that shares the display name. It then
 * records WfSnippet rows for the snippets referenced in the chosen timestamp's XML and deletes
 * those rows for the other timestamps. The snippet-link methods decrypt a timestamp's XML when it
 * contains an EncryptedData element and check its WfSnippet elements against GetWorkflowSnippets.
 * The repair path rewrites those elements and encrypts the XML again before saving.
 */
namespace RALVIDOR.Flowster.WFManagementService
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using Microsoft.EntityFrameworkCore;
	using Microsoft.Extensions.Options;
	using RestApi.Infrastructure;
	using RestApi.Infrastructure.Models;
	using RestApi.Infrastructure.Models.Workflow;

	using DAL.DtoLibrary.Contexts;
	using DAL.DtoLibrary.Database;
	using RALVIDOR.Flowster.LoggingService.Interfaces;
	using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
	using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
	using RALVIDOR.Flowster.UserManagementService.Interfaces;
	using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
	using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
	using RALVIDOR.Helpers.Cryptography;
	using System.Xml;
	using System.Xml.Linq;
	using System.Xml.XPath;

	public partial class WFManagementService : Interfaces.IWFManagementService
	{
		/// <summary>
		/// Returns true once every version is processed. Any exception is logged and rethrown,
		/// whereas the vote methods return fallback values instead. The timestamp DTO must have
		/// Parent.Parent populated.
		/// </summary>
		public async Task<Boolean> ChangeDefaultWorkflowTimestampDto(WorkflowTimestampDto timestamp, Boolean isDefault)
		{
			int displayID;
			try
			{
				// The display-name id two levels above the timestamp selects every version whose
				// timestamps are reset, not just the timestamp's own version.
				displayID = timestamp.Parent.Parent.IdWorkflowDisplayName;
				var data = _flowsterContext.WfVersion.Where(vs => vs.IdWfDisplayName.Equals(displayID));
				var id = await data.ToListAsync();
				foreach (var version in id)
				{
					var timestampData = _flowsterContext.WfTimestamp.Where(ts => ts.IdWfVersion == version.Id);
					var tId = await timestampData.ToListAsync();
					foreach (var ts in tId)
					{
						// Every timestamp is cleared first. When isDefault is false none stays
						// default, and when it is true only the row whose id matches the DTO ends
						// up default.
						ts.IsDefault = false;
						if (isDefault && timestamp.Id == ts.Id)
						{
							ts.IsDefault = true;
							var decryptedXmlDoc = new XmlDocument();
							decryptedXmlDoc.PreserveWhitespace = true;
							// The XML is parsed from the DTO's Source rather than from the
							// database row, so the snippet list reflects what the caller passed
							// in.
							decryptedXmlDoc.LoadXml(timestamp.Source.ToString());
							if (decryptedXmlDoc.GetElementsByTagName("EncryptedData")[0] != null)
							{
								if (decryptedXmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
								{
									Decrypt.RijndaelSymetricKeyDecrypt(decryptedXmlDoc, Globals.GetString(Globals.msb));
								}
							}
							XElement root = XElement.Load(new XmlNodeReader(decryptedXmlDoc));
							// Each snippet id gets a row only if that (snippet, timestamp) pair is
							// absent. Saving inside the loop means a repeated id in the list is
							// found by the next AnyAsync.
							var selectedSnippetIds = GetSelectedSnippets(root.ConvertFromXMLToString());
							foreach (var snippet in selectedSnippetIds)
							{
								var exists = await _flowsterContext.WfSnippet.AnyAsync(x => x.IdSnippet == snippet && x.IdTimestamp == timestamp.Id);
								if (!exists)
								{
									_flowsterContext.WfSnippet.Add(new WfSnippet { IdSnippet = snippet, IdTimestamp = timestamp.Id });
									await _flowsterContext.SaveChangesAsync();
								}
							}
						}
						else
						{
							// For every other timestamp, and for the chosen one when isDefault is
							// false, all its WfSnippet rows are removed, so only a default
							// timestamp keeps snippet links.
							var selectedSnippetData = _flowsterContext.WfSnippet.Where(x => x.IdTimestamp == ts.Id);
							var selectedSnippetIds = await selectedSnippetData.ToListAsync();
							if (selectedSnippetIds.Any())
							{
								_flowsterContext.WfSnippet.RemoveRange(selectedSnippetIds);
								await _flowsterContext.SaveChangesAsync();
							}
						}
					}
					// Persists the IsDefault changes made to this version's timestamps.
					await _flowsterContext.SaveChangesAsync();

				}

				return true;
			}
			catch (Exception ex)
			{
				await _loggingService.LogException("ChangeDefaultWorkflowTimestampDto()", ex);
				throw ex;
			}
		}
		/// <summary>
		/// Adds one vote row with the given account and time. No check for an existing vote by that
		/// account is made here; UserHasVote performs that lookup. Returns false after logging on
		/// failure.
		/// </summary>
		public async Task<Boolean> InsertActiveVote(int idTimestamp, String samaccount, DateTime timestamp)
		{
			try
			{
				WfTimestampActiveVotes wf = new WfTimestampActiveVotes();
				wf.VoterSamaccount = samaccount;
				wf.VoteTimestamp = timestamp;
				wf.IdTimestamp = idTimestamp;
				_flowsterContext.WfTimestampActiveVotes.Add(wf);
				await _flowsterContext.SaveChangesAsync();
				return true;
			}
			catch (Exception ex)
			{
				await _loggingService.LogException("InsertActiveVote()", ex);
				return false;
			}
		}
		/// <summary>
		/// Removes every vote for the timestamp and returns true even when none existed.
		/// </summary>
		public async Task<Boolean> ClearActiveVotes(int idTimestamp)
		{
			try
			{
				var data = _flowsterContext.WfTimestampActiveVotes.Where(x => x.IdTimestamp.Equals(idTimestamp));
				_flowsterContext.WfTimestampActiveVotes.RemoveRange(data);
				await _flowsterContext.SaveChangesAsync();
				return true;
			}
			catch (Exception ex)
			{
				await _loggingService.LogException("ClearActiveVotes()", ex);
				return false;
			}
		}
		/// <summary>
		/// Returns -1 when the query throws, so callers can tell a failure apart from zero votes.
		/// </summary>
		public async Task<int> GetActiveVotesCount(int idTimestamp)
		{
			try
			{
				var data = _flowsterContext.WfTimestampActiveVotes.Where(x => x.IdTimestamp.Equals(idTimestamp));

				return data.Count();
			}
			catch (Exception ex)
			{
				await _loggingService.LogException("GetActiveVotesCount()", ex);
				return -1;
			}
		}
		public async Task<Boolean> UserHasVote(int idTimestamp, string samaccount)
		{
			try
			{
				// AsEnumerable loads all vote rows and filters in memory, comparing accounts
				// case-insensitively through ToLower on both sides, so "ABC" matches "abc". A null
				// account on either side throws, and the method returns false.
				return _flowsterContext.WfTimestampActiveVotes.AsEnumerable().Any(x => x.IdTimestamp.Equals(idTimestamp) && x.VoterSamaccount.ToLower().Equals(samaccount.ToLower()));

			}
			catch (Exception ex)
			{
				await _loggingService.LogException("UserHasVote()", ex);
				return false;
			}
		}
		/// <summary>
		/// Returns an empty list instead of null when the query fails.
		/// </summary>
		public async Task<List<WfTimestampActiveVotes>> GetVotersForTimestamp(int idTimestamp)
		{
			try
			{
				var data = _flowsterContext.WfTimestampActiveVotes.Where(x => x.IdTimestamp.Equals(idTimestamp));

				return await data.ToListAsync();

			}
			catch (Exception ex)
			{
				await _loggingService.LogException("GetVotersForTimestamp()", ex);
				return new List<WfTimestampActiveVotes>();
			}
		}
		/// <summary>
		/// Only a default timestamp is inspected; a non-default one always yields false. Exceptions
		/// are not caught here.
		/// </summary>
		public async Task<bool> HasBrokenLinksToSnippets(int timestampId)
		{
			var currentTimestamp = await GetWorkflowTimestamp(timestampId, true);
			if (currentTimestamp.IsDefault)
			{
				//Get all the snippets in the timestamp
				var decryptedXmlDoc = new XmlDocument();
				decryptedXmlDoc.PreserveWhitespace = true;
				decryptedXmlDoc.LoadXml(currentTimestamp.Source);
				if (decryptedXmlDoc.GetElementsByTagName("EncryptedData")[0] != null)
				{
					if (decryptedXmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
					{
						Decrypt.RijndaelSymetricKeyDecrypt(decryptedXmlDoc, Globals.GetString(Globals.msb));
					}
				}
				XElement root = XElement.Load(new XmlNodeReader(decryptedXmlDoc));

				// Collects ID and Name attribute pairs from every element whose local name is
				// WfSnippet, whatever its namespace. A missing attribute becomes null.
				List<Tuple<String, String>> snippetActivities = root.Descendants().Where(d => d.Name.LocalName == "WfSnippet")
					.Select(x => new Tuple<string, string>(
						x.Attributes().Where(a => a.Name == "ID").Select(a => a.Value).FirstOrDefault(),
						x.Attributes().Where(a => a.Name == "Name").Select(a => a.Value).FirstOrDefault()
					)).ToList();

				if (snippetActivities.Any())
				{
					var existingSnips = await GetWorkflowSnippets();
					// A link counts as broken when no stored snippet has that id (compared as
					// strings) or the stored name differs. For example, element ID "7" with Name
					// "A" against stored snippet 7 named "B" returns true.
					if (snippetActivities.Any(x => { var fndSnip = existingSnips.FirstOrDefault(e => e.Id.ToString() == x.Item1); return fndSnip == null || fndSnip.Name != x.Item2; }))
					{
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Ids with no matching row are skipped. All changes are written by one SaveChangesAsync at
		/// the end, so an exception before it saves nothing and returns false after logging.
		/// </summary>
		public async Task<bool> RepairBrokenLinksToSnippets(List<int> timestamps)
		{
			try
			{
				var dbSnippets = await GetWorkflowSnippets();
				foreach (int timestampId in timestamps)
				{
					//Get all the snippets in the timestamp
					var timestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(x => x.Id == timestampId);
					if (timestamp != null)
					{
						var decryptedXmlDoc = new XmlDocument();
						decryptedXmlDoc.PreserveWhitespace = true;
						decryptedXmlDoc.LoadXml(timestamp.Source.ToString());
						if (decryptedXmlDoc.GetElementsByTagName("EncryptedData")[0] != null)
						{
							if (decryptedXmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
							{
								Decrypt.RijndaelSymetricKeyDecrypt(decryptedXmlDoc, Globals.GetString(Globals.msb));
							}
						}
						XElement root = XElement.Load(new XmlNodeReader(decryptedXmlDoc));

						foreach (XElement snipp in root.Descendants().Where(x => x.Name.LocalName == "WfSnippet"))
						{
							try
							{
								// Elements are matched to stored snippets by Name, not by ID. An
								// element without a Name or ID attribute throws inside First and
								// is skipped by the empty catch.
								var selectedSnippet = dbSnippets.FirstOrDefault(x => x.Name == snipp.Attributes().First(s => s.Name == "Name").Value);
								if (selectedSnippet != null)
								{
									try
									{
										// Clears an embedded Source attribute when present; its
										// absence is ignored.
										snipp.Attributes().First(s => s.Name == "Source").Value = "";
									}
									catch { }
									snipp.Attributes().First(s => s.Name == "ID").Value = selectedSnippet.Id.ToString();
									// Link rows are added only for a default timestamp, matching
									// the rule ChangeDefaultWorkflowTimestampDto keeps.
									if (timestamp.IsDefault)
									{
										if (!_flowsterContext.WfSnippet.Any(x => x.IdSnippet == selectedSnippet.Id && x.IdTimestamp == timestamp.Id))
										{
											_flowsterContext.WfSnippet.Add(new WfSnippet { IdSnippet = selectedSnippet.Id, IdTimestamp = timestamp.Id });
										}
									}
								}
							}
							catch { }
						}

						// The edited XElement is reloaded into the XmlDocument so encryption can
						// run. Encryption happens only if an element named Activity exists.
						decryptedXmlDoc.LoadXml(root.ToString());
						if (decryptedXmlDoc.GetElementsByTagName("Activity")[0] != null)
						{
							if (decryptedXmlDoc.GetElementsByTagName("Activity")[0].Name == "Activity")
							{
								Encrypt.RijndaelSymetricKeyEncrypt(decryptedXmlDoc, Globals.GetString(Globals.msb));
							}
						}
						XElement sourceToSave = XElement.Load(new XmlNodeReader(decryptedXmlDoc));

						// Stored on the tracked entity and written by the final SaveChangesAsync.
						timestamp.Source = sourceToSave.ConvertFromXMLToString();


						// CleanedSource gets the same ID rewrite and re-encryption but adds no
						// WfSnippet rows. It is skipped when null or whitespace.
						if (!String.IsNullOrWhiteSpace(timestamp.CleanedSource))
						{
							decryptedXmlDoc = new XmlDocument();
							decryptedXmlDoc.PreserveWhitespace = true;
							decryptedXmlDoc.LoadXml(timestamp.CleanedSource.ToString());
							if (decryptedXmlDoc.GetElementsByTagName("EncryptedData")[0] != null)
							{
								if (decryptedXmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
								{
									Decrypt.RijndaelSymetricKeyDecrypt(decryptedXmlDoc, Globals.GetString(Globals.msb));
								}
							}
							XElement root2 = XElement.Load(new XmlNodeReader(decryptedXmlDoc));

							foreach (XElement snipp in root2.Descendants().Where(x => x.Name.LocalName == "WfSnippet"))
							{
								try
								{
									var selectedSnippet = dbSnippets.FirstOrDefault(x => x.Name == snipp.Attributes().First(s => s.Name == "Name").Value);
									if (selectedSnippet != null)
									{
										try
										{
											snipp.Attributes().First(s => s.Name == "Source").Value = "";
										}
										catch { }
										snipp.Attributes().First(s => s.Name == "ID").Value = selectedSnippet.Id.ToString();
									}
								}
								catch { }
							}

							decryptedXmlDoc.LoadXml(root2.ToString());
							if (decryptedXmlDoc.GetElementsByTagName("Activity")[0] != null)
							{
								if (decryptedXmlDoc.GetElementsByTagName("Activity")[0].Name == "Activity")
								{
									Encrypt.RijndaelSymetricKeyEncrypt(decryptedXmlDoc, Globals.GetString(Globals.msb));
								}
							}
							XElement cleanedSourceToSave = XElement.Load(new XmlNodeReader(decryptedXmlDoc));

							timestamp.CleanedSource = cleanedSourceToSave.ConvertFromXMLToString();
						}
					}
				}
				// Saves both the rewritten sources and the new WfSnippet rows for every processed
				// timestamp together.
				await _flowsterContext.SaveChangesAsync();
				return true;
			}
			catch (Exception ex)
			{
				await _loggingService.LogException("RepairBrokenLinksToSnippets()", ex);
				return false;
			}
		}
	}
}
