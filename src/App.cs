/*
 * Starts the Prism application with a Unity container and shows the main window, resolved from
 * that container, as its shell.
 */
using MUGEN_Remove_NoBarDisplay_Patch.Views;
using Prism.Ioc;
using Prism.Unity;
using System.Windows;

namespace MUGEN_Remove_NoBarDisplay_Patch
{
    public partial class App : PrismApplication
    {
        protected override Window CreateShell()
            => this.Container.Resolve<MainWindow>();

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }
    }
}
