// Stand-in for the ILRuntime script host: only the AppDomain type that the generated bindings take.
namespace ILRuntime.Runtime.Enviorment
{
    public class AppDomain
    {
    }
}
