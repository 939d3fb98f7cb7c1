// Stand-in of the NGUI library: UISprite, a widget showing one sprite of an atlas; it keeps the sprite's name,
// atlas, fill amount and fill direction. Nothing is drawn.
using UnityEngine;

public class UISprite : UIWidget
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;
    [SerializeField] float mFillAmount = 1f;
    [SerializeField] bool mInvert = false;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    // How much of a filled sprite shows, 0..1.
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }

    // Whether a filled sprite fills from the other side.
    public bool invert
    {
        get { return mInvert; }
        set { mInvert = value; }
    }
}

// Stand-in of the NGUI library: UIAtlas, the sprite sheet a UISprite draws from; only passed around here.
public class UIAtlas : MonoBehaviour
{
}
