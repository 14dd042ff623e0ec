/*
 * One shared instance of T, made on first use.
 */
public class GameEngineSingleton<T> where T : new()
{
	public static T Instance { get; } = new T();
}
