/*
 * Builds a response object derived from RuntimeGroup out of a RuntimeGroup entity. It copies Id,
 * GroupName and Type, and converts each security-group mapping into a
 * RuntimeGroupSecurityGroupMappingDto. A null GroupName becomes an empty string and a missing
 * mapping collection becomes an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.RuntimeModels
{
    public class RuntimeGroupModel : RuntimeGroup
    {
        public int Id { get; set; }
        public string GroupName { get; set; }
        public bool? Type { get; set; }
        public List<RuntimeGroupSecurityGroupMappingDto> RuntimeGroupSecurityGroupMapping { get; set; }

        public RuntimeGroupModel() { }

        public RuntimeGroupModel(RuntimeGroup runtimeGroup)
        {
            // Any exception is swallowed, keeping whatever was assigned before it. A null
            // runtimeGroup fails at the first assignment, so every property keeps its default.
            try
            {
                this.Id = runtimeGroup.Id;
                this.GroupName = runtimeGroup.GroupName;
                // A missing Type becomes its default value, false.
                this.Type = runtimeGroup.Type.GetValueOrDefault();
                // The ?. chain yields null when the mapping collection is null. The check below
                // then substitutes an empty list, so a successful construction never leaves this
                // property null.
                this.RuntimeGroupSecurityGroupMapping = runtimeGroup?.RuntimeGroupSecurityGroupMapping?.Select(x => new RuntimeGroupSecurityGroupMappingDto(x)).ToList();
                if (this.RuntimeGroupSecurityGroupMapping == null)
                {
                    this.RuntimeGroupSecurityGroupMapping = new List<RuntimeGroupSecurityGroupMappingDto>();
                }
                if (this.GroupName == null)
                {
                    this.GroupName = "";
                }

                if (!this.Type.HasValue)
                {
                    this.Type = false;
                }
            }
            catch { }
        }
    }
}
