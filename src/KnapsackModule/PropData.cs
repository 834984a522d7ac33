/*
 * Holds the knapsack configuration array as static state. InitDataConfigs fills it by parsing the
 * KnapsackDataConfigs entry under Data/configs through JsonMangaer. KnapsackJsonData stays null
 * until that call.
 */
using UnityEngine;
using KnapsackModule;
using Random = UnityEngine.Random;

namespace KnapsackModule
{// 物品数据
    public static class PropData
    {
        private static JsonDataModule.KnapsackJsonData[] knapsackJsonData;  //背包配置数据
        public static JsonDataModule.KnapsackJsonData[] KnapsackJsonData => knapsackJsonData;
        /// <summary>
        /// 解析背包商城配置
        /// </summary>
        public static void InitDataConfigs()
        {
            knapsackJsonData = JsonMangaer.AnalysisJsonDataArray<JsonDataModule.KnapsackJsonData>("Data/configs", "KnapsackDataConfigs");
        }


        
    }
}
