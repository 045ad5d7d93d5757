/*
 * Code-behind for a user control with a bindable byte ButtonSize that defaults to 3.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RalneTec.View {
    /// <summary>
    /// Interaktionslogik für CallingView.xaml.
    /// </summary>
    public partial class CallingView : UserControl {
        public CallingView () {
            InitializeComponent();
        }

        public byte ButtonSize {
            get { return (byte)GetValue(ButtonSizeProperty); }
            set { SetValue(ButtonSizeProperty, value); }
        }
        /// <summary>
        /// The default is converted to byte because it must match the registered type exactly.
        /// </summary>
        public static readonly DependencyProperty ButtonSizeProperty =
            DependencyProperty.Register("ButtonSize", typeof(byte),
              typeof(CallingView), new PropertyMetadata(Convert.ToByte(3)));
    }
}
