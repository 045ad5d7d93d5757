/*
 * Code-behind for a user control with a bindable byte ButtonSize that defaults to 4.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RalneTec.View {
    /// <summary>
    /// Interaktionslogik für AutostartView.xaml
    /// </summary>
    public partial class AutostartView : UserControl {
        public AutostartView() {
            InitializeComponent();
        }

        public byte ButtonSize {
            get { return (byte)GetValue(ButtonSizeProperty); }
            set { SetValue(ButtonSizeProperty, value); }
        }

        /// <summary>
        /// Convert.ToByte makes the default a byte, matching the registered type; an int literal
        /// here would be rejected.
        /// </summary>
        public static readonly DependencyProperty ButtonSizeProperty =
            DependencyProperty.Register("ButtonSize", typeof(byte),
              typeof(AutostartView), new PropertyMetadata(Convert.ToByte(4)));

    }
}
