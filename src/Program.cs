/*
 * Configures the app and starts it: SQLite through AppDbContext, scoped data services, Identity,
 * session-backed carts and MVC with Courses/Index as the home page, and seeds data before it
 * serves requests.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using webAppCourse.Data;
using webAppCourse.Data.Cart;
using webAppCourse.Data.Services;
using webAppCourse.Models;

namespace webAppCourse
{
    public class Program
    {
        public static async Task Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);

            // The connection string comes from configuration, which the test host overrides to
            // give each run its own file.
            builder.Services.AddDbContext<AppDbContext>(options =>
                options.UseSqlite(builder.Configuration.GetConnectionString("DefaultConnectionString")));

            builder.Services.AddScoped<ICourseService, CoursesService>();
            builder.Services.AddScoped<ICanalsService, CanalsService>();
            builder.Services.AddScoped<ILectorsService, LectorsService>();
            builder.Services.AddScoped<IOrdersService, OrdersService>();

            builder.Services.AddHttpContextAccessor();
            // Built per request from the session, which is why the accessor, the memory cache and
            // the session services are registered too.
            builder.Services.AddScoped(sc => ShoppingCart.GetShoppingCart(sc));

            builder.Services.AddIdentity<ApplicationUser, IdentityRole>().AddEntityFrameworkStores<AppDbContext>();
            builder.Services.AddDistributedMemoryCache();
            builder.Services.AddSession();
            builder.Services.AddControllersWithViews();

            var app = builder.Build();

            app.UseRouting();
            // The session must be available before controllers resolve the cart; authentication
            // must run before authorization so the signed-in user is known.
            app.UseSession();
            app.UseAuthentication();
            app.UseAuthorization();
            app.MapControllerRoute(
                name: "default",
                pattern: "{controller=Courses}/{action=Index}/{id?}");

            // Seeding finishes before RunAsync, so the first request already sees the seeded data.
            AppDbInitializer.Seed(app);
            await AppDbInitializer.SeedUsersAndRolesAsync(app);

            await app.RunAsync();
        }
    }
}
