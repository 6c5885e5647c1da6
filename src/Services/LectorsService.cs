/*
 * Adds no members of its own; Lector data access comes entirely from EntityBaseRepository through
 * ILectorsService.
 */
using webAppCourse.Data.Base;
using webAppCourse.Models;

namespace webAppCourse.Data.Services
{
    public class LectorsService : EntityBaseRepository<Lector>, ILectorsService
    {
        public LectorsService(AppDbContext context) : base(context)
        {
        }
    }
}
