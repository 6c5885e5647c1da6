/*
 * One cart row: a course and its count, grouped by ShoppingCartId.
 */
namespace webAppCourse.Models
{
    public class ShoppingCartItem
    {
        public int Id { get; set; }
        public Course Course { get; set; }
        public int Amount { get; set; }
        public string ShoppingCartId { get; set; }
    }
}
