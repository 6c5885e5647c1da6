/*
 * Identity user with a FullName, filled in from the registration form.
 */
using Microsoft.AspNetCore.Identity;

namespace webAppCourse.Models
{
    public class ApplicationUser : IdentityUser
    {
        public string FullName { get; set; }
    }
}
