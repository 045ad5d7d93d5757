using RalneTec.model;
using RalneTec.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace RalneTec.dialog
{
    /// <summary>
    /// Interaktionslogik für MemberAdministrationDialog.xaml
    /// </summary>
    public partial class MemberAdministrationDialog : Window
    {

        public MemberAdministrationDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model is refreshed each time the combo box loses focus.
        /// </summary>
        private void ComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            MemberAdminModelView mamv = this.FindResource("AdminMember") as MemberAdminModelView;
            mamv.Refresh();
        }

        private void FocusOption_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            tb.SelectAll();
        }

        /// <summary>
        /// Versetzt die Richtige TextBox in den Fokus, so dass der Inhalt beim GotFocus schnell geändert werden kann
        /// </summary>
        public async void SetFocus()
        {
            // Waits until the "Neu" command has made the new entry current, then selects its text.
            await System.Threading.Tasks.Task.Delay(300);
            FocusOption.Focus();
            FocusOption.SelectAll();
        }

        /// <summary>
        /// Neu's handler moves focus to the first text box with its text selected, ready for the
        /// new entry that the button's NewCommand adds.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            SetFocus();
        }

        /// <summary>
        /// OK = Dialog Result auf True
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            System.Threading.Tasks.Task.Delay(100);
            DialogResult = true;
        }

        /// <summary>
        /// Abbruch = Dialog Result auf False
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
