/*
 * Reads global variables and their named attributes through the database context, matching an
 * attribute by the composite key of variable name, underscore, attribute name. Each method logs
 * any exception through the logging service under its own method name and rethrows it. A null
 * input list yields null rather than an empty list.
 */
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace RALVIDOR.Flowster.AssetsManagementService
{
    public partial class GlobalVariablesService : IGlobalVariablesService
    {
        public async Task<(string GVName, string Name, int Id)> GetGVAttribute(string name)
        {
            try
            {
                // A blank name and a name with no match both return the sentinel ("", "", -1).
                if (string.IsNullOrWhiteSpace(name))
                    return ("", "", -1);

                // The key is built per row, so variable "Mail" with attribute "Host" matches
                // "Mail_Host"; only the first match is taken, and the Include loads the variable
                // so its name can be returned.
                var attrib = await _flowsterContext.GvAttribute.Include(x => x.GvVariable).FirstOrDefaultAsync(x => name == string.Format("{0}_{1}", x.GvVariable.Name, x.Name));

                if (attrib != null)
                    return (attrib.GvVariable.Name, attrib.Name, attrib.IdGvVariable);

            }
            catch (System.Exception ex)
            {
                await _loggingService.LogException("GetGVAttribute()", ex);
                throw ex;
            }

            return ("", "", -1);
        }


        public async Task<List<(string GVName, string Name, string Value)>> GetGVAttributeValues(List<string> names)
        {
            try
            {
                if (names == null)
                    return null;

                // Each attribute whose composite key is in the list yields one tuple; names that
                // match nothing are simply absent from the result.
                var query = _flowsterContext.GvAttribute
                                            .Include(x => x.GvVariable)
                                            .Where(x => names.Contains(string.Format("{0}_{1}", x.GvVariable.Name, x.Name)));

                var result = await query.ToListAsync();

                return result.Select(x => (x.GvVariable.Name, x.Name, x.Value))
                             .ToList();

            }
            catch (System.Exception ex)
            {
                await _loggingService.LogException("GetGVAttributeValues()", ex);
                throw ex;
            }
        }


        public async Task<List<CVariableDto>> GetAllVariables(List<string> gvNames)
        {
            try
            {
                if (gvNames == null)
                    return null;

                var names = gvNames.ToArray();

                // With exactly one name, at most one variable is returned; zero or several names
                // fall through to the general query, and an empty list gives an empty result.
                if (names.Length == 1)
                {
                    // The mappings and attributes are included so the DTO constructor can read
                    // them.
                    var qq = _flowsterContext.GvVariable
                                            .Include(g => g.GvGroupMapping)
                                            .Include(g => g.GvAttribute);


                    // The filter runs on the DTO's Name after projection.
                    var q = await qq.Select(p => new CVariableDto(p))
                                    .FirstOrDefaultAsync(p => names.Contains(p.Name));

                    return q == null
                            ? new List<CVariableDto>()
                            : new List<CVariableDto>
                            {
                                q
                            };
                }


                var query = _flowsterContext.GvVariable
                                            .Include(g => g.GvGroupMapping)
                                            .Include(g => g.GvAttribute)
                                            .Where(p => names.Contains(p.Name));


                var result = await query.Select(p => new CVariableDto(p))
                                        .ToListAsync();

                return result;

            }
            catch (System.Exception ex)
            {
                await _loggingService.LogException("GetAllVariables()", ex);
                throw ex;
            }
        }

    }
}
