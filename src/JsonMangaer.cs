/*
 * Reads and writes JSON with LitJson. AnalysisJsonDataArray loads a TextAsset from Resources and
 * maps each element of the named array into a T. SaveJson and LoadJsonData share one fixed file,
 * Json.json in Application.persistentDataPath, so every type saved through them overwrites the
 * same file.
 */
using LitJson;
using UnityEngine;
using System.IO;

public static class JsonMangaer
{
    public static T[] AnalysisJsonDataArray<T>(string filePath, string tabName)
    {
        TextAsset asset = Resources.Load<TextAsset>(filePath);
        // Resources.Load returns null for a missing asset, and tabName must name an array in the
        // JSON, or the indexing below fails.
        JsonData jsonData = JsonMapper.ToObject<JsonData>(asset.text);//把读进来的Json解析成类
        T[] array = new T[jsonData[tabName].Count];//设置一个数组
        for (int i = 0; i < jsonData[tabName].Count; i++)//把JsonData的组条解析到Data 组件中去  
        {
            // Each element is serialized again and re-parsed so that LitJson maps its fields onto
            // T.
            string json = JsonMapper.ToJson(jsonData[tabName][i]);
            array[i] = JsonMapper.ToObject<T>(json);
        }
        return array;
    }

    /// <summary>
    /// 保存Json
    /// </summary>
    /// <param name="save"></param>
    public static void SaveJson<T>(ref T save)
    {
        string jsonPath = Application.persistentDataPath + "/Json.json";
        //以Json格式保存
        string json = JsonMapper.ToJson(save);
        StreamWriter sw = new StreamWriter(jsonPath);
        sw.Write(json);
        sw.Close();
        Debug.Log("保存成功" + Application.persistentDataPath + "/Json.json");
    }

    /// <summary>
    /// 读取Json
    /// </summary>
    /// <param name="save"></param>
    public static void LoadJsonData<T>(ref T save)
    {
        string jsonPath = Application.persistentDataPath + "/Json.json";
        if (File.Exists(jsonPath))
        {
            StreamReader sr = new StreamReader(jsonPath);
            string json = sr.ReadToEnd();
            sr.Close();
            // When the file is absent, save is left as it was, so the caller keeps its default
            // values.
            save = JsonMapper.ToObject<T>(json);
            Debug.Log("读档成功！");
        }
        else
        {
            Debug.Log("没有存档文件");
        }
    }
}
