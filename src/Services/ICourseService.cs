/*
 * Course service: the list, one course by id, drop-down data for the form, and saving a
 * NewCourseVM.
 */
using System.Threading.Tasks;
using webAppCourse.Data.Base;
using webAppCourse.Data.ViewModels;
using webAppCourse.Models;

namespace webAppCourse.Data.Services
{
    public interface ICourseService : IEntityBaseRepository<Course>
    {
        /// <summary>
        /// Callers treat a null result as a missing course.
        /// </summary>
        Task<Course> GetCoursID(int id);
        Task<NewCourseDVM> GetCourseDrop();
        Task AddNewCourse(NewCourseVM data);
        Task UpdateCourse(NewCourseVM data);
    }
}
