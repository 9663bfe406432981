using System;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.RuntimeModels;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController
{
    /// <summary>
    /// An execution agent endpoint in an execution group (RuntimeBinding row). LastScore ranks the
    /// agents of a group when one is picked to run a workflow.
    /// </summary>
    public class RuntimeBindingDto
    {
        public int Id { get; set; }
        public string Endpoint { get; set; }
        public string Domain { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int IdRuntimeGroup { get; set; }
        public int IdRuntimeType { get; set; }
        public DateTime? LastCheck { get; set; }
        public double? LastScore { get; set; }
        public bool? UseStaticConnection { get; set; }
        public bool Maintenance { get; set; }
        public RuntimeGroupModel RuntimeGroup { get; set; }

        public RuntimeBindingDto()
        {
        }

        /// <summary>
        /// RuntimeGroup stays null when the binding's group is not loaded.
        /// </summary>
        public RuntimeBindingDto(RuntimeBinding runtimeBinding)
        {
            Id = runtimeBinding.Id;
            Endpoint = runtimeBinding.Endpoint;
            Domain = runtimeBinding.Domain;
            UserName = runtimeBinding.UserName;
            Password = runtimeBinding.Password;
            IdRuntimeGroup = runtimeBinding.IdRuntimeGroup;
            IdRuntimeType = runtimeBinding.IdRuntimeType;
            LastCheck = runtimeBinding.LastCheck;
            LastScore = runtimeBinding.LastScore;
            UseStaticConnection = runtimeBinding.UseStaticConnection;
            Maintenance = runtimeBinding.Maintenance;
            if (runtimeBinding.RuntimeGroup != null)
            {
                RuntimeGroup = new RuntimeGroupModel(runtimeBinding.RuntimeGroup);
            }
        }
    }
}
