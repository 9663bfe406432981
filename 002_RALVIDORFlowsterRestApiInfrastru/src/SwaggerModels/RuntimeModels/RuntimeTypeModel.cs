/*
 * Response object derived from RuntimeType, whose mapping constructor copies Id and Name from a
 * RuntimeType entity.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.RuntimeModels
{
    public class RuntimeTypeModel : RuntimeType
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public RuntimeTypeModel() { }

        public RuntimeTypeModel(RuntimeType runtimeType)
        {
            this.Id = runtimeType.Id;
            this.Name = runtimeType.Name;
        }
    }
}
