/*
 * Holds the login form's email and password; both are required, and the password is marked to be
 * rendered as a password field.
 */
using System.ComponentModel.DataAnnotations;

namespace webAppCourse.Data.ViewModels
{
    public class LoginVM
    {
        [Display(Name = "Email address")]
        [Required(ErrorMessage = "Email address is required")]
        public string Email { get; set; }

        [Required]
        [DataType(DataType.Password)]
        public string Password { get; set; }
    }
}
