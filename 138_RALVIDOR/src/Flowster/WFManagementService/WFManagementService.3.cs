using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        #region Private methods

        private async Task<bool> IsVoteNeeded(ApprovalDetailsDto details)
        {
            try
            {
                // With no role mappings this stays false, so no vote is reported as needed.
                var foundOneWithoutVote = false;

                foreach (var role in details.Mapping.Role_Mappings)
                {
                    // A role id with no row yields null, and the next line then throws into the
                    // catch below.
                    var dbRole = _flowsterContext.Role.AsNoTracking().Include(a => a.RoleUser).Include(a => a.RoleGroup).FirstOrDefault(x => x.Id == role.IdRole);

                    // A null ApproveByAll counts as false, so a single vote for the role is
                    // enough.
                    if (dbRole.ApproveByAll.GetValueOrDefault())
                    {
                        var group = await _approvalManagementService.CreateApprovalRole(dbRole);

                        foreach (var child in group.UsersApproval)
                        {
                            // A user is matched by their own vote record, while a group is matched
                            // through the membership of the voters.
                            if (child.ChildType == GroupChildTypeEnum.User)
                            {
                                // se è un utente, controlliamo se ha già votato
                                if (!_flowsterContext.Vote.Count(v => v.IdGroupChild.Equals(child.Id) && v.IdRole.Equals(role.IdRole) && v.IdApprovalDetail.Equals(details.Id)).Equals(0))
                                {
                                    // ha già votato
                                    continue;
                                }
                                else
                                {
                                    // non ha votato quindi l'approval è da mandare al coso.
                                    foundOneWithoutVote = true;
                                    // This break leaves only the member loop. The role loop goes
                                    // on, but the flag is never reset, so the result stays true.
                                    break;
                                }
                            }
                            else
                            {
                                // estraiamo tutti i votanti
                                // dobbiamo controllare se almeno uno di questi si trova nel gruppo selezionato
                                var voteRecords = _flowsterContext.Vote.Where(v => v.IdRole.Equals(role.IdRole) && v.IdApprovalDetail.Equals(details.Id)).ToList();

                                // di default andiamo a teorizzare che non c'è nessuno
                                bool foundOneThatVoted = false;

                                // per ogni vote estraiamo l'utente che ha votato, e appuriamo se questo si trova nel gruppo specifico.
                                foreach (var voter in voteRecords)
                                {
                                    // Every vote on this role and request is resolved to its user.
                                    // A vote by any member of the group counts for the whole
                                    // group.
                                    var user = await _userManagementService.GetUserById(voter.IdGroupChild);

                                    if (await _userManagementService.IsUserInGroup(user.DisplayName, child.Identifier, user.Domain, true, child.Domain))
                                    {
                                        // There is no break here, so the remaining voters are
                                        // still looked up even after a match.
                                        foundOneThatVoted = true;
                                    }
                                }

                                if (!foundOneThatVoted)
                                {
                                    foundOneWithoutVote = true;
                                }

                                // controlliamo se uscire dal ciclo o meno
                                if (foundOneWithoutVote)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // controlliamo se c'è un voto per il ruolo dell'utente sulla richiesta.
                        if (!details.Votes.Count(v => v.IdRole.Equals(role.IdRole)).Equals(0))
                        {
                            // se c'è il voto lo accettiamo
                            continue;
                        }
                        else
                        {
                            // non ha votato quindi l'approval è da mandare al coso.
                            foundOneWithoutVote = true;
                            // Here the break ends the role loop, so no later role is checked.
                            break;
                        }
                    }

                }

                return foundOneWithoutVote;
            }
            catch (Exception ex)
            {
                // The exception is logged and then rethrown, so the caller still sees the failure.
                await _loggingService.LogException("IsVoteNeeded()", ex);

                throw ex;
            }
        }

        #endregion
    }
}
