/*
 * Order storage and retrieval: saving a cart's items as one order and listing orders by user and
 * role.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using webAppCourse.Models;

namespace webAppCourse.Data.Services
{
    public interface IOrdersService
    {
        Task StoreOrderAsync(List<ShoppingCartItem> items, string userId, string userEmailAddress);
        Task<List<Order>> GetOrdersByUserIdAndRoleAsync(string userId, string userRole);
    }
}
