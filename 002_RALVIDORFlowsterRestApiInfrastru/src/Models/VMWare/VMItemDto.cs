/*
 * Holds an id and name pair; the two-argument constructor sets both, and the empty one leaves them
 * null.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare
{
    public class VMItemDto
    {
        public string Id { get; set; }
        public string Name { get; set; }

        public VMItemDto()
        { }

        public VMItemDto(string id, string name)
        {
            Id = id;
            Name = name;
        }
    }
}
