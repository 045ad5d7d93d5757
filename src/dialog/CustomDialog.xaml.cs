/*
 * Hands an ALTAVELMemberCollection to the CustomViewModel held in the window's "ViewCustoms"
 * resource through CopyOriginalData. Apply and Close publishes the view model's CustomList as
 * Collection and closes with true. Close returns false and leaves Collection unset.
 */
using RalneTec.model;
using RalneTec.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RalneTec.dialog
{
    /// <summary>
    /// Interaktionslogik für CustomDialog.xaml
    /// </summary>
    public partial class CustomDialog : Window
    {

        /// <summary>
        /// Stays null unless Apply and Close is clicked.
        /// </summary>
        internal ALTAVELMemberCollection Collection { get; private set; }

        public CustomDialog()
        {
            InitializeComponent();
        }

        internal CustomDialog(ALTAVELMemberCollection collection) : this()
        {
            CustomViewModel cvm = this.FindResource("ViewCustoms") as CustomViewModel;
            // If the resource is not a CustomViewModel, nothing is passed on.
            cvm?.CopyOriginalData(collection);
        }

        private void Closes_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void ApplyAndClose_Click(object sender, RoutedEventArgs e)
        {
            CustomViewModel cvm = this.FindResource("ViewCustoms") as CustomViewModel;
            Collection = cvm.CustomList;
            DialogResult = true;
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            tb.SelectAll();
        }

        private void TextBox_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A mouse press on a text box selects all of its text, the same as gaining focus.
            TextBox_GotFocus(sender, e);
        }
    }
}
