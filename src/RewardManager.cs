/// <summary>
/// Lazily built singleton: the first read of Instance creates the shared object, and later reads
/// return that same object.
/// </summary>
public class RewardManager
{
    /// <summary>
    /// 单例
    /// </summary>
    private static RewardManager instance;

    public static RewardManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new RewardManager();
            }

            return instance;
        }
    }
}
