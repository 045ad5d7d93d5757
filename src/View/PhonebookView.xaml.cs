/*
 * Code-behind for a user control that starts a prepared mail when a text block showing an address
 * is clicked.
 */
using RalneTec.model;
using System.Windows.Controls;

namespace RalneTec.View
{
    /// <summary>
    /// Interaktionslogik für PhonebookView.xaml
    /// </summary>
    public partial class PhonebookView : UserControl
    {
        public PhonebookView()
        {
            InitializeComponent();
        }

        private void MailBox_MouseDown( object sender, System.Windows.Input.MouseButtonEventArgs e )
        {
            // The clicked text block's Text is passed on as the recipient string.
            OutlookHelper.PrepareMailWithRecipients( ( sender as TextBlock ).Text );
        }

        
    }
}
