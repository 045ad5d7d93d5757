/*
 * Yes/cancel confirmation window: Yes closes with DialogResult true and cancel closes with false,
 * which ShowDialog reports to the caller.
 */
using System.Windows;

namespace RalneTec.dialog
{
    public partial class DeleteAllSureDialog : Window
    {
        public DeleteAllSureDialog()
        {
            InitializeComponent();
        }

        private void Yes_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
