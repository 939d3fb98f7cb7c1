/// <summary> What FightLogic.HandleMeshDisappear hides or shows. EMDT_Monster is the model and weapons (ShaderController.MeshDisappearType.ModelWeapon, 1); EMDT_HudUI (3) is the HP bar and name nodes only. </summary>
public enum EnumMeshDisappearType
{
    EMDT_Monster = 1,
    EMDT_HudUI = 3
}
