/// <summary>
/// A callback with nothing to pass, sent along with an event (HandFriendWindow passes one with
/// PlayHasFlower99FX for the effect to call back when done).
/// </summary>
public delegate void TortaDorCallBack();
