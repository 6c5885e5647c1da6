using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using webAppCourse.Data.Base;
using webAppCourse.Data.ViewModels;
using webAppCourse.Models;

namespace webAppCourse.Data.Services
{
    /// <summary>
    /// Keeps its own context reference for queries that need Include and ordering beyond the base
    /// repository.
    /// </summary>
    public class CoursesService : EntityBaseRepository<Course>, ICourseService
    {
        private readonly AppDbContext _context;
        public CoursesService(AppDbContext context) : base(context)
        {
            _context = context;
        }

        public async Task AddNewCourse(NewCourseVM data)
        {
            var newMovie = new Course()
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
            await _context.Courses.AddAsync(newMovie);
            await _context.SaveChangesAsync();
        }

        /// <summary>
        /// Loads the channel and lector together with the course so the pages can show them without
        /// further queries. An unknown id gives null.
        /// </summary>
        public async Task<Course> GetCoursID(int id)
        {
            var movieDetails = await _context.Courses
                .Include(c => c.Canal)
                .Include(p => p.lector)
            .FirstOrDefaultAsync(n => n.Id == id);

            return movieDetails;
        }


        public async Task<NewCourseDVM> GetCourseDrop()
        {
            var response = new NewCourseDVM();
            // Both lists are sorted by name so the drop-downs come out in alphabetical order.
            response.Chanells = await _context.Chanels.OrderBy(n => n.Name).ToListAsync();
            response.Lectors = await _context.lectors.OrderBy(n => n.FullName).ToListAsync();
            return response;

        }

        /// <summary>
        /// When no course has the given id, nothing is changed and the call returns quietly.
        /// </summary>
        public async Task UpdateCourse(NewCourseVM data)
        {
            var dbMovie = await _context.Courses.FirstOrDefaultAsync(n => n.Id == data.Id);

            if (dbMovie != null)
            {
                // Every field of the form is copied onto the stored course.
                dbMovie.Name = data.Name;
                dbMovie.Description = data.Description;
                dbMovie.Price = data.Price;
                dbMovie.ImageURL = data.ImageURL;
                dbMovie.ChanelId = data.ChanelId;
                dbMovie.MovieCategory = data.CourseCategory;
                dbMovie.LectorId = data.LectorId;
                dbMovie.CourseRequierment = data.CourseRequirement;
                dbMovie.DescriptionDetail = data.DescriptionDetail;
               
                await _context.SaveChangesAsync();
            }

            await _context.SaveChangesAsync();
        }

        
    }
}
