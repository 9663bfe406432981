using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances
{
    /// <summary>
    /// Another Flowster installation this one can reach (FlowsterInstance row). The view models
    /// AddCInstance, EditCInstance and DeleteCInstance override the members to hide some of them.
    /// </summary>
    public class CInstance
    {
        public CInstance()
        {
        }

        public CInstance(FlowsterInstance instance)
        {
            ID = instance.Id;
            Name = instance.Name;
            Description = instance.Description;
            URL = instance.Url;
            APIUser = instance.Apiuser;
            Password = instance.Password;
            GUID = instance.Guid;
        }

        public virtual int ID { get; set; }
        public virtual string Name { get; set; }
        public virtual string Description { get; set; }
        public virtual string URL { get; set; }
        public virtual string APIUser { get; set; }
        public virtual string Password { get; set; }
        public virtual string GUID { get; set; }

        /// <summary>
        /// A new row: the id is left to the database.
        /// </summary>
        public FlowsterInstance ToDatabase()
        {
            return new FlowsterInstance
            {
                Name = Name,
                Description = Description,
                Url = URL,
                Apiuser = APIUser,
                Password = Password,
                Guid = GUID
            };
        }
    }
}
