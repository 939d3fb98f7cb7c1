/// <summary>
/// Marks a game system as a party to the network protocol (ISystem.2.cs names it as ISystem's base).
/// </summary>
public interface IProtocol
{
}
