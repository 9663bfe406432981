using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class SystemRunnableInstancesTable
    {
        public long SurrogateInstanceId { get; set; }
        public DateTime RunnableTime { get; set; }
        public long? ServiceDeploymentId { get; set; }
        public long SurrogateIdentityId { get; set; }
        public Guid? WorkflowHostType { get; set; }
    }
}
