/*
 * Course entity with a price, a category, a requirement level and links to one channel and one
 * lector.
 */
using System.ComponentModel.DataAnnotations.Schema;
using webAppCourse.Data.Base;

namespace webAppCourse.Models
{
    public class Course : IEntityBase
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string DescriptionDetail { get; set; }
        public double Price { get; set; }
        public string ImageURL { get; set; }
        public CourseCategory MovieCategory { get; set; }
        public CourseRequierment CourseRequierment { get; set; }

        /// <summary>
        /// ChanelId and LectorId are the stored keys; the ForeignKey attributes tie them to the
        /// Canal and lector navigations.
        /// </summary>
        public int ChanelId { get; set; }
        [ForeignKey("ChanelId")]
        public Canal Canal { get; set; }

        public int LectorId { get; set; }
        [ForeignKey("LectorId")]
        public Lector lector { get; set; }
    }
}
