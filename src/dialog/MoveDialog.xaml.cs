using System.Windows;

namespace RalneTec.dialog
{
    public partial class MoveDialog : Window
    {
        /// <summary>
        /// The window holds only an empty grid and never sets a result.
        /// </summary>
        public MoveDialog()
        {
            InitializeComponent();
        }
    }
}
