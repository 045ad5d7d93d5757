using System;
using System.Collections.ObjectModel;

namespace RalneTec.model
{
    /// <summary>
    /// Collection für alle Programme/Ordner/Websites
    /// </summary>
    [Serializable]
    public class ManagedAppCollection : ObservableCollection<ManagedApplication>
    {
    }
}
