using System.Windows;

namespace RalneTec.dialog
{
    /// <summary>
    /// Edits AppSettings.Settings directly through its bindings. OK closes with true, so that the
    /// caller saves the settings.
    /// </summary>
    public partial class ToolAdministrationDialog : Window
    {
        public ToolAdministrationDialog()
        {
            InitializeComponent();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
