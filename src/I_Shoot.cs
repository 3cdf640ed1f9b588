/// <summary>
/// Single-method contract for anything that can be told to fire.
/// </summary>
public interface I_Shoot
{
    void Shoot();
}
