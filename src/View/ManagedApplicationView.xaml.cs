/*
 * Code-behind for a user control that exposes five bindable layout values, app width and height,
 * font size, image alignment and image size, each a CLR wrapper over a dependency property
 * registered on this type.
 */
using System.Windows;
using System.Windows.Controls;

namespace RalneTec.View {
    /// <summary>
    /// Interaktionslogik für ManagedApplicationView.xaml
    /// </summary>
    
    public partial class ManagedApplicationView : UserControl {
        public ManagedApplicationView() {
            InitializeComponent();
        }

        public int AppWidth
        {
            get { return (int)GetValue(AppWidthProperty); }
            set { SetValue(AppWidthProperty, value); }
        }

        public int AppHeight
        {
            get { return (int)GetValue(AppHeightProperty); }
            set { SetValue(AppHeightProperty, value); }
        }

        /// <summary>
        /// Stored as int, so a fractional font size cannot be held here.
        /// </summary>
        public int AppFontSize
        {
            get { return (int)GetValue(AppFontSizeProperty); }
            set { SetValue(AppFontSizeProperty, value); }

        }

        public HorizontalAlignment ImageAlignment
        {
            get { return (HorizontalAlignment)GetValue(ImageAlignmentProperty); }
            set { SetValue(ImageAlignmentProperty, value); }
        }

        public int ImageSize
        {
            get { return (int)GetValue(ImageSizeProperty); }
            set { SetValue(ImageSizeProperty, value); }

        }


        /// <summary>
        /// Empty PropertyMetadata gives no explicit default, so each int property starts at 0 until
        /// it is bound or set.
        /// </summary>
        public static readonly DependencyProperty AppWidthProperty =
            DependencyProperty.Register("AppWidth", typeof(int), 
                typeof(ManagedApplicationView),
                new PropertyMetadata());

        public static readonly DependencyProperty AppHeightProperty =
            DependencyProperty.Register("AppHeight", typeof(int),
                typeof(ManagedApplicationView),
                new PropertyMetadata());

        public static readonly DependencyProperty AppFontSizeProperty =
            DependencyProperty.Register("AppFontSize", typeof(int),
                typeof(ManagedApplicationView),
                new PropertyMetadata());

        /// <summary>
        /// ImageAlignment starts at the enum's default value, Left, until something binds or sets
        /// it.
        /// </summary>
        public static readonly DependencyProperty ImageAlignmentProperty =
            DependencyProperty.Register("ImageAlignment", typeof(HorizontalAlignment),
                typeof(ManagedApplicationView),
                new PropertyMetadata());

        public static readonly DependencyProperty ImageSizeProperty =
            DependencyProperty.Register("ImageSize", typeof(int),
                typeof(ManagedApplicationView),
                new PropertyMetadata());
    }
}
