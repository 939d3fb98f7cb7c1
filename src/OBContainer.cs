/*
 * Boxes one Unity object in a class so a single reference to it can be shared and passed around.
 */
using UnityEngine;
using zenrelin;
public class OBContainer
{
    public Object m_object;

    public OBContainer(Object ob)
    {
        this.m_object = ob;
    }
}
