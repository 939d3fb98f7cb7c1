/*
 * Component holding a public, Unity-serialized list of objects. It has no behaviour of its own.
 */
using UnityEngine;
using System.Collections.Generic;


public class GoogleObbObjectNeedStartGame : MonoBehaviour
{

    public List<Object> m_startGameNeedObjects = new List<Object>();
}
