/*
 * Two theme kinds with implicit values: Administrator is 0 and Portal is 1.
 */
namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums
{
    public enum CustomThemeType
    {
        Administrator,
        Portal
    }
}
