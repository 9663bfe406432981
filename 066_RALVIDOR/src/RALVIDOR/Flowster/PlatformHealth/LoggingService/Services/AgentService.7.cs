/*
 * Hands the next pending workflow to an agent machine, but only when that agent's endpoint belongs
 * to the best-scoring live runtime binding for the requested group. It finds the agent in the
 * master store, ranks recent bindings that are not in maintenance by their last score, then picks
 * an unhandled, unlocked pending workflow. It marks that workflow as claimed and saves it inside a
 * transaction. The result is the workflow id with its start parameter bytes, or null when nothing
 * qualifies or a step throws.
 */
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.Interfaces;
using Microsoft.AspNetCore.Http.Features;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using RALVIDOR.Exceptions;
using Microsoft.Exchange.WebServices.Data;
using System.Net.Mail;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.Services
{
    public partial class AgentService : IAgentService
    {
        public async Task<Tuple<int, byte[]>> GetPendingWorkflowTask(string agentMachine, int runtimeGroupId)
        {
            try
            {
                // The agent name is lowercased on both sides, so "HOST01" and "host01" count as
                // the same agent.
                var foundAgent = await _flowsterMaster.Agents
                    .FirstOrDefaultAsync(x => x.AgentName.ToLower() == agentMachine.ToLower());

                if (foundAgent != null)
                {
                    // ScoreDelay is read as whole minutes, so a value of 5 keeps only bindings
                    // checked within the last five minutes. A missing or non-numeric setting
                    // throws, and the outer catch logs it.
                    var scoreDelay = int.Parse(_configuration.GetSection("ScoreDelay").Value);
                    // A binding with group -1 serves any group, and the binding with the highest
                    // LastScore wins.
                    var runtimeBinding = await _flowsterContext.RuntimeBinding
                        .Where(x => x.LastCheck > DateTime.UtcNow.AddMinutes(-scoreDelay)
                                    && (x.IdRuntimeGroup == runtimeGroupId || x.IdRuntimeGroup == -1)
                                    && x.Maintenance == false)
                        .OrderByDescending(x => x.LastScore)
                        .FirstOrDefaultAsync();

                    // Only the single top-ranked binding may take work, so any other agent gets
                    // null on this call.
                    if (runtimeBinding != null && foundAgent.Endpoint.ToLower() == runtimeBinding.Endpoint.ToLower())
                    {
                        // This resolves the binding row for the agent's own endpoint, and pending
                        // workflows refer to that row's Id.
                        var foundAgentId = await _flowsterContext.RuntimeBinding
                            .FirstOrDefaultAsync(x => x.Endpoint == foundAgent.Endpoint);

                        if (foundAgentId != null)
                        {
                            // The rows are read untracked, so the chosen one has to be attached
                            // again through Update before saving.
                            var pendingItems = await _flowsterContext.PendingWorkflows.AsNoTracking()
                                .Where(x => x.HandledAt == null && x.Lock != true).ToListAsync();

                            // Find a workflow explicitly lanched on this agent (so the same I.I. will reuse it)
                            var wfExplicitAgent =
                                pendingItems.FirstOrDefault(x => x.RuntimeBindingId == foundAgentId.Id);

                            // Find a workflow explicitly expecting this runtime group (instead of at random).
                            if (wfExplicitAgent == null && runtimeBinding.Id == foundAgentId.Id)
                            {
                                // The group fallbacks run only when the top binding is the agent's
                                // own row. A null RuntimeGroupId reads as 0 here, so it never
                                // matches the -1 fallback.
                                wfExplicitAgent =
                                    pendingItems.FirstOrDefault(x => x.RuntimeGroupId == runtimeGroupId);

                                if (wfExplicitAgent == null)
                                    wfExplicitAgent = pendingItems.FirstOrDefault(x =>
                                        x.RuntimeGroupId.GetValueOrDefault() == -1);
                            }

                            if (wfExplicitAgent != null)
                            {
                                // Setting Lock and HandledAt keeps this item out of the pending
                                // query on later calls.
                                wfExplicitAgent.Lock = true;
                                wfExplicitAgent.HandledAt = DateTime.Now;
                                wfExplicitAgent.Status = "handled";
                                wfExplicitAgent.RuntimeBindingId = foundAgentId.Id;

                                using (var transaction = _flowsterContext.Database.BeginTransaction())
                                {
                                    try
                                    {
                                        var foundItem = await _flowsterContext.PendingWorkflows.AsNoTracking().FirstOrDefaultAsync(w => w.Id == wfExplicitAgent.Id);
                                        
                                        // Update attaches the untracked entity and marks every
                                        // column as modified.
                                        _flowsterContext.PendingWorkflows.Update(wfExplicitAgent);
                                        await _flowsterContext.SaveChangesAsync();
                                        transaction.Commit();

                                        return new Tuple<int, byte[]>(wfExplicitAgent.Id,
                                            wfExplicitAgent.WorkflwoStartParameters);

                                    }
                                    catch (Exception e)
                                    {
                                        // A failed save returns null without logging, and the
                                        // uncommitted transaction leaves the row unclaimed.
                                        return null;
                                    }
                                }
                            }
                        }
                    }
                }

                // Null here covers an unknown agent, no live binding, an endpoint mismatch or no
                // candidate workflow.
                return null;
            }
            catch (Exception e)
            {
                // The method name is prefixed to the message so the log entry shows which call
                // failed.
                await _loggingService.LogLine(log, "PlatformLogs", RALVIDOR.Base.LogTypeEnum.Error, Environment.UserName,
                    "GetPendingWorkflowTask" + e.Message, new SerializableException(e));

                return null;
            }
        }
    }
}
