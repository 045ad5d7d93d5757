using Microsoft.Win32;
using RalneTec.model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RalneTec.dialog
{
    public partial class AddAppDialog : Window
    {
        /// <summary>
        /// The parameterless form shows only name, path and arguments. The group controls stay
        /// collapsed as declared in the XAML.
        /// </summary>
        public AddAppDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The group controls are shown only when comboBoxUsage is true. A null grouplist leaves
        /// the combo box empty and with no selection.
        /// </summary>
        public AddAppDialog(bool comboBoxUsage, List<string> grouplist) : this()
        {
            // Optionale Visuelle Elemente zum Einfügen einer neuen ApplicationGroup
            if (comboBoxUsage)
            {
                GroupInsert.Visibility = Visibility.Visible;
                GroupInsertText.Visibility = Visibility.Visible;
                GroupBox.Visibility = Visibility.Visible;
            }

            // Wird die Liste nicht komplett mitgegeben (Wird als Null überliefert) so soll kein Array in die Combobox eingefügt werden
            if (grouplist != null)
            {
                // Items keep the order of grouplist. Setting SelectedIndex to 0 afterwards raises
                // SelectionChanged, which copies the first group name into GroupInsert.
                for (int x = 0; x < grouplist.Count; x++)
                {
                    GroupBox.Items.Add(grouplist.ElementAt(x));
                }

                // Die Auswahl wird auf das erste Element der Liste gesetzt
                GroupBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Überprüft ob die Textboxen des Namens und Pfades vorhanden sind, so soll das Dialogfenster mit True geschlossen werden
        /// Ist dies nicht der Fall bleibt das Dialogfenster erhalten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Only emptiness is checked, so whitespace or a path that does not exist still closes
            // the dialog. If DialogResult is left unset, the window stays open and no message is
            // shown.
            if (!string.IsNullOrEmpty(AppName.Text) && !string.IsNullOrEmpty(AppPath.Text))
            {
                DialogResult = true;
            }
        }

        /// <summary>
        /// Der "Abbruchdialog" soll ohne Überprüfung das Dialogfenster schließen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        /// <summary>
        /// GroupInsert stays editable, so the combo box only prefills it. The typed group name may
        /// differ from every list entry.
        /// </summary>
        private void GroupBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            GroupInsert.Text = GroupBox.SelectedItem.ToString();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                AppPath.Text = openFileDialog.FileName;
                if (string.IsNullOrEmpty(AppName.Text))
                {
                    // The default name is the text after the last backslash, e.g.
                    // "C:\Tools\app.exe" gives "app.exe". A name the user already typed is kept.
                    AppName.Text = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf('\\') + 1);
                }
            }
        }
    }
}
