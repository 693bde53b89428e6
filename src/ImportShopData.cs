using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

/// <summary>
/// Reads the shop's tabs from the shop config, one tab per upgradable object in the same order,
/// and hands them to GlobalVariables.
/// </summary>
public class ImportShopData
{
    public ImportShopData()
    {
        ImportData import = new ImportData();
        JSONNode jsonNode = JSON.Parse(Resources.Load<TextAsset>(import.ReturnGameMainPath() + "/Config/shopData").text);
        JSONArray tabArray = jsonNode["tabs"].AsArray;
        List<TabInfo> tabs = new List<TabInfo>();

        for (int i = 0; i < tabArray.Count; i++)
        {
            TabInfo tab = new TabInfo();
            for (int j = 0; j < tabArray[i].Count; j++)
            {
                tab.ItemList.Add(new Item {SpriteName = tabArray[i][j].Value});
            }
            tabs.Add(tab);
        }

        GlobalVariables.SetTabInfo(tabs);
    }
}
