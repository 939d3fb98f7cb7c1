/// <summary> State of the main window: leisure or combat. </summary>
public enum MainWindowState
{
    Leisure = 0,
    Combat = 1,
    Fight = 2
}
