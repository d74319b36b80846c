/*
 * Entity class for one stored email address, held in Email1.
 */
namespace WelvoVik.Models
{
    public partial class Email
    {
        public int Id { get; set; }

        public string Email1 { get; set; }
    }
}
