/*
 * Lector entity shown on the Lectors page and offered by FullName in the course form.
 */
using webAppCourse.Data.Base;

namespace webAppCourse.Models
{
    public class Lector : IEntityBase
    {
        public int Id { get; set; }
        public string FullName { get; set; }
        public string Bio { get; set; }
        public string ProfilePictureURL { get; set; }
    }
}
