/*
 * Entity holding one setting as a string name and value, keyed by Id.
 */
#nullable disable

namespace RALVIDOR.Flowster.DAL.TenantLibrary.Database
{
    public class AppSetting
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
