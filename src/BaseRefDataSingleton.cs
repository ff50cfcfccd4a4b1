/*
 * Lazily created singleton for reference data loaded from a TextAsset under Resources at
 * "RefPlayFabData/" plus AssetPath. Init parses the text as JSON and passes to the subclass's Add
 * either the "Catalog" value, when the root has one, or the whole text. IsLoaded becomes true on
 * every Init exit, including a parse failure, which is only logged.
 */
using UnityEngine;

/// <summary>
/// Ref数据类基类，
/// 类型为单例
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class BaseRefDataSingleton<T> : RefBase where T : new()
{
    #region 成员变量

    private static T instance = default(T);
    private bool isLoaded = false;

    #endregion

    #region 属性

    abstract protected string AssetPath { get; }

    public override bool IsLoaded
    {
        get
        {
            return isLoaded;
        }
    }
    #endregion

    /// <summary>
    /// 添加项
    /// </summary>
    /// <param name="dt"></param>
    protected abstract void Add(string dt);

    #region 静态属性
    /// <summary>
    /// Instance only creates the object. Init has to be called separately before IsLoaded becomes
    /// true and Add receives data.
    /// </summary>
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
    #endregion

    /// <summary>
    /// 初始化
    /// 加载数据文件
    /// 添加数据
    /// </summary>
    public override void Init()
    {
        // The asset must exist, since the load result is cast and its text read without a null
        // check.
        TextAsset textAsset = (TextAsset)Resources.Load("RefPlayFabData/" + AssetPath, typeof(TextAsset));
        if (textAsset.text.Equals(string.Empty))
        {
            DebugGame.Log("this json data is null!!!", DebugColor.Red);
            isLoaded = true;
            return;
        }
        string jsonData = textAsset.text;
        if (jsonData.Length > 0)
        {
            try
            {
                var outsideJsonValue = JsonUtilityPlus.ToObject(jsonData);
                JsonValue dataCatalogJsonValue = outsideJsonValue.Get("Catalog");
                // A root without a Catalog key means the file is the data itself, so the full text
                // goes to Add.
                if (dataCatalogJsonValue.IsNull())
                {
                    Add(jsonData);
                }
                else
                {
                    string catalog = JsonUtilityPlus.ToString(dataCatalogJsonValue);
                    Add(catalog);
                }
            }
            catch (System.Exception exception)
            {
                DebugGame.LogError("加载" + AssetPath + "异常：" + exception.ToString());
                DebugGame.LogError("_jsonData=" + jsonData);
            }
        }
        else
        {
            DebugGame.Log("this json length is 0!!!", DebugColor.Red);
            isLoaded = true;
            return;
        }
        isLoaded = true;
    }
}
