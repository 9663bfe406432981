/*
 * Asks to move a category up or down in order; ParentId is -1 unless it is set.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class CategoryUpDownVM
    {
        public int ParentId { get; set; } = -1;
        public int OrderIndex { get; set; }
        public int CategoryId { get; set; }
        public bool MoveUp { get; set; }
    }
}
