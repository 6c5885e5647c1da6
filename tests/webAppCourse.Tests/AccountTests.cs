/*
 * Checks sign-in and registration against the hosted app: a signed-in client reaches the orders
 * page and an anonymous one is sent to the login form, bad input brings the form back with its
 * messages, the admin password can come from configuration, and a registered account can sign in.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Xunit;

namespace webAppCourse.Tests
{
    public class AccountTests
    {
        [Fact]
        public async Task SignInOpensTheOrdersAndBadCredentialsGiveTheFormAgain()
        {
            using var factory = new AppFactory();
            var signedIn = await factory.SignInAsync("test@email.com", "Test@123");
            // The client follows redirects, so the final request path shows where the app sent it.
            Assert.Equal("/Orders", (await signedIn.GetAsync("/Orders")).RequestMessage.RequestUri.AbsolutePath);

            var client = factory.CreateClient();
            var empty = await AppFactory.PostFormAsync(client, "/Account/Login", ("Email", ""), ("Password", "Test@123"));
            Assert.Contains("Email address is required", await empty.Content.ReadAsStringAsync());
            var wrong = await AppFactory.PostFormAsync(client, "/Account/Login", ("Email", "test@email.com"), ("Password", "Wrong@123"));
            Assert.Contains("Wrong credentials", await wrong.Content.ReadAsStringAsync());
            // A client that never signed in ends on the login page instead of the orders.
            Assert.Equal("/Account/Login", (await client.GetAsync("/Orders")).RequestMessage.RequestUri.AbsolutePath);

            using var own = new AppFactory();
            // WithWebHostBuilder keeps this factory's database setup and adds a
            // SeedUsers:AdminPassword value; the seeded admin then signs in with it.
            using var configured = own.WithWebHostBuilder(n => n.UseSetting("SeedUsers:AdminPassword", "Own@4567"));
            var admin = await AppFactory.PostFormAsync(configured.CreateClient(), "/Account/Login", ("Email", "admin.com"), ("Password", "Own@4567"));
            Assert.Equal("/", admin.RequestMessage.RequestUri.AbsolutePath);
        }

        [Fact]
        public async Task RegisteredAccountSignsInAndMismatchedPasswordsAreRefused()
        {
            using var factory = new AppFactory();
            var client = factory.CreateClient();
            var refused = await AppFactory.PostFormAsync(client, "/Account/Register",
                ("FullName", "Jana Nová"), ("EmailAddress", "jana@example.com"), ("Password", "Jana@123"), ("ConfirmPassword", "Jana@124"));
            // The later registration with the same email succeeds, so the refused one created no
            // account.
            Assert.Contains("Passwords do not match", await refused.Content.ReadAsStringAsync());

            var registered = await AppFactory.PostFormAsync(client, "/Account/Register",
                ("FullName", "Jana Nová"), ("EmailAddress", "jana@example.com"), ("Password", "Jana@123"), ("ConfirmPassword", "Jana@123"));
            Assert.Equal("/Account/Login", registered.RequestMessage.RequestUri.AbsolutePath);
            await factory.SignInAsync("jana@example.com", "Jana@123");
        }
    }
}
