using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using webAppCourse.Data.Services;

namespace webAppCourse.Controllers
{
    public class CoursesController : Controller
    {
        private readonly ICourseService _service;

        public CoursesController(ICourseService service)
        {
            _service = service;
        }

        public async Task<IActionResult> Index()
        {
            var allCourses = await _service.GetAllAsync();
            return View(allCourses);
        }
    }
}
