/*
 * Course data access. On top of the inherited repository, it maps the new-course form model onto
 * Course entities for inserts and updates. It loads one course together with its Canal and lector.
 * It also collects sorted Canal and Lector lists to fill the form's choices. The AppDbContext is
 * passed to the base class and also kept in _context for the queries written here.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;
using webAppCourse.Data.Base;
using webAppCourse.Data.ViewModels;
using webAppCourse.Models;

namespace webAppCourse.Data.Services
{
    public class CoursesService : EntityBaseRepository<Course>, ICourseService
    {
        /// <summary>
        /// Kept separately from the base class so the methods here can query the Courses, Chanels
        /// and lectors sets directly.
        /// </summary>
        private readonly AppDbContext _context;
        public CoursesService(AppDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// Copies each form field onto a new Course, sending CourseCategory to MovieCategory and
        /// CourseRequirement to CourseRequierment, then inserts it. The database generates the key,
        /// so data.Id is not used here.
        /// </summary>
        public async Task AddNewCourse(NewCourseVM data)
        {
            var newCourse = new Course()
            {
                Name = data.Name,
                Description = data.Description,
                Price = data.Price,
                ImageURL = data.ImageURL,
                ChanelId = data.ChanelId,
                MovieCategory = data.CourseCategory,
                LectorId = data.LectorId,
                CourseRequierment = data.CourseRequirement,
                DescriptionDetail = data.DescriptionDetail
               

            };
            await _context.Courses.AddAsync(newCourse);
            await _context.SaveChangesAsync();
        }

        /// <summary>
        /// Returns null when no course has this id. Include loads the related Canal and lector in
        /// the same query, so callers can read them without further loading.
        /// </summary>
        public async Task<Course> GetCoursID(int id)
        {
            return await _context.Courses
                .Include(c => c.Canal)
                .Include(p => p.lector)
            .FirstOrDefaultAsync(n => n.Id == id);
        }


        /// <summary>
        /// Canal rows come back sorted by Name and Lector rows by FullName. The two queries are
        /// awaited one after the other because one context instance does not allow parallel
        /// operations.
        /// </summary>
        public async Task<NewCourseDVM> GetCourseDrop()
        {
            var response = new NewCourseDVM();
            response.Chanells = await _context.Chanels.OrderBy(n => n.Name).ToListAsync();
            response.Lectors = await _context.lectors.OrderBy(n => n.FullName).ToListAsync();
            return response;

        }

        /// <summary>
        /// Loads the tracked course with data.Id and overwrites its fields, so SaveChangesAsync
        /// writes only the properties whose values changed. When no course has that id, nothing is
        /// changed and the method still returns normally.
        /// </summary>
        public async Task UpdateCourse(NewCourseVM data)
        {
            var dbCourse = await _context.Courses.FirstOrDefaultAsync(n => n.Id == data.Id);

            if (dbCourse != null)
            {
                // Every field of the form is copied onto the stored course.
                dbCourse.Name = data.Name;
                dbCourse.Description = data.Description;
                dbCourse.Price = data.Price;
                dbCourse.ImageURL = data.ImageURL;
                dbCourse.ChanelId = data.ChanelId;
                dbCourse.MovieCategory = data.CourseCategory;
                dbCourse.LectorId = data.LectorId;
                dbCourse.CourseRequierment = data.CourseRequirement;
                dbCourse.DescriptionDetail = data.DescriptionDetail;
               
                await _context.SaveChangesAsync();
            }

            await _context.SaveChangesAsync();
        }

        
    }
}
