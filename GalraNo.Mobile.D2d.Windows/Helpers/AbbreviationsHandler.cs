/*
 * Holds one shared abbreviation list, seeded from the application defaults and extendable at run
 * time through a lazily created single instance.
 */
using GalraNo.Mobile.D2d.CommanEntity.Constant;
using System.Collections.Generic;

namespace GalraNo.Mobile.D2d.Windows.Helpers
{
    internal class AbbreviationsHandler
    {
        static AbbreviationsHandler instance;
        readonly List<string> abbreviations;
        AbbreviationsHandler()
        {
            // Copying into a new list keeps later additions out of the default collection.
            abbreviations = new List<string>(ApplicationConstants.DefaultAbbreviations);
        }
        public static AbbreviationsHandler Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AbbreviationsHandler();
                }
                return instance;
            }
        }

        /// <summary>
        /// Returns the live list, so caller changes alter shared state.
        /// </summary>
        public List<string> GetAbbreviations()
        { return abbreviations; }

        /// <summary>
        /// Duplicates are not checked.
        /// </summary>
        public void AddAbbreviation(string abbreviation) { abbreviations.Add(abbreviation); }
    }
}
