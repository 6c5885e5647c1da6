using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using webAppCourse.Data.Services;

namespace webAppCourse.Controllers
{
    public class CanalsController : Controller
    {
        private readonly ICinemasService _service;

        public CanalsController(ICinemasService service)
        {
            _service = service;
        }

        public async Task<IActionResult> Index() => View(await _service.GetAllAsync());
    }
}
