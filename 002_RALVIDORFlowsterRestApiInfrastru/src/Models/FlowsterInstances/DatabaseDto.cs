namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances
{
    /// <summary>
    /// Where a tenant's database lives (master database Database row, without credentials).
    /// </summary>
    public class DatabaseDto
    {
        public int Id { get; set; }
        public string ServerName { get; set; }
        public string ServerIp { get; set; }
        public string SqlInstance { get; set; }
        public string DbName { get; set; }
    }
}
