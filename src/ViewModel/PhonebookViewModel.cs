namespace RalneTec.ViewModel
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Data;
    using RalneTec.model;

    /// <summary>
    /// ViewModel für das Telefonbuch
    /// </summary>
    public class PhonebookViewModel : NotifyBase
    {
        #region Filter
        /// <summary>
        /// The _filter lastname
        /// </summary>
        private string _filterLastname;
        /// <summary>
        /// The _filter prename
        /// </summary>
        private string _filterPrename;
        /// <summary>
        /// The _filter company
        /// </summary>
        private string _filterCompany;
        /// <summary>
        /// The _filter unit
        /// </summary>
        private string _filterUnit;
        /// <summary>
        /// The _filter phonenumber
        /// </summary>
        private string _filterPhonenumber;
        /// <summary>
        /// The _filter kid
        /// </summary>
        private string _filterKID;
        /// <summary>
        /// The _filter AdresseField
        /// </summary>
        private string _filterAdress;
        /// <summary>
        /// The _filter supervisor
        /// </summary>
        private string _filterSupervisor;

        /// <summary>
        /// Gets or sets the filter lastname.
        /// </summary>
        /// <value>The filter lastname.</value>
        public string FilterLastname
        {
            get => _filterLastname;

            set
            {
                SetField(ref _filterLastname, value, "FilterLastname");
                ApplyFilters();
            }
        }

        /// <summary>
        /// Gets or sets the filter prename.
        /// </summary>
        /// <value>The filter prename.</value>
        public string FilterPrename
        {
            get => _filterPrename;

            set
            {
                SetField(ref _filterPrename, value, "FilterPrename");
                ApplyFilters();
            }
        }

        /// <summary>
        /// Gets or sets the filter company.
        /// </summary>
        /// <value>The filter company.</value>
        public string FilterCompany
        {
            get => _filterCompany;
            set
            {
                SetField(ref _filterCompany, value, "FilterCompany");
                ApplyFilters();
            }
        }

        /// <summary>
        /// Gets or sets the filter unit.
        /// </summary>
        /// <value>The filter unit.</value>
        public string FilterUnit
        {
            get => _filterUnit;
            set
            {
                SetField(ref _filterUnit, value, "FilterUnit");
                ApplyFilters();
            }
        }

        /// <summary>
        /// Gets or sets the filter phonenumber.
        /// </summary>
        /// <value>The filter phonenumber.</value>
        public string FilterPhonenumber
        {
            get => _filterPhonenumber;
            set
            {
                SetField(ref _filterPhonenumber, value, "FilterPhonenumber");
                ApplyFilters();
            }
        }

        /// <summary>
        /// Gets or sets the filter kid.
        /// </summary>
        /// <value>The filter kid.</value>
        public string FilterKID
        {
            get => _filterKID;
            set
            {
                SetField(ref _filterKID, value, "FilterKID");
                ApplyFilters();
            }
        }

        /// <summary>
        /// Gets or sets the filter AdresseField.
        /// </summary>
        /// <value>The filter AdresseField.</value>
        public string FilterAdress
        {
            get => _filterAdress;
            set
            {
                SetField(ref _filterAdress, value, "FilterAdress");
                ApplyFilters();
            }
        }

        /// <summary>
        /// Gets or sets the filter supervisor.
        /// </summary>
        /// <value>The filter supervisor.</value>
        public string FilterSupervisor
        {
            get => _filterSupervisor;
            set
            {
                SetField(ref _filterSupervisor, value, "FilterSupervisor");
                ApplyFilters();
            }
        }

        /// <summary>
        /// Applies the filters.
        /// </summary>
        private void ApplyFilters()
        {
            // The filter delegate is reassigned to force the view to reevaluate all entries. The
            // setters must not run before the constructor has created the view.
            _phonebookView.Filter = Filtering;
        }

        /// <summary>
        /// Filterings the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns><c>true</c> if [contains phonenumber] [the specified object]; otherwise, <c>false</c>.</returns>
        private bool Filtering(object obj)
        {
            // All field filters are combined with AND, so an entry is shown only when it matches
            // every filter that is set. Empty filters match everything.
            PhonebookEntry entry = obj as PhonebookEntry;

            return Contains(entry.Lastname, this.FilterLastname)
                && Contains(entry.Prename, this.FilterPrename)
                && Contains(entry.Company, this.FilterCompany)
                && Contains(entry.Unit, this.FilterUnit)
                && Contains(entry.KID, this.FilterKID)
                && Contains(entry.Supervisor, this.FilterSupervisor)
                && this.ContainsPhonenumber(entry) && this.ContainsAddress(entry);
        }
        /// <summary>
        /// Checks if Field contains the current string.
        /// </summary>
        /// <param name="field">The input.</param>
        /// <param name="filter">The filter.</param>
        /// <returns><c>true</c> if [contains] [the specified input]; otherwise, <c>false</c>.</returns>
        private bool Contains(string field, string filter)
        {
            // A null, empty or whitespace-only filter matches every entry, so a cleared text box
            // removes that condition.
            if (filter == null || string.IsNullOrWhiteSpace(filter)) return true;

            // The comparison ignores case by lowering both sides, and the filter matches anywhere
            // inside the field. For example, "mül" matches "Müller".
            return field.ToLower().Contains(filter.ToLower());
        }

        /// <summary>
        /// Checks if a phone-field contains phonenumber.
        /// </summary>
        /// <param name="e">The PhonebookEntry.</param>
        /// <returns><c>true</c> if [contains phonenumber] [the specified e]; otherwise, <c>false</c>.</returns>
        private bool ContainsPhonenumber(PhonebookEntry e)
        {
            // An empty phone filter matches every entry, regardless of the phone fields.
            if (FilterPhonenumber == null || string.IsNullOrWhiteSpace(FilterPhonenumber)) return true;

            // Spaces, hyphens and slashes are removed from each stored number before comparing.
            // For example, "0201 / 12-34" becomes "02011234" and matches the filter "1234". The
            // filter itself is compared as typed.
            return e.Phone1.Replace(" ", "").Replace("-", "").Replace("/", "").ToLower().Contains(FilterPhonenumber)
                || e.Phone2.Replace(" ", "").Replace("-", "").Replace("/", "").ToLower().Contains(FilterPhonenumber)
                || e.Mobile.Replace(" ", "").Replace("-", "").Replace("/", "").ToLower().Contains(FilterPhonenumber)
                || e.Private1.Replace(" ", "").Replace("-", "").Replace("/", "").ToLower().Contains(FilterPhonenumber)
                || e.Private2.Replace(" ", "").Replace("-", "").Replace("/", "").ToLower().Contains(FilterPhonenumber);
        }

        /// <summary>
        /// Check if address Field (street, city) contains address.
        /// </summary>
        /// <param name="e">The PhonebookEntry.</param>
        /// <returns><c>true</c> if [contains address] [the specified e]; otherwise, <c>false</c>.</returns>
        private bool ContainsAddress(PhonebookEntry e)
        {
            if (FilterAdress == null || string.IsNullOrWhiteSpace(FilterAdress)) return true;

            // The filter is lowered once here and reused for all three fields.
            string filter = FilterAdress.ToLower();

            // One address filter is checked against city, street and country, and any single match
            // is enough.
            return e.City.ToLower().Contains(filter) || e.Street.ToLower().Contains(filter) || e.Country.ToLower().Contains(filter);
        }
        #endregion
        #region DataProperties

        /// <summary>
        /// The _phonebook entries
        /// </summary>
        private PhoneEntryCollection _phonebookEntries;

        /// <summary>
        /// The _phonebook view
        /// </summary>
        private ListCollectionView _phonebookView;

        /// <summary>
        /// Gets the phonebook view.
        /// </summary>
        public ListCollectionView PhonebookView => _phonebookView;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PhonebookViewModel"/> class.
        /// </summary>
        public PhonebookViewModel()
        {
            _phonebookEntries = new PhoneEntryCollection();
            LoadPhonebook();

            // The view is built after loading, so it starts with the full phonebook.
            _phonebookView = new ListCollectionView(_phonebookEntries);
            // De-/Aufsteigend einstellen
            _phonebookView.SortDescriptions.Add(new SortDescription("Lastname", ListSortDirection.Ascending));
            // Sorting falls through last name, first name, company, unit and KID, in that order,
            // to break ties.
            _phonebookView.SortDescriptions.Add(new SortDescription("Prename", ListSortDirection.Ascending));
            _phonebookView.SortDescriptions.Add(new SortDescription("Company", ListSortDirection.Ascending));
            _phonebookView.SortDescriptions.Add(new SortDescription("Unit", ListSortDirection.Ascending));
            _phonebookView.SortDescriptions.Add(new SortDescription("KID", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Loads the phonebook.
        /// </summary>
        private void LoadPhonebook()
        {
            #region ZendavanNet
            if (System.IO.File.Exists(AppSettings.PhonebookFilePath))
            {
                try
                {
                    // The returned entries are copied one by one into _phonebookEntries, which is
                    // the collection the view is built on.
                    PhoneEntryCollection collection = (PhoneEntryCollection)Reader.ReadFile(AppSettings.PhonebookFilePath, _phonebookEntries, System.DateTime.Now.ToString("HHmmssffff"));
                    foreach (PhonebookEntry entry in collection)
                    {
                        _phonebookEntries.Add(entry);
                    }
                    LogConsole.Log("Phonebook-Files erfolgreich geladen", LogConsole.LogLevel.Detail);
                }
                catch (Exception ex)
                {
                    // Any exception while reading is only logged. Entries added before the failure
                    // stay, so the phonebook may be empty or incomplete.
                    LogConsole.Log("Beim Einlesen des Telefonbuchs ist ein schwerer Fehler aufgetreten. Bitte diesen Umstand mit folgender Fehlermeldung melden: " + Environment.NewLine + ex.Message, LogConsole.LogLevel.Error);
                }
            }
            else
            {
                // Without the file, the phonebook stays empty for this run. The message asks for
                // an update followed by a restart, because the file is only read in this
                // constructor.
                LogConsole.Log("Die Offline-Kopie des Telefonbuchs ist nicht vorhanden. Erwägen Sie einen manuellen Updatevorgang und starten Sie danach das Programm neu", LogConsole.LogLevel.Warning);
            }
            #endregion
        }
    }
}
