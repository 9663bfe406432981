namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Event
{
    /// <summary>
    /// A webhook event that starts a workflow (Events row) with the names of its listener type,
    /// workflow and category. TypeConfig holds the event's configuration, encrypted.
    /// </summary>
    public class EventingDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int IdWF { get; set; }
        public string TypeName { get; set; }
        public int IdType { get; set; }
        public string WFDisplayName { get; set; }
        public string WFCategory { get; set; }
        public int IdAuthentication { get; set; }
        public bool Status { get; set; }
        public string TypeConfig { get; set; }
        public string guid { get; set; }

        public EventingDto()
        {
        }

        public EventingDto(int id, string name, int idWF, string typeName, int idType, string wfDisplayName,
            string wfCategory, int idAuthentication, bool status, string typeConfig, string guid)
        {
            Id = id;
            Name = name;
            IdWF = idWF;
            TypeName = typeName;
            IdType = idType;
            WFDisplayName = wfDisplayName;
            WFCategory = wfCategory;
            IdAuthentication = idAuthentication;
            Status = status;
            TypeConfig = typeConfig;
            this.guid = guid;
        }
    }
}
