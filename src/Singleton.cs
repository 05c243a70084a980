/// <summary>
/// One shared T for the whole game, made the first time instance is used.
/// </summary>
public class Singleton<T> where T : new()
{
    public static readonly T instance = new T();
}
