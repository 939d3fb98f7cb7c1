// Stand-in of the NGUI library: UITexture, a widget showing a whole texture; it keeps its texture and material.
using UnityEngine;

public class UITexture : UIWidget
{
    [SerializeField] Texture mTexture;
    [SerializeField] Material mMat;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    public Material material
    {
        get { return mMat; }
        set { mMat = value; }
    }
}
