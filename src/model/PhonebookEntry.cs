/*
 * Bindable phonebook record of fifteen string properties. Each is backed by a field and set
 * through SetField, so PropertyChanged fires only when a value actually changes. The full
 * constructor fills every field directly without events, and the empty one leaves them all null
 * for later assignment.
 */
namespace RalneTec.model
{
    public class PhonebookEntry : NotifyBase
    {
        #region Properties

        /// <summary>
        /// Every property below follows this pattern; a new property needs its own backing field
        /// and a SetField call to stay bindable.
        /// </summary>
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

        private string _company;
        public string Company
        {
            get { return _company; }
            set { SetField(ref _company, value); }
        }

        private string _unit;
        public string Unit
        {
            get { return _unit; }
            set { SetField(ref _unit, value); }
        }

        private string _phone1;
        public string Phone1
        {
            get { return _phone1; }
            set { SetField(ref _phone1, value); }
        }

        private string _mobile;
        public string Mobile
        {
            get { return _mobile; }
            set { SetField(ref _mobile, value); }
        }

        private string _phone2;
        public string Phone2
        {
            get { return _phone2; }
            set { SetField(ref _phone2, value); }
        }

        private string _private1;
        public string Private1
        {
            get { return _private1; }
            set { SetField(ref _private1, value); }
        }

        private string _private2;
        public string Private2
        {
            get { return _private2; }
            set { SetField(ref _private2, value); }
        }

        private string _street;
        public string Street
        {
            get { return _street; }
            set { SetField(ref _street, value); }
        }

        private string _city;
        public string City
        {
            get { return _city; }
            set { SetField(ref _city, value); }
        }

        private string _country;
        public string Country
        {
            get { return _country; }
            set { SetField(ref _country, value); }
        }

        /// <summary>
        /// KID is kept as a plain string with no format checks, like the other fields.
        /// </summary>
        private string _kid;
        public string KID
        {
            get { return _kid; }
            set { SetField(ref _kid, value); }
        }

        private string _mail;
        public string Mail
        {
            get { return _mail; }
            set { SetField(ref _mail, value); }
        }

        private string _supervisor;
        public string Supervisor
        {
            get { return _supervisor; }
            set { SetField(ref _supervisor, value); }
        }

        #endregion Properties

        #region Con
        public PhonebookEntry() { }
        /// <summary>
        /// All fifteen parameters are strings in a fixed order that matches the property list, so a
        /// swapped argument compiles unnoticed. PhonebookCutter, for instance, fills this
        /// constructor with placeholder names and a single space for City.
        /// </summary>
        public PhonebookEntry(string lastname, string prename, string company, string unit, string phone1, string mobile,
            string phone2, string private1, string private2, string street, string city, string country,
            string kid, string mail, string supervisor)
        {
            // Writing the fields rather than the properties raises no PropertyChanged; nothing can
            // be subscribed to an object still being built.
            _lastname = lastname;
            _prename = prename;
            _company = company;
            _unit = unit;
            _phone1 = phone1;
            _mobile = mobile;
            _phone2 = phone2;
            _private1 = private1;
            _private2 = private2;
            _street = street;
            _city = city;
            _country = country;
            _kid = kid;
            _mail = mail;
            _supervisor = supervisor;
        }
        #endregion Konstruktor
    }
}
