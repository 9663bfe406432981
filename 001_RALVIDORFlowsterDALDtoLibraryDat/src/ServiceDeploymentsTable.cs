using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ServiceDeploymentsTable
    {
        public long Id { get; set; }
        public string RelativeApplicationPath { get; set; }
        public string RelativeServicePath { get; set; }
        public Guid ServiceDeploymentHash { get; set; }
        public string ServiceName { get; set; }
        public string ServiceNamespace { get; set; }
        public string SiteName { get; set; }
    }
}
