using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System.Threading.Tasks;


using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.TenantLibrary;

using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using Microsoft.AspNetCore.Http;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System.Xml.Linq;



using Newtonsoft.Json;

namespace RALVIDOR.Flowster.WFManagementService
{
    /// <summary>
    /// Workflow Management Service
    /// </summary>
    public partial class WFManagementService : IWFManagementService
    {
        private async Task<XElement> GetSourceTestMode(int timestampID)
        {
            try
            {
                // Only the id and Source columns are read, and without tracking, since the row is
                // never modified here.
                var returnVal = await _flowsterContext.WfTestMode.AsNoTracking().Select(a => new { a.IdWfTimestamp, a.Source }).FirstOrDefaultAsync(x => x.IdWfTimestamp == timestampID);
                if (returnVal != null && !String.IsNullOrWhiteSpace(returnVal.Source))
               return XElement.Parse(returnVal.Source);
            // EmptySequence has no elements, so this returns null; callers get null both when no
            // row exists for the timestamp and when its Source is blank.
            return XElement.EmptySequence.FirstOrDefault();
         }
         catch (Exception ex)
            {
                // A malformed Source makes XElement.Parse throw; the exception is logged and then
                // rethrown with its original stack trace.
                await _loggingService.LogException("GetSourceTestMode()", ex);
                throw;
            }
        }

        /// <summary>
        /// Function for getting all the child workflow categories
        /// </summary>
        /// <param name="catID"></param>
        /// <returns></returns>
        private async Task<List<WorkflowCategoryDto>> GetCategories(int catID)
        {
            var cat = new List<WorkflowCategoryDto>();

            // Only direct children of catID are returned, sorted by OrderIndex; rows whose
            // IsDeleted is anything other than true are kept. A parent with no children gives an
            // empty list.
            var result = await _flowsterContext.Category.Include(o => o.CategoryTranslations).Where(c => c.IsDeleted != true).OrderBy(c => c.OrderIndex).Where(a => a.ParentId == catID).Select(a =>
                    new WorkflowCategoryDto(a)
                ).ToListAsync();


            cat.AddRange(result);

            return cat;
        }

#if LEFT_OUT // called nowhere; the three-argument NewTaskOnApproval it calls exists nowhere
        /// <summary>
        /// New tasks on approval
        /// </summary>
        /// <param name="wfGuid"></param>
        /// <param name="idGroupChild"></param>
        /// <returns></returns>
        public async Task<Dictionary<bool, List<Tuple<ActivityApprovalDetailDto, Workflow>>>> NewTaskOnApproval(string wfGuid, int idGroupChild)
        {
            // This overload starts the lookup with an empty workflow list.
            return await NewTaskOnApproval(wfGuid, idGroupChild, new List<Workflow>());
        }
#endif
    }
}
