/// <summary>
/// Plays the effect for a sent flower. SetSendFlowerType stores the type in static state, and
/// opening the window shows the matching effect nodes, then a timer closes the window after 2.8
/// seconds. The type must be set before the window opens.
/// </summary>
public class SendFlowersFxWindow : WindowRoot {
	private static int m_flowerType = -1;

	public static void SetSendFlowerType(int type) {
		m_flowerType = type;
	}

	public override void InitWindow(bool open = true, int state = 0) {
		base.InitCamera(open, false, -1, false);
		base.InitWindow(open, state);
		if (open) {
			InitWindowDetial();
		}
	}

	protected override void CreateWindow() {
		base.CreateWindow();
	}

	private void InitWindowDetial() {
		ShowSendFlowerEffect();
		TimerSys.Instance.AddTimerEventByLeftTime(delegate {
			InitWindow(false, 0);
		}, 2.8f);
	}

	private void ShowSendFlowerEffect() {
		SetActive(GetTrans("fx_flowers_01"), false);
		SetActive(GetTrans("fx_flowers_02"), false);
		SetActive(GetTrans("fx_flowers_03"), false);
		SetActive(GetTrans("fx_flowers_paomadeng"), false);
		switch (m_flowerType) {
			case 1:
				SetActive(GetTrans("fx_flowers_01"), true);
				break;
			case 2:
				SetActive(GetTrans("fx_flowers_02"), true);
				break;
			case 3:
				SetActive(GetTrans("fx_flowers_03"), true);
				SetActive(GetTrans("fx_flowers_paomadeng"), true);
				break;
		}
		// The reset means a later open without a new SetSendFlowerType call shows no effect; types
		// other than 1 to 3 also show nothing.
		m_flowerType = -1;
	}
}
