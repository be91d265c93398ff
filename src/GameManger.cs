using System.Collections.Generic;
using GameChannel;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Answers the rows of the config tables Resources/fish.json and Resources/shark.json.
/// </summary>
public class GameManger
{
    private List<FishVo> fishList;
    private List<SharkVo> sharkList;

    public GameManger()
    {
        fishList = JsonConvert.DeserializeObject<List<FishVo>>(Resources.Load<TextAsset>("fish").text);
        sharkList = JsonConvert.DeserializeObject<List<SharkVo>>(Resources.Load<TextAsset>("shark").text);
        // Nothing else starts the channel layer, and this is made as the first script wakes.
        Singleton<ChannelManager>.instance.Init();
    }

    public FishVo GetFishDataByID(int id)
    {
        return fishList.Find(vo => vo.id == id);
    }

    public SharkVo GetSharkDataByID(int id)
    {
        return sharkList.Find(vo => vo.id == id);
    }
}
