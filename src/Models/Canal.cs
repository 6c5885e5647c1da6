/*
 * Channel entity listed on the Canals page; courses point to it through ChanelId.
 */
using webAppCourse.Data.Base;

namespace webAppCourse.Models
{
    public class Canal : IEntityBase
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Logo { get; set; }
        public string Description { get; set; }
    }
}
