/*
 * Generic read contract; T must be a class with a parameterless constructor and an Id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace webAppCourse.Data.Base
{
    public interface IEntityBaseRepository<T> where T : class, IEntityBase, new()
    {
        Task<IEnumerable<T>> GetAllAsync();
    }
}
