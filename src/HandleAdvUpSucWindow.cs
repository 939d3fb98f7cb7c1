/*
 * Shows a before-and-after view of a card that has just been advanced. When opened, it reads the
 * selected card from the temporary UI data pool. It fills the "IconIcon" panel with advance level
 * m_advLevel-1 and the "upIcon" panel with m_advLevel. It then lists combat score, HP and attack
 * as pre and now values. Clicking "Btn" or "bgBtn" closes the window.
 */
using UnityEngine;
using zenrelin;
using static CCardSys;

public class HandleAdvUpSucWindow : WindowRoot
{
	/// <summary>
	/// Set only in InitWindowDetail, and every other helper reads it, so they must run after that
	/// assignment.
	/// </summary>
	private CCard m_currentCard;
	
	
	//--------------------------------------------------------------------
	public override void InitWindow (bool open = true, int state = 0)
	{
		InitCamera(open);
		base.InitWindow (open, state);

		if (open) {
			// Card data is read only when opening; closing skips it.
			InitWindowDetail();
		}
	}

	//--------------------------------------------------------------------
	protected override void HandleWidgetClick (GameObject gb)
	{
		if (!CheckBtnCanClick(gb))
			return;
		
		base.HandleWidgetClick (gb);

		// Checked after the base handler runs, so the base class still sees a null click.
		if (gb == null) {
			return;
		}
		
		string strClickObjName = gb.name;

		if (strClickObjName == "Btn" || strClickObjName == "bgBtn") {
			InitWindow(false);
		}
	}
	
	//--------------------------------------------------------------------
	void InitWindowDetail ()
	{
		m_currentCard = (CCard)UITempDataPool.GetData (EnumUITempData.ETD_CardSelect);

		InitIcon ();

		InitPP ();
	}
	
	//--------------------------------------------------------------------
	void InitIcon ()
	{
		// 当前品阶
		Vector2 v2Icon = TortaDorUITools.GetCardQualityByAdvLevel (m_currentCard.m_advLevel-1);
		// The quality vector's y becomes a name suffix: y of 2 gives the name plus " +2", while y
		// of 0 adds nothing.
		string strName = m_currentCard.m_name + (v2Icon.y == 0 ? "" : " +" + v2Icon.y);

		LoadIcon (GetTrans (GetTrans ("IconIcon"), "EquipOne"), m_currentCard.m_icon);
		SetCardQulity (GetTrans (GetTrans ("IconIcon"), "square"), m_currentCard.m_advLevel-1);
		SetLabel (GetTrans (GetTrans ("IconIcon"), "starLv"), GetCardStar(m_currentCard.m_starLevel));
		SetLabel (GetTrans (GetTrans ("IconIcon"), "name"), strName);

		Transform plus = GetTrans (GetTrans ("IconIcon"), "plus");
		// The plus badge appears only when y is nonzero and x is at least 4. It is created on
		// first need; otherwise an existing badge is hidden.
		if (v2Icon.y != 0 && v2Icon.x >= 4f) {
			UISprite sPlus = null;
			if (plus == null) {
				UISprite sDes = GetTrans (GetTrans ("IconIcon"), "EquipOne").GetComponent<UISprite>();
				sPlus = CreateSprite("plus", GetTrans (GetTrans ("IconIcon"), "EquipOne"), sDes);
			} else {
				sPlus = plus.GetComponent<UISprite>();
			}
			// GetPlusIcon maps only 1 to 3, so any other y leaves an empty sprite name.
			sPlus.spriteName = GetPlusIcon((int)v2Icon.y);
		} 
		else {
			if (plus != null)
				plus.gameObject.SetActive(false);
		}

		// 进阶后
		Vector2 v2IconUp = TortaDorUITools.GetCardQualityByAdvLevel (m_currentCard.m_advLevel);
		// Same steps as the first panel, using the current advance level instead of the one below
		// it.
		strName = m_currentCard.m_name + (v2IconUp.y == 0 ? "" : " +" + v2IconUp.y);
		
		LoadIcon (GetTrans (GetTrans ("upIcon"), "EquipOne"), m_currentCard.m_icon);
		SetCardQulity (GetTrans (GetTrans ("upIcon"), "square"), m_currentCard.m_advLevel);
		SetLabel (GetTrans (GetTrans ("upIcon"), "starLv"), GetCardStar(m_currentCard.m_starLevel));
		SetLabel (GetTrans (GetTrans ("upIcon"), "name"), strName);
		
		plus = GetTrans (GetTrans ("upIcon"), "plus");
		if (v2IconUp.y != 0 && v2IconUp.x >= 4f) {
			UISprite sPlus = null;
			if (plus == null) {
				UISprite sDes = GetTrans (GetTrans ("upIcon"), "EquipOne").GetComponent<UISprite>();
				sPlus = CreateSprite("plus", GetTrans (GetTrans ("upIcon"), "EquipOne"), sDes);
			} else {
				sPlus = plus.GetComponent<UISprite>();
			}
			sPlus.spriteName = GetPlusIcon((int)v2IconUp.y);
		} 
		else {
			if (plus != null)
				plus.gameObject.SetActive(false);
		}
	}
	
	//--------------------------------------------------------------------
	string GetPlusIcon (int plus)
	{
		switch (plus) {
		case 1:
			return "frame_common_plus1";
		case 2:
			return "frame_common_plus2";
		case 3:
			return "frame_common_plus3";
		default:
			// Any value outside 1 to 3 yields an empty sprite name.
			return "";
		}
	}
	
	//--------------------------------------------------------------------
	UISprite CreateSprite(string name, Transform trans, UISprite desSprite)
	{
		GameObject goPlus = new GameObject(name);
		UISprite sPlus = goPlus.AddComponent<UISprite>();
		
		sPlus.atlas = desSprite.atlas;
		
		// The new sprite becomes a sibling of trans and copies its local scale and position, so it
		// sits over it. Its depth of +10 draws it above the source sprite.
		goPlus.transform.parent = trans.parent;
		goPlus.transform.localScale = trans.localScale;
		goPlus.transform.localPosition = trans.localPosition;
		
		sPlus.width = desSprite.width;
		sPlus.height = desSprite.height;
		sPlus.depth = desSprite.depth + 10;
		return sPlus;
	}
	
	//--------------------------------------------------------------------
	void InitPP()
	{
		// The equipment table entry is keyed by card id and previous advance level. Its score, hp
		// and attack are used as the gains from this advance.
		CardEquip card = (CardEquip)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardEquipList>(new CardEquipID(m_currentCard.m_id, m_currentCard.m_advLevel-1));

		SetArrow(GetTrans("fightCombat"), TextData.GetText(EnumText.ET_CardCombatScore), m_currentCard.m_combatValue, card.score);
		SetArrow(GetTrans("lifeRoot"), TextData.GetText(EnumText.ET_CardPpHp), m_currentCard.m_maxHP.m_totalValue, card.hp);
		SetArrow(GetTrans("attRoot"), TextData.GetText(EnumText.ET_CardPpPhysicAtt), m_currentCard.m_attack.m_totalValue, card.attack);
	}

	//--------------------------------------------------------------------
	void SetArrow(Transform trans, string ppName, int now, int offset)
	{
		SetLabel (GetTrans (trans, "ppName"), ppName);
		// Pre is now minus the gain: for example, now 1200 with offset 150 shows 1050.
		SetLabel (GetTrans (trans, "pre"), (now- offset));
		SetLabel (GetTrans (trans, "now"), now);
	}

} //HandleAdvUpSucWindow
