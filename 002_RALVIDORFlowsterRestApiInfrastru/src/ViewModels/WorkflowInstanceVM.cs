namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    /// <summary>
    /// Virtual members let derived request types override them.
    /// </summary>
    public class WorkflowInstanceVM
    {
        public virtual string WfGuid { get; set; }

        public virtual int WfId { get; set; }

        public virtual int IdGroupChild { get; set; }

        public virtual byte[] ResumeValue { get; set; }
    }
}
