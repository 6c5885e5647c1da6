/*
 * Holds the registration form fields with validation attributes. Every field is required, and
 * model validation fails with the given message when ConfirmPassword differs from Password.
 */
using System.ComponentModel.DataAnnotations;

namespace webAppCourse.Data.ViewModels
{
    public class RegisterVM
    {
        [Display(Name = "Full name")]
        [Required(ErrorMessage = "Full name is required")]
        public string FullName { get; set; }

        [Display(Name = "Email address")]
        [Required(ErrorMessage = "Email address is required")]
        public string EmailAddress { get; set; }

        [Required]
        [DataType(DataType.Password)]
        public string Password { get; set; }

        /// <summary>
        /// Compare checks against the property named Password on this same model, so renaming that
        /// property also means changing this string.
        /// </summary>
        [Display(Name = "Confirm password")]
        [Required(ErrorMessage = "Confirm password is required")]
        [DataType(DataType.Password)]
        [Compare("Password", ErrorMessage = "Passwords do not match")]
        public string ConfirmPassword { get; set; }
    }
}
