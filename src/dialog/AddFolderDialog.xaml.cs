using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RalneTec.dialog
{
    /// <summary>
    /// Logik für AddFolderDialog.xaml
    /// </summary>
    public partial class AddFolderDialog : Window
    {

        public AddFolderDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one and sets no initial selection,
        /// so GroupInsert starts empty. groupList is read only when useGroupBox is true.
        /// </summary>
        public AddFolderDialog(bool useGroupBox, List<string> groupList)
        {
            InitializeComponent();
            if (useGroupBox)
            {
                GroupBox.Visibility = Visibility.Visible;
                GroupInsert.Visibility = Visibility.Visible;
                GroupInsertText.Visibility = Visibility.Visible;

                for (int i = 0; i < groupList.Count; i++)
                {
                    GroupBox.Items.Add(groupList.ElementAt(i));
                }
            }
        }

        /// <summary>
        /// Öffnet den Ordnerselector von Windows
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Only the path is filled in. The name must still be typed before OK is accepted.
                FolderPath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Überprüft ob der Namens- und Pfadeintrag erfolgt ist
        /// Ist dies gegeben, so schließt sich der Dialog mit True ab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Both fields must be non-empty. Otherwise the dialog stays open and shows no message.
            if (!string.IsNullOrEmpty(FolderName.Text) && !string.IsNullOrEmpty(FolderPath.Text))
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
