using System.Collections.ObjectModel;

namespace RalneTec.model
{
    /// <summary>
    /// Collection der Mailempfänger
    /// </summary>
    internal class ALTAVELMemberCollection : ObservableCollection<ALTAVELMember>
    {
    }
}
