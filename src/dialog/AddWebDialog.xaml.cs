/*
 * Collects a website name and URL, lets the user choose a group, and uses radio buttons to set
 * WebType to a browser-specific ApplicationType. When OK is pressed with both text fields filled,
 * it fetches the site's icon from Google's favicon service into AppSettings.FavIconPath. It then
 * records the host and its file path in the shared MainWindow.WebDictionary and closes with true.
 */
using RalneTec.model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;

namespace RalneTec.dialog
{
    /// <summary>
    /// Logik für AddWebDialog.xaml
    /// </summary>
    public partial class AddWebDialog : Window
    {
        public ApplicationType WebType { get; set; }

        public AddWebDialog()
        {
            InitializeComponent();
            // Website stays the type until a radio button picks a browser.
            WebType = ApplicationType.Website;
        }

        public AddWebDialog(bool useGroupBox, List<string> groupList) : this()
        {
            if (useGroupBox)
            {
                GroupBox.Visibility = Visibility.Visible;
                GroupInsert.Visibility = Visibility.Visible;
                GroupInsertText.Visibility = Visibility.Visible;

                // groupList must be non-null whenever useGroupBox is true.
                for (int i = 0; i < groupList.Count; i++)
                {
                    GroupBox.Items.Add(groupList.ElementAt(i));
                }

                GroupBox.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Überprüft ob der Namens- und URL-Eintrag erfolgt ist
        /// Ist dies gegeben, so schließt sich der Dialog mit True ab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(WebName.Text) && !string.IsNullOrEmpty(WebURL.Text))
            {
                // The icon fetch runs first, and it reports its own errors, so the dialog still
                // closes with true when the download fails.
                ExtractFavIcon(WebURL.Text);
                DialogResult = true;
            }
        }

        public void ExtractFavIcon(string URL)
        {
            string host = URL.Replace("http://", "").Replace("https://", "").Replace("www.", "");
            if (host.Contains("/")) host = host.Substring(0, host.IndexOf("/"));
            try
            {
                // A host already in the dictionary skips the request, so each host is fetched at
                // most once.
                if (!MainWindow.WebDictionary.ContainsKey(host))
                {
                    using (WebClient webClient = new WebClient())
                    {
                        // The full entered URL, not the stripped host, is sent as the domain, with
                        // a requested size of 64.
                        string SourceURL = "https://www.google.com/s2/favicons?sz=64&domain=" + URL;
                        webClient.DownloadFile(SourceURL, AppSettings.FavIconPath + "\\" + host + ".png");
                    }
                    // This entry is added only after the download returns, so a failed fetch
                    // leaves no entry and the next attempt tries again.
                    MainWindow.WebDictionary.Add(host, (AppSettings.FavIconPath + "\\" + host + ".png"));
                }
            }
            catch (WebException ex)
            {
                // Network and HTTP failures are shown here with their message.
                MessageBox.Show("Ein Fehler beim Hinzufügen einer Webseite ist aufgetreten:" + Environment.NewLine + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                // Any other exception, such as a problem with the file path, is also shown rather
                // than rethrown.
                MessageBox.Show("Ein allgemeiner Fehler beim Hinzufügen einer Webseite ist aufgetreten. Näheres entnehmen Sie bitte der angehängten Fehlermeldung und reichen diese weiter:" + Environment.NewLine + Environment.NewLine + ex.Message);
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // The button's caption text picks the type, so these strings must match the XAML
            // content exactly; any other caption maps to Website.
            string name = (sender as RadioButton).Content.ToString();
            switch (name)
            {
                case "Chrome":
                    WebType = ApplicationType.Chrome;
                    break;
                case "IE / Edge":
                    WebType = ApplicationType.Edge;
                    break;
                case "Firefox":
                    WebType = ApplicationType.Firefox;
                    break;
                default:
                    WebType = ApplicationType.Website;
                    break;
            }
        }

        private void GroupBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Calls ToString on SelectedItem, so this handler requires an item to be selected.
            GroupInsert.Text = GroupBox.SelectedItem.ToString();
        }
    }
}
