/// <summary>
/// A warship driven by the computer.
/// </summary>
public class BoatAritifitialInteligence : AritifitialInteligence
{
}
