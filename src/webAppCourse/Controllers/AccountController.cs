/*
 * Handles sign-in and registration through ASP.NET Core Identity: the GET actions show empty
 * forms, and the POST actions validate, call UserManager or SignInManager, and then either
 * redirect or show the form again with errors.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using webAppCourse.Data.ViewModels;
using webAppCourse.Models;

namespace webAppCourse.Controllers
{
    public class AccountController : Controller
    {
        private readonly UserManager<ApplicationUser> _userManager;
        private readonly SignInManager<ApplicationUser> _signInManager;

        public AccountController(UserManager<ApplicationUser> userManager, SignInManager<ApplicationUser> signInManager)
        {
            _userManager = userManager;
            _signInManager = signInManager;
        }

        public IActionResult Login() => View(new LoginVM());

        [HttpPost]
        public async Task<IActionResult> Login(LoginVM loginVM)
        {
            if (!ModelState.IsValid) return View(loginVM);

            // The user is found by email and then signed in with the password; an unknown email
            // and a wrong password give the same message.
            var user = await _userManager.FindByEmailAsync(loginVM.Email);
            if (user != null)
            {
                // The sign-in cookie ends with the browser session, and failed attempts do not
                // count toward lockout.
                var result = await _signInManager.PasswordSignInAsync(user, loginVM.Password, false, false);
                if (result.Succeeded)
                {
                    return RedirectToAction("Index", "Courses");
                }
            }
            ModelState.AddModelError("", "Wrong credentials. Please, try again!");
            return View(loginVM);
        }

        public IActionResult Register() => View(new RegisterVM());

        [HttpPost]
        public async Task<IActionResult> Register(RegisterVM registerVM)
        {
            if (!ModelState.IsValid) return View(registerVM);

            // The email also serves as the user name, so Identity's unique user names keep one
            // account per email.
            var newUser = new ApplicationUser()
            {
                FullName = registerVM.FullName,
                Email = registerVM.EmailAddress,
                UserName = registerVM.EmailAddress
            };
            var response = await _userManager.CreateAsync(newUser, registerVM.Password);
            if (response.Succeeded)
            {
                // Every new account joins the "User" role, which must already exist; the user then
                // signs in separately.
                await _userManager.AddToRoleAsync(newUser, "User");
                return RedirectToAction(nameof(Login));
            }
            // Identity's errors, such as broken password rules, are shown as form-wide messages.
            foreach (var error in response.Errors)
            {
                ModelState.AddModelError("", error.Description);
            }
            return View(registerVM);
        }
    }
}
