namespace tortador
{
  /// <summary>
  /// Layer names that code naming tortador.Constants reads. They are the same values as the
  /// game's own Constants, so both spellings put objects on the same layer.
  /// </summary>
  public static class Constants
  {
    public static string NPC_USE_LAYER = global::Constants.NPC_USE_LAYER;
  }

}
