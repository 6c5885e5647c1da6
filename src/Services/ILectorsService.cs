/*
 * Lector service with only the inherited list-all read.
 */
using webAppCourse.Data.Base;
using webAppCourse.Models;

namespace webAppCourse.Data.Services
{
    public interface ILectorsService : IEntityBaseRepository<Lector>
    {
    }
}
