/*
 * Key-value configuration entry with an optional image, with explicit casts to and from the
 * DashboardGadgetConfiguration entity.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
  public class DashboardGadgetConfigurationVM
  {
    /// <summary>
    /// image defaults to null, so a text-only entry needs only an id, key and value.
    /// </summary>
    public DashboardGadgetConfigurationVM(int id, string key, string value, byte[] image = null)
    {
      Id = id;
      Key = key;
      Value = value;
      Image = image;
    }

    public DashboardGadgetConfigurationVM()
    {
    }

    public int Id { get; set; }
    public string Key { get; set; }
    public string Value { get; set; }
    public byte[] Image { get; set; }

    /// <summary>
    /// Copies all four members; a null config throws NullReferenceException when its members are
    /// read.
    /// </summary>
    public static explicit operator DashboardGadgetConfigurationVM(DashboardGadgetConfiguration config)
    {
      return new DashboardGadgetConfigurationVM()
      {
        Id = config.Id,
        Key = config.Key,
        Value = config.Value,
        Image = config.Image
      };
    }

    /// <summary>
    /// Id is not copied, so the new entity keeps its default Id; the Image byte array is shared by
    /// reference, not cloned.
    /// </summary>
    public static explicit operator DashboardGadgetConfiguration(DashboardGadgetConfigurationVM config)
    {
      return new DashboardGadgetConfiguration()
      {
        Key = config.Key,
        Value = config.Value,
        Image = config.Image
      };
    }
  }
}
