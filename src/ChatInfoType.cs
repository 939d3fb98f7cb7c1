/// <summary> Kind of chat info (stored as int). </summary>
public enum ChatInfoType
{
    ChatIsRecordInfo = 0,
    Only_Text = 1
}
