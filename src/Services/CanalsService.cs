/*
 * Adds no members of its own; Canal data access comes entirely from EntityBaseRepository, exposed
 * through ICanalsService.
 */
using webAppCourse.Data.Base;
using webAppCourse.Models;

namespace webAppCourse.Data.Services
{
    public class CanalsService : EntityBaseRepository<Canal>, ICanalsService
    {
        public CanalsService(AppDbContext context) : base(context)
        {
        }
    }
}
