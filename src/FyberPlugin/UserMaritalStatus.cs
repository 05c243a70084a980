/*
 * Enum in FyberPlugin listing five marital status values, single through engaged.
 */
using FyberPlugin;

namespace FyberPlugin
{
    public enum UserMaritalStatus
    {
        single,
        relationship,
        married,
        divorced,
        engaged,
    }
}
