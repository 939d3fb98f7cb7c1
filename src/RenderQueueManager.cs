/// <summary>Render passes of creature meshes.</summary>
public class RenderQueueManager
{
    /// <summary>
    /// Which meshes a pass covers, in the numbers FightLogic.HandleMeshDisappear and
    /// ShaderController.MeshDisappearType use: Default is the model with its weapons (1),
    /// Dissolve the weapons alone (2).
    /// </summary>
    public enum RenderQueue
    {
        Default = 1,
        Dissolve = 2,
    }
}
