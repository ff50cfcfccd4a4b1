/*
 * Abstract base declaring an Init method and a read-only IsLoaded flag for subclasses to
 * implement.
 */
using Newtonsoft.Json;

public abstract class RefBase
{
    public abstract void Init();
    public abstract bool IsLoaded
    {
        get;
    }
}
