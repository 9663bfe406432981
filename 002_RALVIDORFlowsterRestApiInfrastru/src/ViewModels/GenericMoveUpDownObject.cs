/*
 * Request to move an object up or down, given by id, type and order index.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class GenericMoveUpDownObject
    {
        public int ObjectId { get; set; }
        public int OrderIndex { get; set; }
        public bool MoveUp { get; set; }
        /// <summary>
        /// Defaults to -1 when the request sets no parent.
        /// </summary>
        public int ParentId { get; set; } = -1;
        public GenericMoveType ObjectType { get; set; }
    }
}
