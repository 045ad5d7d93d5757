/*
 * Wraps a single ApplicationType in an object whose setter goes through NotifyBase.SetField.
 */
namespace RalneTec.model
{
    public class EnumClass : NotifyBase
    {
        private ApplicationType type;

        public ApplicationType ApplicationType
        {
            get { return type; }
            set { this.SetField(ref this.type, value); }
        }
    }
}
