/*
 * Code-behind for a user control that lists managed applications and forwards double-clicks on
 * them to its view model. Layout settings are exposed as bindable dependency properties, each with
 * a default of 3 and a plain CLR wrapper, so XAML can bind or style them. A double-clicked item
 * passes the type, path and arguments of its bound application to the view model's command as one
 * tuple. The control's DataContext must be a ProgramManagerViewModel, and each item's DataContext
 * must be a ManagedApplication.
 */
using RalneTec.model;
using RalneTec.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace RalneTec.View
{
    /// <summary>
    /// Interaktionslogik für ProgramManagerView.xaml
    /// </summary>
    public partial class ProgramManagerView : UserControl
    {
        /// <summary>
        /// Each default is made with Convert.ToByte because a metadata default must match the
        /// registered type; a boxed int 3 would make registration throw.
        /// </summary>
        public static readonly DependencyProperty ButtonSizeProperty =
			DependencyProperty.Register( "ButtonSize", typeof( byte ), typeof( ProgramManagerView ), new PropertyMetadata( System.Convert.ToByte( 3 ) ) );
        public static readonly DependencyProperty AppWidthProperty =
			DependencyProperty.Register( "AppWidth", typeof( byte ), typeof( ProgramManagerView ), new PropertyMetadata( System.Convert.ToByte( 3 ) ) );
        public static readonly DependencyProperty AppHeightProperty =
			DependencyProperty.Register( "AppHeight", typeof( byte ), typeof( ProgramManagerView ), new PropertyMetadata( System.Convert.ToByte( 3 ) ) );
        public static readonly DependencyProperty ImageAlignmentProperty =
			DependencyProperty.Register( "ImageAlignment", typeof( byte ), typeof( ProgramManagerView ), new PropertyMetadata( System.Convert.ToByte( 3 ) ) );
        public static readonly DependencyProperty ImageSizeProperty =
			DependencyProperty.Register( "ImageSize", typeof( byte ), typeof( ProgramManagerView ), new PropertyMetadata( System.Convert.ToByte( 3 ) ) );
        /// <summary>
        /// Registered as int, so the default is a plain int, unlike the byte properties above.
        /// </summary>
        public static readonly DependencyProperty FontSizeProperty =
			DependencyProperty.Register( "FontSize", typeof( int ), typeof( ProgramManagerView ), new PropertyMetadata( 3 ) );
        

		public byte ButtonSize
		{
			get => (byte)GetValue( ButtonSizeProperty );
			set => SetValue( ButtonSizeProperty, value );
		}
		public byte AppWidth
		{
			get => (byte)GetValue( AppWidthProperty );
			set => SetValue( AppWidthProperty, value );
		}
		public byte AppHeight
		{
			get => (byte)GetValue( AppHeightProperty );
			set => SetValue( AppHeightProperty, value );
		}

		public byte ImageAlignment
		{
			get => (byte)GetValue( ImageAlignmentProperty );
			set => SetValue( ImageAlignmentProperty, value );
		}
		public byte ImageSize
		{
			get => (byte)GetValue( ImageSizeProperty );
			set => SetValue( ImageSizeProperty, value );
		}
		public int FontSize
		{
			get => (int)GetValue( FontSizeProperty );
			set => SetValue( FontSizeProperty, value );
		}

		public ProgramManagerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A double-click starts the entry: the view model takes its type, path and arguments.
        /// </summary>
        private void ListViewItem_MouseDoubleClick( object sender, System.Windows.Input.MouseButtonEventArgs e )
        {
            // The sender is the list item itself, so its DataContext is the bound application
            // entry.
            ManagedApplication mApp = (ManagedApplication)( (ListViewItem)sender ).DataContext;
            ( (ProgramManagerViewModel)DataContext ).ProgramManagerDoubleClick.Execute( System.Tuple.Create( mApp.AppType, mApp.Path, mApp.Args ) );
        }

    }
}
