/*
 * Chat destination scopes numbered by order, from World (0) to Guild (4).
 */
namespace IO.Operations
{
    public enum SendType
    {
        World,
        Person,
        Team,
        Room,
        Guild
    }
}
