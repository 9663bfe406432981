/*
 * Loads stored variable attributes whose "variable_attribute" key matches one of the given names
 * and returns them as name, attribute and value tuples. Any exception is logged to the platform
 * log and answered with an empty list.
 */
using RALVIDOR.Base;
using RALVIDOR.Exceptions;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.Services
{
    public partial class AgentService : IAgentService
    {
        #region HardCodedGVattributes
        async Task<List<(string GvVariableName, string GvAttributeName, string GvAttributeValue)>> FillAgentAttributesInMemory(params string[] names)
        {
            try
            {
                // Include loads each attribute's variable so its name can be used in the key and
                // the result; "Agent_Timeout" would match variable "Agent" with attribute
                // "Timeout".
                List<GvAttribute> gvAttributes = await _flowsterContext.GvAttribute.Include(x => x.GvVariable)
                .Where(x => names.Contains(string.Format("{0}_{1}", x.GvVariable.Name, x.Name))).ToListAsync();


                return gvAttributes
                .Select(x => (x.GvVariable.Name, x.Name, x.Value)).ToList();
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error,
                Environment.UserName, $"GetGVAttributeValues{ex.Message}", new Exceptions.SerializableException(ex));
                // Callers get an empty list here, the same result as when no names match.
                return new List<(string GvVariableName, string GvAttributeName, string GvAttributeValue)>();
            }
        }
        #endregion HardCodedGVattributes
    }
}
