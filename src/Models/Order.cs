/*
 * A placed order: the buyer's id and email, copied in at checkout, with its items.
 */
using System.Collections.Generic;

namespace webAppCourse.Models
{
    public class Order
    {
        public int Id { get; set; }
        public string Email { get; set; }
        public string UserId { get; set; }
        public ApplicationUser User { get; set; }
        public List<OrderItem> OrderItems { get; set; }
    }
}
