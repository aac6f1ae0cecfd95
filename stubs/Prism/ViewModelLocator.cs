// Stand-in for Prism.Mvvm.ViewModelLocator of the Prism.Wpf package, which NuGet here does not serve.
using System;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Mvvm")]

namespace Prism.Mvvm
{
    public static class ViewModelLocator
    {
        /// <summary>
        /// When set to true on a view "X.Views.NameWindow", creates "X.ViewModels.NameWindowViewModel"
        /// from the view's assembly and makes it the view's DataContext.
        /// </summary>
        public static readonly DependencyProperty AutoWireViewModelProperty = DependencyProperty.RegisterAttached(
            "AutoWireViewModel", typeof(bool), typeof(ViewModelLocator), new PropertyMetadata(false, AutoWireViewModelChanged));

        public static bool GetAutoWireViewModel(DependencyObject obj)
            => (bool)obj.GetValue(AutoWireViewModelProperty);

        public static void SetAutoWireViewModel(DependencyObject obj, bool value)
            => obj.SetValue(AutoWireViewModelProperty, value);

        private static void AutoWireViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue || d is not FrameworkElement view)
            {
                return;
            }

            Type viewType = view.GetType();
            string viewModelName = viewType.FullName!.Replace(".Views.", ".ViewModels.") + "ViewModel";
            Type? viewModelType = viewType.Assembly.GetType(viewModelName);
            if (viewModelType != null)
            {
                view.DataContext = Activator.CreateInstance(viewModelType);
            }
        }
    }
}
