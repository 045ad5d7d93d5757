using System.Windows.Controls;
using System.Windows.Media;

namespace RalneTec.model
{
    /// <summary>
    /// Button of the command bars. It lets the bar's gradient show through and writes in a light
    /// colour; margin and padding come from the views' styles.
    /// </summary>
    public class AppBubbleButton : Button
    {
        public AppBubbleButton()
        {
            Background = Brushes.Transparent;
            Foreground = Brushes.White;
        }
    }
}
