/*
 * Orders real-time PVP players for loading and picks per-object load levels. CaculateLoadingLevel
 * scores each other player by country job and distance, filing ids in a SortedList keyed by score.
 * GetIndexList flattens that list in ascending score order, and GetLoadingLevelByIndex gives the
 * first ALL_LOADING_LEVEL_NUM positions level 15 and later ones level 1. Call ClearLoadingLevel
 * before rescoring, since entries otherwise accumulate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CCountryLoadMgr
{
    const int MAX_DISTANCE = 10;
    public const int ALL_SHOW_LEVEL = 15;
    SortedList m_sortedList = new SortedList();
    List<long> m_playerLoadingIndexs = new List<long>();
    const int MaxCountryJob = 10;
    const float CountryJobShowLevel = 1000;
    const float CountryDisLevel = 1000;
    int ALL_LOADING_LEVEL_NUM = (int)ConstantsData.GetValue(501342);
    float Monster_Max_Distance = ConstantsData.GetValue(501212);
    float Mineral_Max_Distance = ConstantsData.GetValue(501230);
    public int GetLoadingLevelByIndex(int index)
    {
        int ret = ALL_SHOW_LEVEL;
        if (index < ALL_LOADING_LEVEL_NUM)
        {
            return ret;
        }
        return 1;
    }

    public void ClearLoadingLevel()
    {
        m_sortedList.Clear();
        m_playerLoadingIndexs.Clear();
    }

    public void CaculateLoadingLevel(CRTPVPPlayerData self, CRTPVPPlayerData other)
    {
        int ret = 0;
        int countryJob = other.m_countryJob;
        float fDis = 0;
        Creature creature = RealTimePVPSys.Instance.m_data.GetCreatureByRid(other.m_rid);
        if (creature != null)
        {
            fDis = TortaDorTools.Get2DDistance(creature.transform.position, self.m_player.transform.position, TortaDorTools.AxleType.y);
        }
        // Distances above 10 are multiplied by 1000 so far players sort after near ones. For
        // example, job 2 at distance 5 scores 2005, but at distance 12 it scores 2000 + 12000 =
        // 14000.
        if (fDis > MAX_DISTANCE)
        {
            fDis *= CountryDisLevel;
        }
        // Job 0 is treated as 10, which is a score of 10000, so a near player with job 0 ranks
        // after near players with jobs 1 to 9.
        if (other.m_countryJob == 0)
        {
            countryJob = MaxCountryJob;
        }
        ret = (int)(countryJob * CountryJobShowLevel + fDis);
        // Players with equal scores share one bucket, and a repeated id in that bucket is skipped.
        // The same id with a different score still lands in a second bucket.
        if (m_sortedList.ContainsKey(ret))
        {
            List<long> ridList = (List<long>)m_sortedList.GetByIndex(m_sortedList.IndexOfKey(ret));
            if (!ridList.Contains(other.m_rid))
                ridList.Add(other.m_rid);
        }
        else
        {
            List<long> ridList = new List<long>();
            ridList.Add(other.m_rid);
            m_sortedList.Add(ret, ridList);
        }
    }

    public List<long> GetIndexList()
    {
        // Each call clears and refills the same list instance and returns it.
        m_playerLoadingIndexs.Clear();
        for (int i = 0; i < m_sortedList.Count; i++)
        {
            List<long> ridList = (List<long>)m_sortedList.GetByIndex(i);
            for (int index = 0; index < ridList.Count; index++)
            {
                m_playerLoadingIndexs.Add(ridList[index]);
            }
        }
        return m_playerLoadingIndexs;
    }

    public int CaculateHurtLevel(tortador.UnitDetailInfo self, tortador.UnitDetailInfo other)
    {
        int ret = 0;
        // Returns 100 for an opposing team and -1 for the same team.
        if (self.team != other.team)
        {
            ret++;
        }
        else
        {
            return -1;
        }
        return ret * 100;
    }

    public int CaculateMonsterLoadingLevel(CPlayer self, RTObject other)
    {
        int ret = 0;
        float MaxDistance = Monster_Max_Distance;
        if (other is RTMineral)
        {
            MaxDistance = Mineral_Max_Distance;
        }
        // A distance exactly equal to the maximum counts as out of range and gives 0.
        if (Vector3.Distance(self.transform.position, other.transform.position) >= MaxDistance)
        {
            ret = 0;
        }
        else
        {
            ret = ALL_SHOW_LEVEL;
        }
        return ret;
    }
    public int CaculateMonsterLoadingLevel(GameObject self, PetCreature other)
    {
        int ret = 0;
        float MaxDistance = Monster_Max_Distance;
        if (Vector3.Distance(self.transform.position, other.transform.position) >= MaxDistance)
        {
            ret = 0;
        }
        else
        {
            ret = ALL_SHOW_LEVEL;
        }
        return ret;
    }
}
