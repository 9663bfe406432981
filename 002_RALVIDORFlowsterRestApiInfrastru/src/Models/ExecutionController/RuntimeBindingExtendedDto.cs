namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController
{
    /// <summary>
    /// An execution agent endpoint as listed with its current status across tenants.
    /// </summary>
    public class RuntimeBindingExtendedDto
    {
        public RuntimeBindingDto RuntimeBindingDto { get; set; }
    }
}
