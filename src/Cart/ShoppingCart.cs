/*
 * At most one row per course is kept in a cart, with Amount counting its copies; every add or
 * remove saves at once, and the total is summed in the database. GetShoppingCart has to set
 * ShoppingCartId before any other member runs, because every query filters by it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using webAppCourse.Models;

namespace webAppCourse.Data.Cart
{
    /// <summary>
    /// The cart of one visitor: its items are the rows of AppDbContext.ShoppingCartItems under its
    /// ShoppingCartId, which is kept in the session.
    /// </summary>
    public class ShoppingCart
    {
        private readonly AppDbContext _context;
        public string ShoppingCartId { get; set; }
        public List<ShoppingCartItem> ShoppingCartItems { get; set; }

        public ShoppingCart(AppDbContext context)
        {
            _context = context;
        }

        public static ShoppingCart GetShoppingCart(IServiceProvider services)
        {
            // Needs a live request, because outside one the accessor's HttpContext is null.
            ISession session = services.GetRequiredService<IHttpContextAccessor>().HttpContext.Session;
            // With no CartId yet, a new GUID starts an empty cart; storing it keeps later requests
            // on the same cart.
            string cartId = session.GetString("CartId") ?? Guid.NewGuid().ToString();
            session.SetString("CartId", cartId);

            return new ShoppingCart(services.GetRequiredService<AppDbContext>()) { ShoppingCartId = cartId };
        }

        private IQueryable<ShoppingCartItem> CartItems => _context.ShoppingCartItems.Where(n => n.ShoppingCartId == ShoppingCartId);

        /// <summary>
        /// Null when the course is not in this cart yet.
        /// </summary>
        private ShoppingCartItem FindItem(Course course) => CartItems.FirstOrDefault(n => n.Course.Id == course.Id);

        public void AddItemToCart(Course course)
        {
            var shoppingCartItem = FindItem(course);
            if (shoppingCartItem == null)
            {
                _context.ShoppingCartItems.Add(new ShoppingCartItem()
                {
                    ShoppingCartId = ShoppingCartId,
                    Course = course,
                    Amount = 1
                });
            }
            else
            {
                shoppingCartItem.Amount++;
            }
            _context.SaveChanges();
        }

        public void RemoveItemFromCart(Course course)
        {
            var shoppingCartItem = FindItem(course);
            if (shoppingCartItem != null)
            {
                // Example: two adds leave Amount 2, one removal drops it to 1, and the next
                // deletes the row; a course not in the cart changes nothing.
                if (shoppingCartItem.Amount > 1)
                {
                    shoppingCartItem.Amount--;
                }
                else
                {
                    _context.ShoppingCartItems.Remove(shoppingCartItem);
                }
            }
            _context.SaveChanges();
        }

        /// <summary>
        /// Loads each row's Course, which OrdersService.StoreOrderAsync reads for its id and price.
        /// </summary>
        public List<ShoppingCartItem> GetShoppingCartItems() => CartItems.Include(n => n.Course).ToList();

        /// <summary>
        /// Two copies of a course priced 40 and one priced 9 sum to 89.
        /// </summary>
        public double GetShoppingCartTotal() => CartItems.Select(n => n.Course.Price * n.Amount).Sum();

        public async Task ClearShoppingCartAsync()
        {
            // RemoveRange takes entities, so the rows are loaded first and one save deletes them
            // all.
            _context.ShoppingCartItems.RemoveRange(await CartItems.ToListAsync());
            await _context.SaveChangesAsync();
        }
    }
}
