/*
 * Scatters copies of FxObject at random offsets, scaled by radius, around this object during a
 * timed window. Init copies settings from a RoundAreaRandomFxData component when one exists and
 * marks the spawner available if FxObject instantiates. OnEnable starts the clock, and OnDisable
 * stops it. Update waits delay seconds, spawns one effect per Interval until time has passed, and
 * deactivates the object three seconds after that.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RoundAreaRandomFx : MonoBehaviour
{
  public GameObject FxObject;
  List<GameObject> fx_list = new List<GameObject>();
  public int radius;
  public float Interval = 1;
  public float time;
  public int init_num;
  public float delay;
  public float createFxDuration;

  bool m_available;   //节点是否是初始化好了
  float m_showTime;     //童鞋从有怪进入到消怪的时间
  int m_dropNum;        //统计每次掉落个数
  RoundAreaRandomFxData randomFXData;

  public void Init()
  {
    randomFXData = GetComponent<RoundAreaRandomFxData>();
    if (randomFXData != null)
    {
      FxObject = randomFXData.FxObject;
      Interval = randomFXData.Interval;
      radius = randomFXData.radius;
      time = randomFXData.time;
      init_num = randomFXData.init_num;
      delay = randomFXData.delay;
      createFxDuration = randomFXData.createFxDuration;
    }
    // m_available becomes true only once a copy is created. With init_num 0, it stays unset and
    // Update does nothing.
    for (int i = 0; i < init_num; i++)
    {
      GameObject obj = GameObject.Instantiate(FxObject);
      if (obj == null)
      {
        m_available = false;
        return;
      }
      m_available = true;
      NGUITools.SetActive(obj, false);
    }
  }

  void OnEnable()
  {
    if (FxObject == null)
    {
      return;
    }
    // The clock starts at 1, so 0 means stopped and the elapsed time is m_showTime − 1.
    m_showTime = 1;
  }

  void OnDisable()
  {
    m_showTime = 0;
    m_dropNum = 0;
  }

  void Update()
  {
    if (m_available && m_showTime > 0)
    {
      if (m_showTime - 1 < delay)
      {
        m_showTime += Time.deltaTime;
        return;
      }
      m_showTime += Time.deltaTime;
      // For example, with delay 1 and time 5, spawning runs until 6 seconds have elapsed, and the
      // object turns off after 9.
      if (m_showTime - 1 > 3 + time + delay)  //3为理论仍留数量溢出
      {
        this.gameObject.SetActive(false);
        return;
      }
      // With t = elapsed − delay, an effect spawns when t exceeds m_dropNum × Interval. With
      // Interval 1, that gives one effect just after t = 0, 1, 2 and so on, at most one per frame.
      if (m_showTime - 1 - delay > m_dropNum * Interval && (m_showTime - 1 - delay) <= time)
      {
        GameObject fx = GameObject.Instantiate(FxObject);
        float dis = UnityEngine.Random.Range(0f, radius);
        float pos_x = Mathf.Sin(UnityEngine.Random.Range(0, 2 * Mathf.PI)) * dis;
        float pos_z = Mathf.Cos(UnityEngine.Random.Range(0, 2 * Mathf.PI)) * dis;
        Vector3 pos = new Vector3(pos_x, 0, pos_z);
        fx.transform.position = pos + this.transform.position;
        TortaDorTools.SetActive(fx, true);
        // Each spawned effect gets an AttackItemCtrl initialised with createFxDuration.
        fx.GetOrAddComponent<AttackItemCtrl>().Init(null, createFxDuration);
        m_dropNum++;
      }
    }
  }
}
