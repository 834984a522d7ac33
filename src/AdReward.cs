/// <summary>
/// Serializable record describing one reward. Its only constructor copies each argument into the
/// field of the same role.
/// </summary>
[System.Serializable]
public class AdReward
{
	public string uuid;	//唯一id
	public int source;	//来源
	public int type;	//类型
	public int count;	//奖励数量
	public string promptSucc;	//奖励描述
	public string promptFail;	//拒绝任务描述
	public AdReward(string a_uuid, int a_Source, int a_Type,int a_Count, string a_Succ, string a_Fail)
	{
		uuid = a_uuid;
		source = a_Source;
		count = a_Count;
		type = a_Type;
		promptSucc = a_Succ;
		promptFail = a_Fail;
	}
}
