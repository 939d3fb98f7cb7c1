/// <summary>
/// Guard of a TransferState entry: called with the current state, the input and the target state;
/// returning false rejects the entry.
/// </summary>
public delegate bool TransferStateBaseTransfer<T>(T curState, TransferStateInput input, T dstState);
