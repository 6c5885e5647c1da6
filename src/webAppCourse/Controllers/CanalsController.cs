/*
 * Lists every channel on its index page through the inherited list-all read.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using webAppCourse.Data.Services;

namespace webAppCourse.Controllers
{
    public class CanalsController : Controller
    {
        private readonly ICanalsService _service;

        public CanalsController(ICanalsService service)
        {
            _service = service;
        }

        public async Task<IActionResult> Index() => View(await _service.GetAllAsync());
    }
}
