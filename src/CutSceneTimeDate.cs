/// <summary>
/// Bundles a callback with a start time and a remaining time; the constructor takes the callback
/// first.
/// </summary>
public class CutSceneTimeDate {
	public float f_startTime;
	public float f_leftTime;
	
	public delegate void CallBack ();
	public CallBack cb_callback;
	
	public CutSceneTimeDate(CallBack callBack, float startTime, float leftTime)
	{
		cb_callback = callBack;		
		f_leftTime = leftTime;
		f_startTime = startTime;
	}
}
