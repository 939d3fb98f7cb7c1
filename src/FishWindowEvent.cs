/// <summary> What EEventType.FishWindowEvent asks the fish window to do (its int parameter): 1 re-initialises it as on enable. </summary>
public enum FishWindowEvent
{
    CallLthOnEnable = 1
}
