/*
 * Code-behind for a user control that adds one bindable ButtonSize value, a byte that defaults to
 * 3.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RalneTec.View {
    /// <summary>
    /// Interaktionslogik für AdministratorView.xaml.
    /// </summary>
    public partial class AdministratorView : UserControl {
        public AdministratorView () {
            InitializeComponent();
        }

        public byte ButtonSize {
            get { return (byte)GetValue(ButtonSizeProperty); }
            set { SetValue(ButtonSizeProperty, value); }
        }

        /// <summary>
        /// The default has to be a boxed byte to match the registered type; a plain 3 is an int and
        /// registration would fail.
        /// </summary>
        public static readonly DependencyProperty ButtonSizeProperty =
            DependencyProperty.Register("ButtonSize", typeof(byte),
              typeof(AdministratorView), new PropertyMetadata(Convert.ToByte(3)));
    }
}
