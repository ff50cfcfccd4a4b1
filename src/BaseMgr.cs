/// <summary>
/// Declares an Init and Clear contract for managers. BaseMgrSingleton&lt;T&gt; creates its single T
/// with new() the first time Instance is read.
/// </summary>
public abstract class BaseMgr
{
    public abstract void Init();

    public abstract void Clear();
}
public class BaseMgrSingleton<T> where T : new()
{
    private static T instance = default(T);
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }

}
