/*
 * Drives the cart and checkout as signed-in clients and reads the total from the cart page,
 * checking the running totals, the stored order and which orders each role can see.
 */
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using webAppCourse.Data;
using Xunit;

namespace webAppCourse.Tests
{
    public class OrdersTests
    {
        private static async Task<string> CartTotalAsync(HttpClient client)
        {
            var page = await client.GetStringAsync("/Orders/ShoppingCart");
            // Takes the text after the opening tag of the span with id total, up to the next
            // closing span tag, so the total is compared exactly as the page shows it.
            var start = page.IndexOf("<span id=\"total\">") + "<span id=\"total\">".Length;
            return page.Substring(start, page.IndexOf("</span>", start) - start);
        }

        [Fact]
        public async Task CartAddsRemovesAndTotalsItsCourses()
        {
            using var factory = new AppFactory();
            var client = await factory.SignInAsync("test@email.com", "Test@123");
            await client.GetAsync("/Orders/AddItem/1");
            await client.GetAsync("/Orders/AddItem/1");
            await client.GetAsync("/Orders/AddItem/2");
            await client.GetAsync("/Orders/RemoveItem/2");
            await client.GetAsync("/Orders/AddItem/3");
            // Two of course 1 plus one of course 3 give 89, course 2 having been added and then
            // removed; removing one course 1 leaves 49, so course 1 costs 40 and course 3 costs 9.
            Assert.Equal("89", await CartTotalAsync(client));

            await client.GetAsync("/Orders/RemoveItem/1");
            Assert.Equal("49", await CartTotalAsync(client));
            // An id with no course changes nothing, whether it is added or removed.
            await client.GetAsync("/Orders/AddItem/999");
            await client.GetAsync("/Orders/RemoveItem/999");
            Assert.Equal("49", await CartTotalAsync(client));
        }

        [Fact]
        public async Task CompleteStoresTheOrderAndEachUserSeesOnlyTheirsButTheAdminAll()
        {
            using var factory = new AppFactory();
            var user = await factory.SignInAsync("test@email.com", "Test@123");
            await user.GetAsync("/Orders/AddItem/2");
            await user.GetAsync("/Orders/AddItem/2");
            // Completing the order empties the cart, so the total afterwards reads 0.
            Assert.Contains("completed", await user.GetStringAsync("/Orders/Complete"));
            Assert.Equal("0", await CartTotalAsync(user));

            var admin = await factory.SignInAsync("admin.com", "Admin@123");
            await admin.GetAsync("/Orders/AddItem/6");
            await admin.GetAsync("/Orders/Complete");

            using (var scope = factory.Services.CreateScope())
            {
                var order = scope.ServiceProvider.GetRequiredService<AppDbContext>().Orders
                    .Include(n => n.OrderItems).Single(n => n.Email == "test@email.com");
                var item = Assert.Single(order.OrderItems);
                // Two adds of course 2 make one order item with Amount 2 and the unit price 30.0,
                // not 60.
                Assert.Equal((2, 2, 30.0), (item.CourseId, item.Amount, item.Price));
            }

            var userOrders = await user.GetStringAsync("/Orders");
            Assert.Contains("Programovanie v Java", userOrders);
            // A user sees only their own order, while the admin also sees the other buyer's order
            // and email.
            Assert.DoesNotContain("Kurz fotografovania", userOrders);
            var adminOrders = await admin.GetStringAsync("/Orders");
            Assert.Contains("test@email.com", adminOrders);
            Assert.Contains("Kurz fotografovania", adminOrders);
        }
    }
}
