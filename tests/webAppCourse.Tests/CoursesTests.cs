/*
 * Checks the course pages on a freshly seeded host: the seeded counts, roles and users, the list
 * page, creating a course, editing every field, and the details, channel and lector pages.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.DependencyInjection;
using webAppCourse.Data;
using webAppCourse.Models;
using Xunit;

namespace webAppCourse.Tests
{
    public class CoursesTests
    {
        [Fact]
        public async Task FreshStartSeedsTheShopAndListsTheCourses()
        {
            using var factory = new AppFactory();
            var page = await factory.CreateClient().GetStringAsync("/");

            using var scope = factory.Services.CreateScope();
            var context = scope.ServiceProvider.GetRequiredService<AppDbContext>();
            // Seeding gives three channels, five lectors, six courses and the Admin and User
            // roles.
            Assert.Equal(3, context.Chanels.Count());
            Assert.Equal(5, context.lectors.Count());
            Assert.Equal(6, context.Courses.Count());
            // Roles are compared sorted, so the order they are stored in does not matter.
            Assert.Equal(new[] { "Admin", "User" }, context.Roles.Select(n => n.Name).OrderBy(n => n).ToArray());

            var userManager = scope.ServiceProvider.GetRequiredService<UserManager<ApplicationUser>>();
            // Each seeded account is checked to hold its own role.
            Assert.True(await userManager.IsInRoleAsync(await userManager.FindByEmailAsync("admin.com"), "Admin"));
            Assert.True(await userManager.IsInRoleAsync(await userManager.FindByEmailAsync("test@email.com"), "User"));

            // The home page is the course list, and every course carries an add-to-cart link with
            // its id.
            foreach (var course in context.Courses)
            {
                Assert.Contains($"/Orders/AddItem/{course.Id}", page);
            }
            Assert.Contains("Programovanie v Java", page);
        }

        /// <summary>
        /// A valid course form posted as text; ChanelId 1 and LectorId 5 refer to seeded rows.
        /// </summary>
        private static readonly (string, string)[] CourseForm =
        {
            ("Name", "Kurz Pythonu"), ("Description", "Základy"), ("DescriptionDetail", "Podrobne o Pythone"), ("Price", "25.5"),
            ("ImageURL", "http://localhost/python.png"), ("CourseCategory", "2"), ("CourseRequirement", "1"), ("ChanelId", "1"), ("LectorId", "5")
        };

        [Fact]
        public async Task CreateAddsACourseAndRefusesAnEmptyName()
        {
            using var factory = new AppFactory();
            var client = factory.CreateClient();
            // The same form with Name blanked: validation shows its message and nothing is saved.
            var refused = await AppFactory.PostFormAsync(client, "/Courses/Create", CourseForm.Select(n => n.Item1 == "Name" ? (n.Item1, "") : n).ToArray());
            Assert.Contains("Name is required", await refused.Content.ReadAsStringAsync());
            Assert.DoesNotContain("Kurz Pythonu", await client.GetStringAsync("/"));

            // The full form saves the course, which then appears on the list page.
            await AppFactory.PostFormAsync(client, "/Courses/Create", CourseForm);
            Assert.Contains("Kurz Pythonu", await client.GetStringAsync("/"));
        }

        [Fact]
        public async Task EditSavesEveryField()
        {
            using var factory = new AppFactory();
            // Posting to Edit/1 without an Id field updates course 1, so the id binds from the
            // route.
            await AppFactory.PostFormAsync(factory.CreateClient(), "/Courses/Edit/1", CourseForm);

            using var scope = factory.Services.CreateScope();
            var course = scope.ServiceProvider.GetRequiredService<AppDbContext>().Courses.Single(n => n.Id == 1);
            Assert.Equal(("Kurz Pythonu", "Základy", "Podrobne o Pythone", 25.5, "http://localhost/python.png"),
                (course.Name, course.Description, course.DescriptionDetail, course.Price, course.ImageURL));
            // The form's 2 and 1 come back as Marketing and Pokrocilý, the members at those
            // positions.
            Assert.Equal((CourseCategory.Marketing, CourseRequierment.Pokrocilý, 1, 5),
                (course.MovieCategory, course.CourseRequierment, course.ChanelId, course.LectorId));
        }

        [Fact]
        public async Task DetailsAndTheChannelAndLectorPagesShowTheSeededNames()
        {
            using var factory = new AppFactory();
            var client = factory.CreateClient();
            // Course 3's details page shows its channel and lector names, so those relations must
            // be loaded.
            var details = await client.GetStringAsync("/Courses/Details/3");
            Assert.Contains("Channel: Kurzy pre teba", details);
            Assert.Contains("Lector: Pavol Dub", details);
            // The channel and lector list pages show seeded names.
            Assert.Contains("Online Kurzy", await client.GetStringAsync("/Canals"));
            Assert.Contains("Rastislav Brezina", await client.GetStringAsync("/Lectors"));
        }
    }
}
