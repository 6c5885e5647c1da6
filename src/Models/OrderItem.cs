/*
 * One line of an order; Price is the course's unit price when it was ordered, not the line total.
 */
namespace webAppCourse.Models
{
    public class OrderItem
    {
        public int Id { get; set; }
        public int Amount { get; set; }
        public double Price { get; set; }
        public int CourseId { get; set; }
        public Course Course { get; set; }
        public int OrderId { get; set; }
        public Order Order { get; set; }
    }
}
