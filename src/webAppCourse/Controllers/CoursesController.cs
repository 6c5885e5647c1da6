/*
 * Lists, shows, creates and edits courses through ICourseService. A failed post shows the posted
 * form again, and the channel and lector choices are loaded anew on every display, because ViewBag
 * values last only one request.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using webAppCourse.Data.Services;
using webAppCourse.Data.ViewModels;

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

        public async Task<IActionResult> Details(int id)
        {
            var courseDetail = await _service.GetCoursID(id);
            // A missing id answers 404 instead of an empty page.
            if (courseDetail == null) return NotFound();
            return View(courseDetail);
        }

        public async Task<IActionResult> Create() => await CourseFormAsync(new NewCourseVM());

        [HttpPost]
        public async Task<IActionResult> Create(NewCourseVM course)
        {
            // Invalid input shows the same form again with the posted values and their messages.
            if (!ModelState.IsValid) return await CourseFormAsync(course);

            await _service.AddNewCourse(course);
            return RedirectToAction(nameof(Index));
        }

        public async Task<IActionResult> Edit(int id)
        {
            var courseDetail = await _service.GetCoursID(id);
            if (courseDetail == null) return NotFound();

            // Copies the stored course into the form so every field starts with its current value.
            return await CourseFormAsync(new NewCourseVM()
            {
                Id = courseDetail.Id,
                Name = courseDetail.Name,
                Description = courseDetail.Description,
                DescriptionDetail = courseDetail.DescriptionDetail,
                Price = courseDetail.Price,
                ImageURL = courseDetail.ImageURL,
                CourseCategory = courseDetail.MovieCategory,
                CourseRequirement = courseDetail.CourseRequierment,
                ChanelId = courseDetail.ChanelId,
                LectorId = courseDetail.LectorId
            });
        }

        [HttpPost]
        public async Task<IActionResult> Edit(NewCourseVM course)
        {
            // The posted Id, or the one in the route, picks which course UpdateCourse changes.
            if (!ModelState.IsValid) return await CourseFormAsync(course);

            await _service.UpdateCourse(course);
            return RedirectToAction(nameof(Index));
        }

        /// <summary>
        /// The course form, shared by Create and Edit, with its channel and lector drop-downs.
        /// </summary>
        private async Task<IActionResult> CourseFormAsync(NewCourseVM course)
        {
            var drop = await _service.GetCourseDrop();
            // Channels show by Name and lectors by FullName, and both post back their Id.
            ViewBag.Chanells = new SelectList(drop.Chanells, "Id", "Name");
            ViewBag.Lectors = new SelectList(drop.Lectors, "Id", "FullName");
            // The view is named explicitly because the actions are Create and Edit.
            return View("CourseForm", course);
        }
    }
}
