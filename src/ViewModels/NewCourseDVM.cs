/*
 * Carries the Lector and Canal lists for the course form. The constructor starts both as empty
 * lists, so a new instance has empty lists rather than null ones.
 */
using System.Collections.Generic;
using webAppCourse.Models;

namespace webAppCourse.Data.ViewModels
{
    public class NewCourseDVM
    {
        public NewCourseDVM()
        {
            Lectors = new List<Lector>();
            Chanells = new List<Canal>();
          
        }
        public List<Lector> Lectors { get; set; }
        public List<Canal> Chanells { get; set; }
    }
}
