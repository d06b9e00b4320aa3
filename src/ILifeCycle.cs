 
/// <summary>
/// Start and shutdown hooks: Startup and Terminate, neither taking arguments.
/// </summary>
public interface ILifeCycle  {
    void Startup();
    void Terminate();
}
