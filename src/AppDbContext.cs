/*
 * Entity Framework Core context that adds tables for courses, Canal, Lector, orders, order items
 * and cart items to the tables IdentityDbContext already provides for ApplicationUser accounts.
 */
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using webAppCourse.Models;

namespace webAppCourse.Data
{
    public class AppDbContext : IdentityDbContext<ApplicationUser>
    {
        public AppDbContext(DbContextOptions<AppDbContext> options) : base(options)
        {

        }
        public DbSet<Course> Courses { get; set; }
        public DbSet<Canal> Chanels { get; set; }
        public DbSet<Lector> lectors { get; set; }
        public DbSet<Order> Orders { get; set; }
        public DbSet<OrderItem> OrderItems { get; set; }
        public DbSet<ShoppingCartItem> ShoppingCartItems { get; set; }
    }
}
