using UnityEngine;

namespace JsonDataModule
{
    /// <summary>
    /// 背包配置
    /// </summary>
    public class KnapsackJsonData
    {
        /// <summary>
        /// These plain public fields are filled from the KnapsackDataConfigs file by JsonMangaer.
        /// </summary>
        public string name;
        public int row; //背包的格子
        public int maxRow;  //背包最大格子数
        public int line; //每行的层数
    }

   
}
