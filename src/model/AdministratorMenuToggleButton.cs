using System.Windows.Controls.Primitives;

namespace RalneTec.model
{
    /// <summary>
    /// Toggle of the AdministratorView that shows and hides the admin tools.
    /// </summary>
    public class AdministratorMenuToggleButton : ToggleButton
    {
    }
}
