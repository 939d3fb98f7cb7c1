/*
 * Shows a guild dungeon reward window filled with fixed sprites and text entries when it opens,
 * and closes on the back button or the background.
 */
using UnityEngine;

public class HandleGuildFubenRewardWindow : WindowRoot
{

	public override void InitWindow (bool open = true,int state = 0){
		InitCamera (open, true);
		base.InitWindow (open,state);
		if(open)
			InitWindowDetail();
	}

	public override void ClearEventHandler ()
	{
		base.ClearEventHandler ();
	}

	protected override void CreateWindow (){
		base.CreateWindow ();
	}


	protected override void HandleWidgetClick(GameObject gb){
		if (!CheckBtnCanClick (gb))
			return;
		base.HandleWidgetClick (gb);
		string name = gb.name;
		switch (name) {
		case "btn_back":
		case "bg_btn":
			InitWindow (false, 0);
			break;
		}
	}

	private void InitWindowDetail(){
		// Reward slots are named "reward1" to "reward4", and all four get the same icon.
		for (int i = 1; i <= 4; i++) {
			SetSprite (GetTrans (GetTrans ("reward" + i), "ico"), "ico_cardskill1_caoren");
		}

		SetSprite (GetTrans ("ico_mark"), "btn_guoguanzhanjiang_pass");

		SetSprite (GetTrans (GetTrans ("city"), "bg_city"), "ico_sys_jiumei");

		SetLabel (GetTrans ("txt_city_name"), TextData.GetText (400153));

		SetLabel (GetTrans (GetTrans ("title"), "txt_title"), TextData.GetText (400154));
	}
}
