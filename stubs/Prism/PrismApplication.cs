// Stand-in for the Prism.Unity package (PrismApplication), which NuGet here does not serve.
using Prism.Ioc;
using System.Windows;
using System.Windows.Markup;
using Unity;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Unity")]

namespace Prism.Unity
{
    /// <summary>
    /// On start-up makes the Unity container, lets the application register its types, then
    /// creates the shell and shows it as the main window.
    /// </summary>
    public abstract class PrismApplication : Application
    {
        public IContainerProvider Container { get; private set; } = null!;

        protected abstract Window CreateShell();

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            var container = new UnityContainerExtension(new UnityContainer());
            RegisterTypes(container);
            Container = container;
            MainWindow = CreateShell();
            MainWindow.Show();
        }
    }

    /// <summary>
    /// Hands registration and resolution on to the Unity container.
    /// </summary>
    internal class UnityContainerExtension : IContainerRegistry, IContainerProvider
    {
        private readonly IUnityContainer _container;

        public UnityContainerExtension(IUnityContainer container)
            => _container = container;

        public T Resolve<T>()
            => _container.Resolve<T>();
    }
}
