/// <summary> Renderer queue kinds. </summary>
public enum XYRendererQueues
{
    RQ_Default = 0
}
