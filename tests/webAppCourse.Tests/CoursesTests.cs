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
            Assert.Equal(3, context.Chanels.Count());
            Assert.Equal(5, context.lectors.Count());
            Assert.Equal(6, context.Courses.Count());
            Assert.Equal(new[] { "Admin", "User" }, context.Roles.Select(n => n.Name).OrderBy(n => n).ToArray());

            var userManager = scope.ServiceProvider.GetRequiredService<UserManager<ApplicationUser>>();
            Assert.True(await userManager.IsInRoleAsync(await userManager.FindByEmailAsync("admin.com"), "Admin"));
            Assert.True(await userManager.IsInRoleAsync(await userManager.FindByEmailAsync("test@email.com"), "User"));

            foreach (var course in context.Courses)
            {
                Assert.Contains($"/Orders/AddItem/{course.Id}", page);
            }
            Assert.Contains("Programovanie v Java", page);
        }
    }
}
