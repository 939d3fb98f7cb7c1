/// <summary>
/// Called by TransferState after a state change, with the old and the new state.
/// </summary>
public delegate void StateTransfer<T>(T oldState, T newState);
