/*
 * Requirement level of a course; the form value 1 binds to Pokrocilý.
 */
namespace webAppCourse.Models
{
    public enum CourseRequierment
    {
        Zaciatocnik,
        Pokrocilý
    }
}
