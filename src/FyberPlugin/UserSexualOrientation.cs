/*
 * Enum in FyberPlugin listing four orientation values, ending with unknown.
 */
using FyberPlugin;

namespace FyberPlugin
{
    public enum UserSexualOrientation
    {
        straight,
        bisexual,
        gay,
        unknown,
    }
}
