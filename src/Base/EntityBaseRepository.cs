/*
 * Reads whole entity tables through AppDbContext.Set<T>(), the shared list-all behaviour behind
 * every IEntityBaseRepository service.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace webAppCourse.Data.Base
{
    /// <summary>
    /// The generic data access that the services inherit.
    /// </summary>
    public class EntityBaseRepository<T> : IEntityBaseRepository<T> where T : class, IEntityBase, new()
    {
        private readonly AppDbContext _context;
        public EntityBaseRepository(AppDbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Loads every row with no Include, so navigation properties stay unloaded; an empty table
        /// gives an empty list.
        /// </summary>
        public async Task<IEnumerable<T>> GetAllAsync() => await _context.Set<T>().ToListAsync();
    }
}
