/*
 * Observable list of ExpanderApp groups that notifies bindings when groups are added or removed.
 */
using System.Collections.ObjectModel;

namespace RalneTec.model
{
    internal class ExpanderAppCollection : ObservableCollection<ExpanderApp>
    {
    }
}
