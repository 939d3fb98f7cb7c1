/*
 * Holds the monster-table values the map editor needs for one monster, looked up through
 * ResourceSys by id, level and difficulty. Every constructor except the empty one runs InitData.
 * m_hasInit tells callers whether both lookups succeeded.
 */
using zenrelin;

public class MapEditorMonsterData{
    public bool m_hasInit = false;
    public int m_ID;
    public string m_name;                                           //公开字段
    public string m_title = "";                                     //公开字段
    public int m_quality;                                           //公开字段
    public int m_mainlandDifficulty;                                //公开字段
    public string m_modelPath = "";                                 //模型路径
    public int m_type;
    public float m_modelScale = 1;                                  //模型比例
    public int m_level;                                             //怪物等级

    //Logic ...
    public float m_readyAttackRadius;                               //怪物备战范围 (怪物自动攻击检测范围)
    public bool m_willChat;                                         //CutScent剧情专用参数 (是否喊话)  
    
    /// <summary>
    /// The monster entry must exist, and so must the model entry for its level, quality and
    /// difficulty. If either is missing the method returns early, leaving the defaults and
    /// m_hasInit false.
    /// </summary>
    void InitData(int ID, int level, int fubenDiffcult = 1)
    {
        ResourceSys resManager = ResourceSys.Instance;
        if (resManager == null)
        {
            resManager = UnityEngine.GameObject.Find("ResourceSys").GetComponent<ResourceSys>();
        }
        // Points the table loader at TableData under the streaming assets folder before each
        // lookup.
        resManager.m_basicPath = UnityEngine.Application.streamingAssetsPath + "/TableData/";
        ResMonster monster = resManager.GetEntry<ResMonsterList>(ID) as ResMonster;
        if (monster == null)
        {
            return;
        }

        var model = resManager.GetEntry<ResMonsterModelList>(new ResMosterModelID(level, monster.quality, fubenDiffcult)) as ResMonsterModel;
        if (model == null)
        {
            return;
        }
        m_ID = ID;
        m_level = level;
        m_mainlandDifficulty = fubenDiffcult;
        m_quality = monster.quality;
        m_name = monster.name;
        m_title = monster.title;
        m_modelPath = monster.modelPath;
        m_type = monster.type;
        // The table stores scale in thousandths, so 1500 gives 1.5; a stored 0 means scale 1.
        m_modelScale = monster.modelScale == 0 ? 1 : monster.modelScale * 0.001f;
        m_hasInit = true;
    }

    public MapEditorMonsterData(int ID, int level)
    {
        InitData(ID, level);
    }
    public MapEditorMonsterData(int ID, int level, tools.MapData.ReqMapItem mapItem)
    {
        // Copied before InitData, so these stay set even when the lookup fails.
        m_readyAttackRadius = mapItem.m_areaRedius;
        m_willChat = mapItem.m_willChat == 1;
        InitData(ID, level);
    }
    public MapEditorMonsterData(int ID, int level, tools.MapData.ReqMapItem mapItem, int fubenDiffcult)
    {
        m_readyAttackRadius = mapItem.m_areaRedius;
        m_willChat = mapItem.m_willChat == 1;
        InitData(ID, level, fubenDiffcult);
    }

    public MapEditorMonsterData(int ID, int Level, int Diffcult)
    {
        InitData(ID, Level, Diffcult);
    }



    public MapEditorMonsterData()
    {

    }
    
};
