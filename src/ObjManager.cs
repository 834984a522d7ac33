/*
 * Lazily made singleton: Instance creates the one ObjManager on first access, and Init hands the
 * loading of the prop configs to PropData.InitDataConfigs.
 */
using KnapsackModule;

public class ObjManager
{
    /// <summary>
    /// 单例
    /// </summary>
    private static ObjManager instance;

    public static ObjManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ObjManager();
            }

            return instance;
        }
    }

    /// <summary>
    /// 加载配置
    /// </summary>
    public void Init()
    {
        PropData.InitDataConfigs();
    }
}
