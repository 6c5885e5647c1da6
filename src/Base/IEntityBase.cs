/*
 * Marks the entity types that have an int Id, which the generic repository requires.
 */
namespace webAppCourse.Data.Base
{
    public interface IEntityBase
    {
        int Id { get; set; }
    }
}
