/*
 * Lists every lector on its index page through the inherited list-all read.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using webAppCourse.Data.Services;

namespace webAppCourse.Controllers
{
    public class LectorsController : Controller
    {
        private readonly ILectorsService _service;

        public LectorsController(ILectorsService service)
        {
            _service = service;
        }

        public async Task<IActionResult> Index() => View(await _service.GetAllAsync());
    }
}
