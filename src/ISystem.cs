/// <summary>
/// Contract for systems advanced by calling Tick with a float delta.
/// </summary>
public interface ISystem
{
    void Tick(float delta);
}
