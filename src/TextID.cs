/*
 * Stores a text string and a numeric text ID, serialized but hidden in the Inspector.
 */
using UnityEngine;

public class TextID : MonoBehaviour
{
    [SerializeField]
    [HideInInspector]
    public string mText = "";

    [HideInInspector]
    [SerializeField]
    public int mTextID = -100000000;
}
