using System;
using System.Windows.Markup;

namespace RalneTec.model
{
    /// <summary>
    /// Klasse um die Mailempfänger darzustellen
    /// </summary>
    public class ALTAVELMember : NotifyBase
    {
        #region Properties
        private string _lastname;
        public string Lastname
        {
            get { return _lastname; }
            set { SetField(ref _lastname, value); }
        }

        private string _prename;
        public string Prename
        {
            get { return _prename; }
            set { SetField(ref _prename, value); }
        }

        private string _callingNumber;
        public string CallingNumber
        {
            get { return _callingNumber; }
            set { SetField(ref _callingNumber, value); }
        }

        private string _mail;
        public string Mail
        {
            get { return _mail; }
            set { SetField(ref _mail, value); }
        }

        private ALTAVELUnit _unit;
        public ALTAVELUnit Unit
        {
            get { return _unit; }
            set { SetField(ref _unit, value); }
        }
        #endregion Properties

        #region Konstruktoren
        /// <summary>
        /// Parameterless constructor, needed for creation without arguments, for example by XAML or
        /// serialisation.
        /// </summary>
        public ALTAVELMember() { }

        /// <summary>
        /// Unit defaults to Custom when no department is given.
        /// </summary>
        public ALTAVELMember(string lastname, string prename, string callinnumber, string mail, ALTAVELUnit unit = ALTAVELUnit.Custom)
        {
            _lastname = lastname;
            _prename = prename;
            _callingNumber = callinnumber;
            _mail = mail;
            _unit = unit;
        }
        #endregion Konstruktoren

    }

    /// <summary>
    /// MarkupExtension, die die ALTAVELUnit Enumeration wiederspiegelt, um damit Dynamisch ComboBoxen zu füllen
    /// </summary>
    public class ALTAVELUnitClass : MarkupExtension  //muss zwingend public sein
    {
        readonly Type _type;

        /// <summary>
        /// The enum type is passed in from XAML, so the extension works for any enum, not only
        /// ALTAVELUnit.
        /// </summary>
        public ALTAVELUnitClass(Type type)
        { _type = type; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returns the values in declaration order.
            return Enum.GetValues(_type); //funktion gibt alle enum values in einer liste wieder
        }

    }
}
