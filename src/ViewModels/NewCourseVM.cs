/*
 * Carries the course form's fields together with the labels and required-field messages the views
 * show; CoursesController copies a Course into it for editing and passes it to the service on
 * save.
 */
using System.ComponentModel.DataAnnotations;
using webAppCourse.Models;

namespace webAppCourse.Data.ViewModels
{
    /// <summary>
    /// The course form model, for both a new course and an edit.
    /// </summary>
    public class NewCourseVM
    {
        /// <summary>
        /// Zero for a new course; on edit it holds the course's id, which can also bind from the
        /// route segment.
        /// </summary>
        public int Id { get; set; }

        [Display(Name = "Name")]
        [Required(ErrorMessage = "Name is required")]
        public string Name { get; set; }

        [Display(Name = "Description")]
        [Required(ErrorMessage = "Description is required")]
        public string Description { get; set; }

        [Display(Name = "Detailed description")]
        [Required(ErrorMessage = "Detailed description is required")]
        public string DescriptionDetail { get; set; }

        [Display(Name = "Price")]
        [Required(ErrorMessage = "Price is required")]
        public double Price { get; set; }

        [Display(Name = "Image URL")]
        [Required(ErrorMessage = "Image URL is required")]
        public string ImageURL { get; set; }

        /// <summary>
        /// Named CourseCategory here but MovieCategory on Course; the controller maps between them,
        /// and CourseRequirement to CourseRequierment in the same way.
        /// </summary>
        [Display(Name = "Category")]
        [Required(ErrorMessage = "Category is required")]
        public CourseCategory CourseCategory { get; set; }

        [Display(Name = "Requirement")]
        [Required(ErrorMessage = "Requirement is required")]
        public CourseRequierment CourseRequirement { get; set; }

        /// <summary>
        /// Holds the id chosen from the Chanells drop-down that the form builds.
        /// </summary>
        [Display(Name = "Channel")]
        [Required(ErrorMessage = "Channel is required")]
        public int ChanelId { get; set; }

        [Display(Name = "Lector")]
        [Required(ErrorMessage = "Lector is required")]
        public int LectorId { get; set; }
    }
}
