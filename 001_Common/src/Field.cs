/*
 * Declares Field, an empty class with no members in Common.
 */
namespace Common
{
    public class Field
    {
    }
}
