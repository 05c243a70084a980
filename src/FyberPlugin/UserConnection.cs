/*
 * Enum in FyberPlugin with two connection kinds: wifi and three_g.
 */
using FyberPlugin;
namespace FyberPlugin
{
    public enum UserConnection
    {
        wifi,
        three_g,
    }
}
