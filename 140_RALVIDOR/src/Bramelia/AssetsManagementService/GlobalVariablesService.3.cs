/*
 * Builds HTML-formatted descriptions of the workflow timestamps that reference a global variable,
 * each paired with the key -1. A positive attributeId returns only the timestamps mapped to that
 * variable and attribute. Otherwise the list holds the directly mapped timestamps followed by
 * every attribute mapping of the variable, each tagged with its attribute name. Any exception is
 * logged and then thrown again.
 */
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.AssetsManagementService
{
    public partial class GlobalVariablesService : IGlobalVariablesService
    {
        public async Task<List<KeyValuePair<int, string>>> HasTimestampAssignedGV(int globalVariableId, int attributeId)
        {
            var rtnList = new List<KeyValuePair<int, string>>();
            try
            {
                // The query stays deferred, so it never runs when the attribute branch below
                // returns early; the Include chain loads category, display name and version so the
                // text can be built from them.
                var gvAssignedList = _flowsterContext.GvTimestampMapping.Include(a => a.WfTimestamp).ThenInclude(b => b.WfVersion).ThenInclude(c => c.WfDisplayName).ThenInclude(d => d.Category).Where(g => g.IdGlobalVariable == globalVariableId);
                // Only a value above zero selects a single attribute; zero or a negative value
                // falls through to the combined listing.
                if (attributeId > 0)
                {
                    foreach (var item in _flowsterContext.GvAttributeTimestampMapping.Include(a => a.Timestamp).ThenInclude(b => b.WfVersion).ThenInclude(c => c.WfDisplayName).ThenInclude(d => d.Category).Where(g => g.VariableId == globalVariableId && g.AttributeId == attributeId))
                    {
                        var category = item?.Timestamp?.WfVersion?.WfDisplayName?.Category?.Name;
                        var filename = item?.Timestamp?.Filename;
                        var timestamp = item?.Timestamp?.Timestamp;
                        var version = item?.Timestamp?.WfVersion?.Name;
                        // A missing link in the navigation chain makes that part null, which
                        // interpolates as empty text instead of failing.
                        var srcInfo = $"<b>Category:<i>{category}</i>, Filename:<i>{filename}</i>, Version:<i>{version}</i> ({timestamp})</b>(Assigned Attribute) - Workflow Source";
                        var srcList = new KeyValuePair<int, string>(-1, srcInfo);
                        rtnList.Add(srcList);
                    }
                    return rtnList;
                }
                // Enumerating here executes the direct-mapping query built above.
                foreach (var item in gvAssignedList)
                {
                    var category = item?.WfTimestamp?.WfVersion?.WfDisplayName?.Category?.Name;
                    var filename = item?.WfTimestamp?.Filename;
                    var timestamp = item?.WfTimestamp?.Timestamp;
                    var version = item?.WfTimestamp?.WfVersion?.Name;
                    var srcInfo = $"<b>Category:<i>{category}</i>, Filename:<i>{filename}</i>, Version:<i>{version}</i> ({timestamp})</b> - Workflow Source";
                    var srcList = new KeyValuePair<int, string>(-1, srcInfo);
                    rtnList.Add(srcList);
                }

                // Attribute is included as well, because its Name goes into each description.
                foreach (var item in _flowsterContext.GvAttributeTimestampMapping.Include(a => a.Timestamp).ThenInclude(b => b.WfVersion).ThenInclude(c => c.WfDisplayName).ThenInclude(d => d.Category).Include(a => a.Attribute).Where(g => g.VariableId == globalVariableId))
                {
                    var category = item?.Timestamp?.WfVersion?.WfDisplayName?.Category?.Name;
                    var filename = item?.Timestamp?.Filename;
                    var timestamp = item?.Timestamp?.Timestamp;
                    var version = item?.Timestamp?.WfVersion?.Name;
                    var srcInfo = $"<b>Category:<i>{category}</i>, Filename:<i>{filename}</i>, Version:<i>{version}</i> ({timestamp})</b>(Attribute:" + item.Attribute.Name + ") - Workflow Source";
                    var srcList = new KeyValuePair<int, string>(-1, srcInfo);
                    rtnList.Add(srcList);
                }
                // Direct mappings come first and attribute mappings after, in the order the
                // database returns them.
                return rtnList;
            }
            catch (Exception ex)
            {
                // The method name is passed so the log entry identifies where the failure arose.
                await _loggingService.LogException("HasTimestampAssignedGV()", ex);
                throw ex;
            }
        }
    }
}
