/// <summary>
/// Marks a game system as a party to the network protocol (ISystem.Clear.cs names it as ISystem's base).
/// </summary>
public interface IProtocol
{
}
