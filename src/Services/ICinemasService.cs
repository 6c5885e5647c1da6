using webAppCourse.Data.Base;
using webAppCourse.Models;

namespace webAppCourse.Data.Services
{
    public interface ICinemasService : IEntityBaseRepository<Canal>
    {
    }
}
