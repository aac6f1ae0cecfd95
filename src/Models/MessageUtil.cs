/*
 * Shows error and information message boxes with a single OK button, turning each literal
 * backslash-n pair in the text into a real line break.
 */
using System;
using System.Windows;

namespace MUGEN_Remove_NoBarDisplay_Patch.Models
{
    internal static class MessageUtil
    {
        internal static void ShowErrorMessage(in string text, in string title)
        {
            MessageBox.Show(text.Replace(@"\n", Environment.NewLine), title, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        internal static void ShowInfoMessage(in string text, in string title)
        {
            MessageBox.Show(text.Replace(@"\n", Environment.NewLine), title, MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
