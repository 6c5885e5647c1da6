/*
 * Course categories; the form binds them by position, so 2 is Marketing.
 */
namespace webAppCourse.Models
{
    public enum CourseCategory
    {
        Programming,
        Language,
        Marketing
    }
}
