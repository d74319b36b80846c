/*
 * Declares an admin repository interface with no members.
 */
namespace WelvoVik.Models
{
    public interface IAdminRepository
    {
    }
}
