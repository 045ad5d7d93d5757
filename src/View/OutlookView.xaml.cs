/*
 * Code-behind for a WPF user control. It adds one byte dependency property, ButtonSize, that XAML
 * can set or bind, with a default of 3.
 */
using System.Windows;
using System.Windows.Controls;

namespace RalneTec.View
{
    /// <summary>
    /// Interaktionslogik für OutlookView.xaml
    /// </summary>
    public partial class OutlookView : UserControl
    {
        /// <summary>
        /// The default is made with Convert.ToByte because the default must match the registered
        /// byte type, and a bare 3 would box as an int and fail registration.
        /// </summary>
        public static readonly DependencyProperty ButtonSizeProperty =
            DependencyProperty.Register("ButtonSize", typeof(byte), typeof(OutlookView), new PropertyMetadata(System.Convert.ToByte(3)));

        public byte ButtonSize
        {
            get => (byte)GetValue(ButtonSizeProperty);
            set => SetValue(ButtonSizeProperty, value);
        }
        public OutlookView()
        {
            InitializeComponent();
        }
    }
}
