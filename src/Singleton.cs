using System;

/// <summary>
/// Lazy singleton for plain classes. Subclasses may keep their constructor private, so the
/// instance is made through reflection; Instance never returns null.
/// </summary>
public class Singleton<T> where T : class
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = (T)Activator.CreateInstance(typeof(T), true);
            }
            return _instance;
        }
    }
}
