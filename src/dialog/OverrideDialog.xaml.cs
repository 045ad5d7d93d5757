/*
 * Offers two modes, Override and Additional. Each mode button stores its choice in OverrideResult
 * and closes with true, while cancel closes with false.
 */
using System.Windows;

namespace RalneTec.dialog
{
    public partial class OverrideDialog : Window
    {
        /// <summary>
        /// Holds Additional, the enum's zero value, until a button sets it, so it is only
        /// meaningful when the dialog returned true.
        /// </summary>
        public OverrideMode OverrideResult;
        public OverrideDialog()
        {
            InitializeComponent();
        }

        private void Override_Click(object sender, RoutedEventArgs e)
        {
            OverrideResult = OverrideMode.Override;
            DialogResult = true;
        }

        private void Additional_Click(object sender, RoutedEventArgs e)
        {
            OverrideResult = OverrideMode.Additional;
            DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        public enum OverrideMode
        {
            Additional,
            Override
        }
    }
}
