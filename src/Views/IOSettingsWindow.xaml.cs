/*
 * Code-behind only loads this window's layout defined in XAML.
 */
using System.Windows;

namespace MUGEN_Remove_NoBarDisplay_Patch.Views
{
    public partial class IOSettingsWindow : Window
    {
        public IOSettingsWindow()
            => InitializeComponent();
    }
}
