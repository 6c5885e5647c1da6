/*
 * Turns cart items into stored orders and reads orders back with their items, courses and users
 * loaded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using webAppCourse.Models;

namespace webAppCourse.Data.Services
{
    public class OrdersService : IOrdersService
    {
        private readonly AppDbContext _context;
        public OrdersService(AppDbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The admin sees every order, anyone else only their own.
        /// </summary>
        public async Task<List<Order>> GetOrdersByUserIdAndRoleAsync(string userId, string userRole)
        {
            var orders = _context.Orders.Include(n => n.OrderItems).ThenInclude(n => n.Course).Include(n => n.User).AsQueryable();
            // Only the exact string "Admin" sees all orders; any other role, including null, is
            // filtered to the given user id.
            if (userRole != "Admin")
            {
                orders = orders.Where(n => n.UserId == userId);
            }
            return await orders.ToListAsync();
        }

        public async Task StoreOrderAsync(List<ShoppingCartItem> items, string userId, string userEmailAddress)
        {
            // Each item's Course must be loaded, because its id and current price are read; an
            // empty list still saves an order with no items.
            var order = new Order()
            {
                UserId = userId,
                Email = userEmailAddress,
                OrderItems = items.Select(item => new OrderItem()
                {
                    Amount = item.Amount,
                    CourseId = item.Course.Id,
                    Price = item.Course.Price
                }).ToList()
            };
            // Adding the order also adds its items, and one save writes them together with their
            // OrderId set.
            await _context.Orders.AddAsync(order);
            await _context.SaveChangesAsync();
        }
    }
}
