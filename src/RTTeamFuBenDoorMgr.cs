/*
 * Groups team-instance doors by pass and batch so that a whole group opens at once, either one
 * group at a time or every group up to a reached point. AddObject fills two maps in step: one maps
 * a DoorKey to its doors, and the other maps a pass to the batches registered for it.
 * OpenBeforeDoors walks the second map and opens each chosen group through OpenDoor.
 */
using System.Collections.Generic;
using UnityEngine;

public class RTTeamFuBenDoorMgr
{
    //先单张地图/楼层stage里的
    TortaDorDictionary<int, List<int>> m_passBatchMap = new TortaDorDictionary<int, List<int>>();

    TortaDorDictionary<DoorKey, List<RTTeamFuBenDoor>> m_objects = new TortaDorDictionary<DoorKey, List<RTTeamFuBenDoor>>();

    public void Clear()
    {
        m_passBatchMap.Clear();
        m_objects.Clear();
    }

    public void AddObject(int pass, int batch, RTTeamFuBenDoor rtDoor)
    {
        DoorKey key = new DoorKey(pass, batch);
        if (!m_objects.ContainsKey(key))
        {
            m_objects.Add(key, new List<RTTeamFuBenDoor>());
        }

        if (!m_passBatchMap.ContainsKey(pass))
        {
            m_passBatchMap.Add(pass, new List<int>());
        }
        // Each call adds the batch to its pass's list. Registering several doors with the same
        // pass and batch therefore lists that batch more than once.
        m_passBatchMap[pass].Add(batch);

        m_objects[key].Add(rtDoor);
    }

    /// <summary>
    /// 开一个门
    /// </summary>
    public void OpenDoor(int pass, int batch)
    {
        // A new key still finds the stored list because DoorKey compares by value. Pairs that were
        // never registered are ignored.
        DoorKey key = new DoorKey(pass, batch);
        if (m_objects.ContainsKey(key))
        {
            List<RTTeamFuBenDoor> rtDoorList = m_objects[key];
            for (int i = 0, imax = rtDoorList.Count; i < imax; ++i)
            {
                rtDoorList[i].EnableDoor(pass, batch, false);
            }
        }       
    }

    /// <summary>
    /// 检测开门
    /// </summary>
    public void OpenBeforeDoors(int pass, int batch)
    {
        //开之前出现的门
        for (int i = 0, imax = m_passBatchMap.Count; i < imax; ++i)
        {
            int key = m_passBatchMap.GetKey(i);
            List<int> batchList = m_passBatchMap.GetValue(i);

            // For pass 2 and batch 3, every batch of pass 1 opens and batches up to 3 of pass 2
            // open. Pass 3 and later stay closed.
            if (key < pass)
            {
                for (int j = 0, jmax = batchList.Count; j < jmax; ++j)
                {
                    OpenDoor(key, batchList[j]);
                }
            }
            else
            {
                if (key == pass)
                {
                    for (int j = 0, jmax = batchList.Count; j < jmax; ++j)
                    {
                        if (batchList[j] <= batch)
                        {
                            OpenDoor(pass, batchList[j]);
                        }
                    }
                }
            }
        }        
    }    

    public class DoorKey
    {
        public int m_pass;
        public int m_batch;

        public DoorKey(int pass, int batch) 
        {
            m_pass = pass;
            m_batch = batch;
        }

        public override int GetHashCode()
        {
            // The pair (2, 5) hashes to 2005. Pairs that share a hash are still told apart by
            // Equals.
            return m_pass * 1000 + m_batch;
        }

        private bool isEqual(DoorKey key)
        {
            return (m_pass == key.m_pass && m_batch == key.m_batch);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            DoorKey key = obj as DoorKey;

            return key != null && isEqual(key);
        }
    }

}
