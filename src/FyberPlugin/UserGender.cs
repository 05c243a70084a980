/*
 * Enum in FyberPlugin with three gender values: male, female and other.
 */
namespace FyberPlugin
{
    public enum UserGender
    {
        male,
        female,
        other,
    }
}
