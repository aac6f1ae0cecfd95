// Stand-in for the container interfaces of the Prism.Core package, which NuGet here does not serve.
namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
    }

    public interface IContainerProvider
    {
        T Resolve<T>();
    }
}
