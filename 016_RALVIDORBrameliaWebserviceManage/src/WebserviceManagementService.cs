/*
 * Reads and writes webservice records and their user and group access rows through one injected
 * FlowsterContext, which every method shares. Reads turn database rows into WebserviceInstanceDto
 * objects. Writes build or load entity rows, change them, then call SaveChangesAsync. The write
 * methods catch any exception and return false, so callers only ever see a success or failure
 * flag.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using System.Data;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Webservice;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

namespace RALVIDOR.Flowster.WebserviceManagementService
{
    public class WebserviceManagementService : IWebserviceManagementService
    {
        private FlowsterContext _flowsterContext;

        public WebserviceManagementService(FlowsterContext flowsterContext)
        {
            
            _flowsterContext = flowsterContext;
        }

        /// <summary>
        /// Synchronous read that keeps only rows whose LocalIp exactly equals the argument; an
        /// address with no rows gives an empty list.
        /// </summary>
        public List<WebserviceInstanceDto> GetWebservices(string localIPAddress)
        {
            return _flowsterContext.WebService.Where(ws => ws.LocalIp.Equals(localIPAddress))
                                               .Select(webservice => new WebserviceInstanceDto(webservice))
                                               .ToList();
        }

        /// <summary>
        /// Loads every row with no filter and builds each DTO from its entity; an empty table gives
        /// an empty list.
        /// </summary>
        public async Task<List<WebserviceInstanceDto>> GetWebservices()
        {
            return await _flowsterContext.WebService
                                         .Select(w => new WebserviceInstanceDto(w))
                                         .ToListAsync();
        }

        public async Task<bool> AddWebserviceWorkflow(WorkflowTimestampDto workflowToAdd, String localIP)
        {
            try
            {
                // New rows start with Status false. Name comes from the workflow's grandparent
                // DisplayName, so a missing Parent or grandparent throws and the method returns
                // false.
                var newWebService = new DAL.DtoLibrary.Database.WebService()
                {
                    IdWfTimestamp = workflowToAdd.Id,
                    LocalIp = localIP,
                    Name = workflowToAdd.Parent.Parent.DisplayName,
                    Status = false,
                    Description = workflowToAdd.Description
                };
                _flowsterContext.WebService.Add(newWebService);
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> DeleteWebServiceWorkflow(WebserviceInstanceDto webservice)
        {
            try
            {
                // FirstAsync throws when no row has this Id, so an unknown id lands in the catch
                // and returns false.
                var deleteWebservice = await _flowsterContext.WebService.FirstAsync(ws => ws.Id == webservice.Id);
                _flowsterContext.WebService.Remove(deleteWebservice);
                await _flowsterContext.SaveChangesAsync();

                return true;
            } catch (Exception)
            {
                return false;
            }
            
        }

        public async Task<bool> UpdateWebServiceWorkflow(WebserviceInstanceDto webservice)
        {
            try
            {
                // FirstOrDefaultAsync gives null for an unknown Id, which skips the update and
                // falls through to the final return false.
                var webserviceToUpdate = await _flowsterContext.WebService.FirstOrDefaultAsync(ws => ws.Id == webservice.Id);
                if(webserviceToUpdate != null)
                {
                    // Only these four fields are copied; Name, Description, LocalIp and the
                    // workflow link keep their stored values.
                    webserviceToUpdate.Status = webservice.Status;
                    webserviceToUpdate.Port = webservice.Port;
                    webserviceToUpdate.IisId = webservice.IisId;
                    webserviceToUpdate.ServicePath = webservice.ServicePath;

                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }
                
            } catch (Exception)
            {
                return false;
            }
            return false;
        }

        public async Task<bool> SaveWebserviceSecurity(WebserviceInstanceDto instance)
        {
            try
            {
                // UPDATE USERS

                var webserviceUsersDb = await _flowsterContext.WebServiceUser.Where(wsu => wsu.IdWebService == instance.Id)
                                                                             .ToListAsync();
                // Existing user and group links are removed before the new ones are added, so the
                // DTO's lists replace the stored set instead of merging with it.
                _flowsterContext.WebServiceUser.RemoveRange(webserviceUsersDb);
                // Each SaveChangesAsync commits on its own. If a later step throws, the method
                // returns false, but earlier removals and additions stay saved.
                await _flowsterContext.SaveChangesAsync();
               

                // UPDATE GROUPS

                var deleteWsGroups = await _flowsterContext.WebServiceGroup.Where(wsg => wsg.IdWebService == instance.Id)
                                                                           .ToListAsync();
                _flowsterContext.WebServiceGroup.RemoveRange(deleteWsGroups);
                await _flowsterContext.SaveChangesAsync();
                

                // ADD NEW USER

                foreach (WebserviceUserDto user in instance.WebserviceUsers)
                {
                    // The webservice id for this row comes from each user DTO, not from
                    // instance.Id, so the DTO decides which webservice the row links to.
                    var newWebServiceUser = new DAL.DtoLibrary.Database.WebServiceUser()
                    {
                        IdGroupChild = user.IdGroupChild,
                        IdWebService = user.IdWebservice
                    };

                    _flowsterContext.WebServiceUser.Add(newWebServiceUser);
                    await _flowsterContext.SaveChangesAsync();
                }

                // ADD NEW GROUP

                foreach(WebserviceGroupDto group in instance.WebserviceGroups)
                {
                    // As with users, IdWebService is taken from each group DTO.
                    var newWebserviceGroup = new DAL.DtoLibrary.Database.WebServiceGroup()
                    {
                        IdGroup = group.IdGroup,
                        IdWebService = group.IdWebservice

                    };

                    _flowsterContext.WebServiceGroup.Add(newWebserviceGroup);
                    await _flowsterContext.SaveChangesAsync();
                }
                return true;

            } catch(Exception)
            {
                return false;
            }
            
        }

        
    }
}
