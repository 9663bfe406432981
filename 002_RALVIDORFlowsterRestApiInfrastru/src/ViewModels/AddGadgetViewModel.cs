/*
 * Describes a gadget to add: its id and type, its grid row and column, its size, and a widget id.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
  public class AddGadgetViewModel
  {
    public int Id { get; set; }
    public int Type { get; set; }
    public int Row { get; set; }
    public int Col { get; set; }
    public int SizeX { get; set; }
    public int SizeY { get; set; }
    public string WidgetId { get; set; }
  }
}
