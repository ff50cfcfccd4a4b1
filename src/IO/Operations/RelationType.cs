/*
 * Four relation kinds, numbered implicitly from BlackList (0) to EachFollow (3).
 */
namespace IO.Operations
{
    public enum RelationType
    {
        BlackList,
        Follow,
        Fans,
        EachFollow
    }
}
