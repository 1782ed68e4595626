/*
 * Declares an empty class with no members, internal to this assembly because it has no access
 * modifier.
 */
namespace Us.Entity
{
    class Entity2015
    {
    }
}
