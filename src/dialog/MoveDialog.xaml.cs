using System.Collections.Generic;
using System.Windows;

namespace RalneTec.dialog
{
    public partial class MoveDialog : Window
    {
        public MoveDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Offers the existing groups; a new name can be typed into the editable combo box.
        /// </summary>
        public MoveDialog(List<string> groupList) : this()
        {
            GroupBox.ItemsSource = groupList;
        }

        /// <summary>
        /// Closes with true only when a group name is given.
        /// </summary>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(GroupBox.Text))
            {
                DialogResult = true;
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
