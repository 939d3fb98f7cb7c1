/*
 * Shows a transfer effect for 1.1 seconds when the window opens, then hides it and closes the
 * window. CreateWindow looks up the effect, and opening starts a coroutine that later closes the
 * window.
 */
using System.Collections;
using UnityEngine;



public class HandleYunAnimWindow : WindowRoot
{
    public static AnimEndCallBack m_endCallBack;

    private Transform m_transFx;

    public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, false, 1040, false);
		base.InitWindow(open, state);

		if (open)
		{
			InitWindowDetail();			
		}
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_transFx = TortaDorUITools.GetTrans(m_currentTrans, "fx_chuansong_tongdao");
    }

    private void InitWindowDetail()
    {
        // If the lookup found nothing, no coroutine starts, so the window stays open.
        if (m_transFx != null)
        {
            NGUITools.SetActive(m_transFx.gameObject, true);

            StartCoroutine(WaitForTransFx());
        }        
    }

    IEnumerator WaitForTransFx()
    {
        yield return new WaitForSeconds(1.1f);

        NGUITools.SetActive(m_transFx.gameObject, false);

        // Passing false closes the window without starting the effect again.
        InitWindow(false);
    }


    #region CallBack

    public delegate void AnimEndCallBack();

    #endregion
}
