/*
 * Recursively fills each given folder with its child folders and its variables from the database,
 * emptying the values of binary variables and binary attributes before attaching them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using Microsoft.EntityFrameworkCore;

namespace RALVIDOR.Flowster.AssetsManagementService
{
    public partial class GlobalVariablesService : IGlobalVariablesService
    {
        /// <summary>
        /// Mutates the passed folders in place and returns the same list; recursion stops at
        /// folders with no children.
        /// </summary>
        private async Task<List<CFolderDto>> ProcessFolder(List<CFolderDto> folders)
        {
            foreach (var folder in folders)
            {
                // Children are matched by parent name, and each child's whole subtree is built
                // before this folder's variables load.
                var dbFolder = await _flowsterContext.GvFolder.AsNoTracking().Where(g => g.ParentName == folder.Name)
                    .Select(g => new CFolderDto(g)).ToListAsync();

                var subfolders = await ProcessFolder(dbFolder);

                var variables = await _flowsterContext.GvVariable.Include(a => a.GvAttribute).AsNoTracking()
                    .Where(g => g.FolderName == folder.Name)
                    .Select(g => new CVariableDto(g)).ToListAsync();

                // Only the projected DTOs are cleared, so stored rows keep their values.
                variables.Where(g => g.Type == GlobalVariableType.Binary).ToList()
                    .ForEach(x => x.Value = "");

                // Attributes of every variable, whatever its own type, are checked.
                variables.SelectMany(at => at.Attributes)
                    .Where(t => t.Type == GlobalVariableType.Binary).ToList()
                    .ForEach(s => s.Value = "");

                // Appends rather than replaces, so entries already in these lists remain.
                folder.SubFolders.AddRange(subfolders);

                folder.Variables.AddRange(variables);
            }

            return folders;
        }

    }
}
