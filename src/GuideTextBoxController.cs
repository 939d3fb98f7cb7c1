/*
 * Animates a guide text box popping into view, then sets up a small directional offset for its
 * pointer node. Show records the direction, raises the shared m_isPlayAnim flag, caches child
 * transforms and tween components, captures the box's current widget size as the target, and
 * starts the PlayAnimation coroutine. That coroutine fades and scales the box in, grows it past
 * the target size, and settles it back. It then clears the flag, waits, calls PlayMove and
 * destroys the tweens it used. Show must come first, since the other members rely on the
 * references Init fills in.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GuideTextBoxController : TortaDorMonoBehaviour
{

	Vector2 m_textBoxSize;
	/// <summary>
	/// The box is reset to this size before it grows toward m_textBoxSize, which is width 104 and
	/// height 110 after the int cast.
	/// </summary>
	Vector2 m_textBoxSpriteSize = new Vector2 (104, 110);
	TweenPosition m_nodeTP;
	TweenAlpha m_textBoxTA;
	TweenScale m_textBoxTS;
	TweenHeight m_textBoxTH;
	TweenWidth m_textBoxTW;
	TweenAlpha m_textTA;

	Transform m_textBox = null;
	Transform m_text = null;
	Transform m_node = null;
	UIWidget m_textBoxWidget;

	int m_dir;
	bool m_canMove = false;
	float m_updateMoveTime = 0;
	Vector3 m_moveFrom;
	Vector3 m_moveTo;
	float m_disInterval;

	bool m_dirFT;

	/// <summary>
	/// Static, so one flag is shared by every instance. It is true from Show until the size
	/// animation settles, about 0.4 seconds later (0.13 + 0.2 + 0.07).
	/// </summary>
	public static bool m_isPlayAnim = false;

	void Init ()
	{
		m_textBox = NewPlayerGuideStepExecution.GetTrans (transform, "bg");
		m_text = NewPlayerGuideStepExecution.GetTrans (transform, "txt");
		m_node = NewPlayerGuideStepExecution.GetTrans (transform, "node");
		// Resets the node to its parent's origin so PlayMove's 10-unit offset is measured from a
		// known point.
		m_node.transform.localPosition = Vector3.zero;

		m_nodeTP = m_node.gameObject.GetOrAddComponent<TweenPosition> ();
		m_nodeTP.enabled = false;

		m_textBoxTA = m_textBox.gameObject.GetOrAddComponent<TweenAlpha> ();
		m_textBoxTA.enabled = false;

		m_textBoxTS = m_textBox.gameObject.GetOrAddComponent<TweenScale> ();
		m_textBoxTS.enabled = false;

		m_textBoxTH = m_textBox.gameObject.GetOrAddComponent<TweenHeight> ();
		m_textBoxTH.enabled = false;

		m_textBoxTW = m_textBox.gameObject.GetOrAddComponent<TweenWidth> ();
		m_textBoxTW.enabled = false;

		m_textTA = m_text.gameObject.GetOrAddComponent<TweenAlpha> ();
		m_textTA.enabled = false;

		m_textBoxWidget = m_textBox.GetComponent<UIWidget> ();
	}

	public void Show (int dir)
	{
		m_dir = dir;
		m_canMove = false;
		m_isPlayAnim = true;

		Init ();
		// Must run before PlayAnimation, which overwrites the widget with the 104x110 sprite size;
		// if read after that, the real target size would be lost.
		SetTextBoxSize ();
		StartCoroutine (PlayAnimation ());
	}

	IEnumerator PlayAnimation ()
	{

		gameObject.SetActive (true);
		m_node.gameObject.SetActive (true);

		UILabel text_label = m_text.GetComponent<UILabel> ();
		// The text alpha starts at zero so that m_textTA's 0.37-second fade is what brings the
		// text in.
		text_label.color = new Color (text_label.color.r, text_label.color.g, text_label.color.b, 0);
		m_text.gameObject.SetActive (true);
		m_textBoxWidget.width = (int)m_textBoxSpriteSize.x;
		m_textBoxWidget.height = (int)m_textBoxSpriteSize.y;

		m_textBoxTS.from = new Vector3 (1.1f, 1.1f, 1);
		m_textBoxTS.to = new Vector3 (1, 1, 1);
		m_textBoxTS.duration = 0.13f;
		m_textBoxTS.ResetToBeginning ();
		m_textBoxTS.PlayForward ();
		m_textBoxTS.enabled = true;

		m_textBoxTA.from = 0;
		m_textBoxTA.to = 1;
		m_textBoxTA.duration = 0.13f;
		m_textBoxTA.ResetToBeginning ();
		m_textBoxTA.PlayForward ();
		m_textBoxTA.enabled = true;

		m_textTA.from = 0;
		m_textTA.to = 1;
		m_textTA.duration = 0.37f;
		m_textTA.ResetToBeginning ();
		m_textTA.PlayForward ();
		m_textTA.enabled = true;

		yield return new WaitForSeconds (0.13f);

		m_textBoxTW.from = m_textBoxWidget.width;
		// Overshoots to 110% of the target: a 200x80 box grows to 220x88 here, then shrinks back
		// to 200x80 in the next phase.
		m_textBoxTW.to = (int)(m_textBoxSize.x * 1.1f);
		m_textBoxTW.duration = 0.2f;
		m_textBoxTW.ResetToBeginning ();
		m_textBoxTW.PlayForward ();
		m_textBoxTW.enabled = true;

		m_textBoxTH.from = m_textBoxWidget.height;
		m_textBoxTH.to = (int)(m_textBoxSize.y * 1.1f);
		m_textBoxTH.duration = 0.2f;
		m_textBoxTH.ResetToBeginning ();
		m_textBoxTH.PlayForward ();
		m_textBoxTH.enabled = true;

		yield return new WaitForSeconds (0.2f);

		m_textBoxTW.from = (int)(m_textBoxSize.x * 1.1f);
		m_textBoxTW.to = (int)m_textBoxSize.x;
		m_textBoxTW.duration = 0.07f;
		m_textBoxTW.ResetToBeginning ();
		m_textBoxTW.PlayForward ();
		m_textBoxTW.enabled = true;

		m_textBoxTH.from = (int)(m_textBoxSize.y * 1.1f);
		m_textBoxTH.to = (int)m_textBoxSize.y;
		m_textBoxTH.duration = 0.07f;
		m_textBoxTH.ResetToBeginning ();
		m_textBoxTH.PlayForward ();
		m_textBoxTH.enabled = true;

		yield return new WaitForSeconds (0.07f);
		m_isPlayAnim = false;
		yield return new WaitForSeconds (0.5f);

		PlayMove ();
		// These tweens are destroyed after use while the node's TweenPosition is kept; a later
		// Show calls Init again to obtain tweens for the box and text.
		UnityEngine.Object.Destroy (m_textBoxTA);
		m_textBoxTA = null;
		UnityEngine.Object.Destroy (m_textBoxTS);
		m_textBoxTS = null;
		UnityEngine.Object.Destroy (m_textBoxTH);
		m_textBoxTH = null;
		UnityEngine.Object.Destroy (m_textBoxTW);
		m_textBoxTW = null;
		UnityEngine.Object.Destroy (m_textTA);
		m_textTA = null;
	}

	protected void Update ()
	{
	}

	void PlayMove ()
	{
		m_moveFrom = m_nodeTP.transform.localPosition;
		float disInterval = 10;
		// Direction codes: 2 moves down, 4 right, 6 up and 8 left, each by 10 units. Any other
		// value leaves m_moveTo as it was.
		if (m_dir == 2) 
		{
			m_moveTo = new Vector3(m_nodeTP.transform.localPosition.x,m_nodeTP.transform.localPosition.y - disInterval,m_nodeTP.transform.localPosition.z);
		} 
		else if (m_dir == 4) 
		{
			m_moveTo = new Vector3(m_nodeTP.transform.localPosition.x+ disInterval,m_nodeTP.transform.localPosition.y,m_nodeTP.transform.localPosition.z);
		} 
		else if (m_dir == 6) 
		{
			m_moveTo = new Vector3(m_nodeTP.transform.localPosition.x,m_nodeTP.transform.localPosition.y + disInterval,m_nodeTP.transform.localPosition.z);
		} 
		else if (m_dir == 8) 
		{
			m_moveTo = new Vector3(m_nodeTP.transform.localPosition.x - disInterval,m_nodeTP.transform.localPosition.y,m_nodeTP.transform.localPosition.z);
		}
		// With the fixed 10-unit interval this stores 20 (10 / 0.5).
		m_disInterval = disInterval/0.5f;
		m_canMove = true;
		m_dirFT = true;
		m_updateMoveTime = 0;
	}

	void SetTextBoxSize ()
	{
		m_textBoxSize = new Vector2 (m_textBoxWidget.width, m_textBoxWidget.height);
	}
}
