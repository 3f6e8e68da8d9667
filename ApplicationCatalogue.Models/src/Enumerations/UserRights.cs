/*
 * Access levels 1, 2 and 4, each a distinct bit.
 */
namespace ApplicationCatalogue.Models.Enumerations
{
    public enum UserRights
    {
        ReadOnly = 1,
        EditOnly = 2,
        Administrator = 4
    }
}
