/*
 * Popup that lists the current war's participants and offers to enter the fight. If WarInfo is
 * null it closes itself as soon as it opens. Slots 3 and 4 both receive the same third country,
 * and only one is shown depending on whether the declarer has a partner. The begin button first
 * requires downloaded assets.
 */
using UnityEngine;


using zenrelin;

using tortador;

public class HandleCountryWarPopBeginWindow : WindowRoot
{

	public override void InitWindow (bool open = true, int state = 0)
	{
		InitCamera (open);

		base.InitWindow (open, state);

		if (open) {
			InitWindowDetail();
		}
	}

	void InitWindowDetail()
	{
		if (CountryWarSys.Instance.WarInfo == null)
		{
			InitWindow(false);

			return;
		}

		bool hasOtherCountry = CountryWarSys.Instance.GetOtherGroupCountry(CountryWarSys.Instance.WarInfo.groups, CountryWarSys.Instance.WarInfo.declare) != 0;
		
	
		// Slot 3 is for the two-country layout and slot 4 for the layout with a partner, but both
		// are filled with the same data.
		for (int i = 1; i <= 4; i++) {
			
			Transform countryTrans = GetTrans ( TortaDorString.LinkString("country", i));

			int countryId = 0;

			if (i == 1)
			{
				countryId = CountryWarSys.Instance.WarInfo.declare;
			}
			else if (i == 2)
			{
				countryId = CountryWarSys.Instance.WarInfo.bedeclare;
			}  
			else if (i == 3 || i == 4)
			{
				if (CountryWarSys.Instance.WarInfo.groups != null)
				{
					// If no group country is outside declarer and target, countryId stays 0 and
					// gets the default sprite.
					CWarCountryGroup group = CountryWarSys.Instance.WarInfo.groups.Find((x) => x.country != CountryWarSys.Instance.WarInfo.declare && x.country != CountryWarSys.Instance.WarInfo.bedeclare);

					if (group != null)
					{
						countryId = group.country;
					}
				}

				if (i == 3)
				{
					SetActive(countryTrans, !hasOtherCountry);

				}

				if (i == 4)
				{
					SetActive(countryTrans, hasOtherCountry);

				}

			}

			SetSprite (countryTrans, GetCountrySpriteName (countryId));
			
			SetLabel (GetTrans (countryTrans, "name"), CCountrySys.Instance.GetCountryName (countryId));
			
			SetActive (GetTrans (countryTrans, "labelMy"), countryId == CCountrySys.Instance.m_countryInfo.m_country);
		}
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		base.HandleWidgetClick(gb);
		
		if (gb == null)
			return;
		
		string nodeName = gb.name;

		if (nodeName == "btn_close" ) {
			
			InitWindow(false);
			
			return;
			
		} else if (nodeName == "btnBgein") {

			// Without the needed assets the download choice window opens and this popup stays
			// open.
			if (!DownLoadSys.Instance.CheckIsAssetsReady())
			{
				DownLoadSys.Instance.ShowSelectDownloadWindow();
				
				return;
			}

			InitWindow(false);

			CountryWarSys.Instance.TransferToFightScene();
			
			return;
			
		}
		
	}

	/// <summary>
	/// Same mapping as the info window, where unknown ids use country 1's sprite.
	/// </summary>
	string GetCountrySpriteName(int countryId)
	{
		switch (countryId) {
			
		case 1:
			return "country_state_ico_jinling";
			
		case 2:
			return "country_state_ico_chiyan";
			
		case 3:
			return "country_state_ico_qingqiu";
			
		default:
			return "country_state_ico_jinling";
		}
		
		
	}




}
