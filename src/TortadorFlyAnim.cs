/*
 * Holds the state of one effect flying from a start transform to an end transform: start time, the
 * three transforms, per-frame and end callbacks that receive the instance, and a random drift.
 */
using System;
using UnityEngine;


public class TortadorFlyAnim
{
    public delegate void callFunc(TortadorFlyAnim ob);
    public float m_startTime;
    public Transform m_startPos;
    public Transform m_endPos;
    public Transform m_flyEffect;
    public Vector3 m_deviateSpeed = Vector3.zero;
    public callFunc m_update = null;
    public callFunc m_endFunc = null;
    public bool m_availableFlag = false;

    const int ITEM_ID = 70040;

    public TortadorFlyAnim(float startTime, Transform startPos, Transform endPos, 
                        Transform flyEffect, callFunc update, callFunc endFunc)
    {
        m_startTime = startTime;
        m_startPos = startPos;
        m_endPos = endPos;
        m_flyEffect = flyEffect;
        m_update = update;
        m_endFunc = endFunc;


        //得到偏移量
        float left_right = UnityEngine.Random.Range(-1.0f, 1.0f);
        float up_down = UnityEngine.Random.Range(-1.0f, 1.0f);
        // Equal signs flip up_down so the two drift components end up opposite or zero. For
        // example, 0.4 and 0.7 give (0.4, -0.7, 0).
        if ((left_right < 0 && up_down < 0) ||
           (left_right > 0 && up_down > 0))
        {
            up_down = -up_down;
        }
        m_deviateSpeed = new Vector3(left_right, up_down, 0);
        //是否可用
        if (startPos != null && endPos != null && flyEffect != null)
        {
            // Set only when all three transforms exist.
            m_availableFlag = true;
        }

    }

}
