/// <summary> Daily activity states, as DailyStateType values: accepted means the activity can be joined. </summary>
public static class DailyState
{
    public const DailyStateType DAILY_ACCEPTED = DailyStateType.DST_CanGoahead;
}
