/*
 * Holds a set of data-contract members and turns a localized standard-time name into a
 * TimeZoneInfo. GetZone reads an instance's TimeZoneStandardName and looks it up in a static
 * Hashtable that maps display names in ten languages to system time zone IDs. It passes the ID it
 * finds to TimeZoneInfo.FindSystemTimeZoneById. If the name is not in the table, the value is
 * empty, or any step throws, GetZone returns the zone named by FallbackTimeZone instead. The table
 * is built on the first read of TimeZoneIds, which calls the language Add methods in a fixed order
 * on one new Hashtable; after that every instance and thread shares it and nothing writes to it
 * again.
 */
using System.Collections;
using System.Runtime.Serialization;
using System;

namespace Zalterix.Object
{
    /// <summary>
    /// No Name or Namespace is set, so the contract name and namespace come from the class name and
    /// its CLR namespace; renaming or moving the class changes what peers must send. Only members
    /// marked [DataMember] are serialized, and with no Order given they are written alphabetically
    /// by name. DataContractSerializer creates instances without running constructors or field
    /// initializers, so every default written in this class applies only to objects created with
    /// new.
    /// </summary>
    [DataContractAttribute]
    public class ChromaQA
    {
        /// <summary>
        /// Plays three roles: the final ID GetZone resolves when anything else fails, the English
        /// key and value for the eastern zone, and the value several localized names map to.
        /// Changing it changes all of these at once. For example, setting it to "Pacific Standard
        /// Time" would make the English table add that key twice, so every build would throw and
        /// every GetZone call would end on the fallback. Its own lookup in GetZone sits outside the
        /// try, so it must name a zone the system has.
        /// </summary>
        private const string FallbackTimeZone = "Eastern Standard Time";
        /// <summary>
        /// Holds the published table, or null until a build has finished. Because the field is
        /// volatile, the reference is written only after all its entries, as other threads see it:
        /// a thread that reads a non-null value also sees every entry added before the assignment.
        /// Once a build succeeds, only a concurrent build publishing a table with the same entries
        /// replaces it.
        /// </summary>
        private static volatile Hashtable _timeZoneIds;
        /// <summary>
        /// Builds the name-to-ID map on first use and returns it. Keys are display names and values
        /// are system time zone IDs, both stored as object. The default Hashtable comparer uses
        /// string equality, which is ordinal and case-sensitive, so lookups match whole keys
        /// exactly. "Hora Padrão da Europa Central" and "Hora padrão da Europa Central" are two
        /// separate keys, and a name that differs from a key in case, accent, spacing or
        /// punctuation finds nothing. No lock is taken: two threads arriving first may each build a
        /// full table, and the last assignment wins.
        /// </summary>
        private static Hashtable TimeZoneIds
        {
            get
            {
                // Fast path once a table has been published. If an earlier build threw, the field
                // is still null, so the next read starts a new build from an empty table rather
                // than reusing a partial one.
                if (_timeZoneIds != null) return _timeZoneIds;

                // All ten language tables go into one Hashtable, so every key must be unique
                // across all languages. Hashtable.Add throws ArgumentException on a duplicate key.
                // A new entry that repeats any existing name, in any language, makes the whole
                // build throw.
                // The table is filled before it is published, so a reader on another thread never
                // sees it half-filled.
                Hashtable timeZoneIds = new Hashtable();
                // The calls run in this order and all append to the same table. On a duplicate
                // key, the Add that throws belongs to whichever language comes later in this
                // order. The exception leaves the getter before the assignment below, so the
                // partly filled table is dropped.
                AddEnglish(timeZoneIds);
                AddGerman(timeZoneIds);
                AddSpanish(timeZoneIds);
                AddPortuguesePortugal(timeZoneIds);
                AddPortugueseBrazil(timeZoneIds);
                AddJapanese(timeZoneIds);
                AddItalian(timeZoneIds);
                AddFrench(timeZoneIds);
                AddChineseTraditional(timeZoneIds);
                AddChineseSimplified(timeZoneIds);
                // The only place the shared field changes, reached only after all ten methods have
                // returned.
                _timeZoneIds = timeZoneIds;
                // Returns the field rather than the local table. If another thread published its
                // own build in between, that table is returned instead; it holds the same entries.
                return _timeZoneIds;
            }
        }
        /// <summary>
        /// Adds the English standard names. Nearly every entry maps a name to itself, so a string
        /// that is already a system ID, such as "Tokyo Standard Time", resolves to that same ID.
        /// The method returns the table it was given, and the builder ignores that reference. Like
        /// every Add method here, calling it a second time on the same table throws on its first
        /// entry, because that key is already present.
        /// </summary>
        private static Hashtable AddEnglish(Hashtable hashTable)
        {
            hashTable.Add("Dateline Standard Time", "Dateline Standard Time");
            hashTable.Add("UTC-11", "UTC-11");
            hashTable.Add("Aleutian Standard Time", "Aleutian Standard Time");
            hashTable.Add("Hawaiian Standard Time", "Hawaiian Standard Time");
            hashTable.Add("Marquesas Standard Time", "Marquesas Standard Time");
            hashTable.Add("Alaskan Standard Time", "Alaskan Standard Time");
            hashTable.Add("UTC-09", "UTC-09");
            hashTable.Add("Pacific Standard Time (Mexico)", "Pacific Standard Time (Mexico)");
            hashTable.Add("UTC-08", "UTC-08");
            hashTable.Add("Pacific Standard Time", "Pacific Standard Time");
            hashTable.Add("US Mountain Standard Time", "US Mountain Standard Time");
            hashTable.Add("Mountain Standard Time (Mexico)", "Mountain Standard Time (Mexico)");
            hashTable.Add("Mountain Standard Time", "Mountain Standard Time");
            hashTable.Add("Central America Standard Time", "Central America Standard Time");
            hashTable.Add("Central Standard Time", "Central Standard Time");
            hashTable.Add("Easter Island Standard Time", "Easter Island Standard Time");
            hashTable.Add("Central Standard Time (Mexico)", "Central Standard Time (Mexico)");
            hashTable.Add("Canada Central Standard Time", "Canada Central Standard Time");
            hashTable.Add("SA Pacific Standard Time", "SA Pacific Standard Time");
            hashTable.Add("Eastern Standard Time (Mexico)", "Eastern Standard Time (Mexico)");
            // Uses the constant as both key and value, so the English eastern name resolves to
            // exactly the ID GetZone falls back to.
            hashTable.Add(FallbackTimeZone, FallbackTimeZone);
            hashTable.Add("Haiti Standard Time", "Haiti Standard Time");
            hashTable.Add("Cuba Standard Time", "Cuba Standard Time");
            hashTable.Add("US Eastern Standard Time", "US Eastern Standard Time");
            hashTable.Add("Paraguay Standard Time", "Paraguay Standard Time");
            hashTable.Add("Atlantic Standard Time", "Atlantic Standard Time");
            hashTable.Add("Venezuela Standard Time", "Venezuela Standard Time");
            hashTable.Add("Central Brazilian Standard Time", "Central Brazilian Standard Time");
            hashTable.Add("SA Western Standard Time", "SA Western Standard Time");
            hashTable.Add("Pacific SA Standard Time", "Pacific SA Standard Time");
            // Key and value differ in case here: the key has a capital A in "And" and the value a
            // lowercase one. Because key matching is case-sensitive, only the capital-A spelling
            // is found, and it then resolves to the lowercase-spelled ID.
            hashTable.Add("Turks And Caicos Standard Time", "Turks and Caicos Standard Time");
            hashTable.Add("Newfoundland Standard Time", "Newfoundland Standard Time");
            hashTable.Add("Tocantins Standard Time", "Tocantins Standard Time");
            hashTable.Add("E. South America Standard Time", "E. South America Standard Time");
            hashTable.Add("SA Eastern Standard Time", "SA Eastern Standard Time");
            hashTable.Add("Argentina Standard Time", "Argentina Standard Time");
            hashTable.Add("Greenland Standard Time", "Greenland Standard Time");
            hashTable.Add("Montevideo Standard Time", "Montevideo Standard Time");
            hashTable.Add("Saint Pierre Standard Time", "Saint Pierre Standard Time");
            hashTable.Add("Bahia Standard Time", "Bahia Standard Time");
            hashTable.Add("UTC-02", "UTC-02");
            hashTable.Add("Mid-Atlantic Standard Time", "Mid-Atlantic Standard Time");
            hashTable.Add("Azores Standard Time", "Azores Standard Time");
            hashTable.Add("Cape Verde Standard Time", "Cape Verde Standard Time");
            // Short keys like this one and the UTC offsets are matched whole. "UTC" matches only
            // itself, and a name such as "UTC+01" has no entry, so it falls through to the
            // fallback.
            hashTable.Add("UTC", "UTC");
            hashTable.Add("Morocco Standard Time", "Morocco Standard Time");
            hashTable.Add("GMT Standard Time", "GMT Standard Time");
            hashTable.Add("Greenwich Standard Time", "Greenwich Standard Time");
            hashTable.Add("W. Europe Standard Time", "W. Europe Standard Time");
            hashTable.Add("Central Europe Standard Time", "Central Europe Standard Time");
            hashTable.Add("Romance Standard Time", "Romance Standard Time");
            hashTable.Add("Central European Standard Time", "Central European Standard Time");
            hashTable.Add("W. Central Africa Standard Time", "W. Central Africa Standard Time");
            hashTable.Add("Namibia Standard Time", "Namibia Standard Time");
            hashTable.Add("Jordan Standard Time", "Jordan Standard Time");
            hashTable.Add("GTB Standard Time", "GTB Standard Time");
            hashTable.Add("Middle East Standard Time", "Middle East Standard Time");
            hashTable.Add("Egypt Standard Time", "Egypt Standard Time");
            hashTable.Add("E. Europe Standard Time", "E. Europe Standard Time");
            hashTable.Add("Syria Standard Time", "Syria Standard Time");
            hashTable.Add("West Bank Standard Time", "West Bank Standard Time");
            hashTable.Add("South Africa Standard Time", "South Africa Standard Time");
            hashTable.Add("FLE Standard Time", "FLE Standard Time");
            hashTable.Add("Israel Standard Time", "Israel Standard Time");
            hashTable.Add("Kaliningrad Standard Time", "Kaliningrad Standard Time");
            hashTable.Add("Libya Standard Time", "Libya Standard Time");
            hashTable.Add("Arabic Standard Time", "Arabic Standard Time");
            hashTable.Add("Turkey Standard Time", "Turkey Standard Time");
            hashTable.Add("Arab Standard Time", "Arab Standard Time");
            hashTable.Add("Belarus Standard Time", "Belarus Standard Time");
            hashTable.Add("Russian Standard Time", "Russian Standard Time");
            hashTable.Add("E. Africa Standard Time", "E. Africa Standard Time");
            hashTable.Add("Iran Standard Time", "Iran Standard Time");
            hashTable.Add("Arabian Standard Time", "Arabian Standard Time");
            hashTable.Add("Astrakhan Standard Time", "Astrakhan Standard Time");
            hashTable.Add("Azerbaijan Standard Time", "Azerbaijan Standard Time");
            hashTable.Add("Russia Time Zone 3", "Russia Time Zone 3");
            hashTable.Add("Mauritius Standard Time", "Mauritius Standard Time");
            hashTable.Add("Georgian Standard Time", "Georgian Standard Time");
            hashTable.Add("Caucasus Standard Time", "Caucasus Standard Time");
            hashTable.Add("Afghanistan Standard Time", "Afghanistan Standard Time");
            hashTable.Add("West Asia Standard Time", "West Asia Standard Time");
            hashTable.Add("Ekaterinburg Standard Time", "Ekaterinburg Standard Time");
            hashTable.Add("Pakistan Standard Time", "Pakistan Standard Time");
            hashTable.Add("India Standard Time", "India Standard Time");
            hashTable.Add("Sri Lanka Standard Time", "Sri Lanka Standard Time");
            hashTable.Add("Nepal Standard Time", "Nepal Standard Time");
            hashTable.Add("Central Asia Standard Time", "Central Asia Standard Time");
            hashTable.Add("Bangladesh Standard Time", "Bangladesh Standard Time");
            hashTable.Add("Omsk Standard Time", "Omsk Standard Time");
            hashTable.Add("Myanmar Standard Time", "Myanmar Standard Time");
            hashTable.Add("SE Asia Standard Time", "SE Asia Standard Time");
            hashTable.Add("Altai Standard Time", "Altai Standard Time");
            hashTable.Add("W. Mongolia Standard Time", "W. Mongolia Standard Time");
            hashTable.Add("North Asia Standard Time", "North Asia Standard Time");
            // One of the few English entries whose value differs from its key. A lookup of "N.
            // Central Asia Standard Time" yields "Novosibirsk Standard Time", and that string is
            // what FindSystemTimeZoneById receives.
            hashTable.Add("N. Central Asia Standard Time", "Novosibirsk Standard Time");
            hashTable.Add("Tomsk Standard Time", "Tomsk Standard Time");
            hashTable.Add("China Standard Time", "China Standard Time");
            hashTable.Add("North Asia East Standard Time", "North Asia East Standard Time");
            hashTable.Add("Singapore Standard Time", "Singapore Standard Time");
            hashTable.Add("W. Australia Standard Time", "W. Australia Standard Time");
            hashTable.Add("Taipei Standard Time", "Taipei Standard Time");
            hashTable.Add("Ulaanbaatar Standard Time", "Ulaanbaatar Standard Time");
            hashTable.Add("North Korea Standard Time", "North Korea Standard Time");
            hashTable.Add("Aus Central W. Standard Time", "Aus Central W. Standard Time");
            hashTable.Add("Transbaikal Standard Time", "Transbaikal Standard Time");
            hashTable.Add("Tokyo Standard Time", "Tokyo Standard Time");
            hashTable.Add("Korea Standard Time", "Korea Standard Time");
            hashTable.Add("Yakutsk Standard Time", "Yakutsk Standard Time");
            hashTable.Add("Cen. Australia Standard Time", "Cen. Australia Standard Time");
            hashTable.Add("AUS Central Standard Time", "AUS Central Standard Time");
            hashTable.Add("E. Australia Standard Time", "E. Australia Standard Time");
            hashTable.Add("AUS Eastern Standard Time", "AUS Eastern Standard Time");
            hashTable.Add("West Pacific Standard Time", "West Pacific Standard Time");
            hashTable.Add("Tasmania Standard Time", "Tasmania Standard Time");
            hashTable.Add("Vladivostok Standard Time", "Vladivostok Standard Time");
            hashTable.Add("Lord Howe Standard Time", "Lord Howe Standard Time");
            hashTable.Add("Bougainville Standard Time", "Bougainville Standard Time");
            hashTable.Add("Russia Time Zone 10", "Russia Time Zone 10");
            hashTable.Add("Magadan Standard Time", "Magadan Standard Time");
            hashTable.Add("Norfolk Standard Time", "Norfolk Standard Time");
            hashTable.Add("Sakhalin Standard Time", "Sakhalin Standard Time");
            hashTable.Add("Central Pacific Standard Time", "Central Pacific Standard Time");
            hashTable.Add("Russia Time Zone 11", "Russia Time Zone 11");
            hashTable.Add("New Zealand Standard Time", "New Zealand Standard Time");
            hashTable.Add("UTC+12", "UTC+12");
            hashTable.Add("Fiji Standard Time", "Fiji Standard Time");
            hashTable.Add("Kamchatka Standard Time", "Kamchatka Standard Time");
            hashTable.Add("Chatham Islands Standard Time", "Chatham Islands Standard Time");
            hashTable.Add("Tonga Standard Time", "Tonga Standard Time");
            hashTable.Add("Samoa Standard Time", "Samoa Standard Time");
            hashTable.Add("Line Islands Standard Time", "Line Islands Standard Time");
            return hashTable;
        }
        /// <summary>
        /// Adds German display names, mostly ending in "Normalzeit". Several zones share the same
        /// German wording and are kept apart only by trailing spaces, because a second plain Add of
        /// the same text would throw. A lookup therefore has to carry the exact number of trailing
        /// spaces. Trimming the incoming name would send all of those zones to the entry without
        /// spaces.
        /// </summary>
        private static Hashtable AddGerman(Hashtable hashTable)
        {
            hashTable.Add("Datumsgrenze Normalzeit", "Dateline Standard Time");
            hashTable.Add("Aleuten Normalzeit", "Aleutian Standard Time");
            hashTable.Add("Hawaii Normalzeit", "Hawaiian Standard Time");
            hashTable.Add("Marquesas Normalzeit", "Marquesas Standard Time");
            hashTable.Add("Alaska Normalzeit", "Alaskan Standard Time");
            hashTable.Add("Pacific Normalzeit (Mexiko)", "Pacific Standard Time (Mexico)");
            hashTable.Add("Pacific Normalzeit", "Pacific Standard Time");
            // The parenthesised region selects the US variant: "Mountain Normalzeit (Arizona)"
            // gives US Mountain Standard Time, while plain "Mountain Normalzeit" further down
            // gives Mountain Standard Time. "Eastern Normalzeit (Indiana)" works the same way for
            // US Eastern.
            hashTable.Add("Mountain Normalzeit (Arizona)", "US Mountain Standard Time");
            hashTable.Add("Mountain Normalzeit (Mexiko)", "Mountain Standard Time (Mexico)");
            hashTable.Add("Mountain Normalzeit", "Mountain Standard Time");
            hashTable.Add("Central Normalzeit", "Central Standard Time");
            hashTable.Add("Central Normalzeit (Mexiko)", "Central Standard Time (Mexico)");
            hashTable.Add("Mittelamerikanische Normalzeit", "Central America Standard Time");
            hashTable.Add("Osterinsel Normalzeit", "Easter Island Standard Time");
            hashTable.Add("Central Normalzeit (Kanada)", "Canada Central Standard Time");
            hashTable.Add("Westl. Südamerika Normalzeit", "SA Pacific Standard Time");
            hashTable.Add("Eastern Normalzeit (Mexiko)", "Eastern Standard Time (Mexico)");
            // Maps the German eastern name to the fallback ID, so for this name a successful
            // lookup and a failed one end on the same zone.
            hashTable.Add("Eastern Normalzeit", FallbackTimeZone);
            hashTable.Add("Haiti Normalzeit", "Haiti Standard Time");
            hashTable.Add("Kuba Normalzeit", "Cuba Standard Time");
            hashTable.Add("Eastern Normalzeit (Indiana)", "US Eastern Standard Time");
            hashTable.Add("Paraguay Normalzeit", "Paraguay Standard Time");
            hashTable.Add("Atlantic Normalzeit", "Atlantic Standard Time");
            hashTable.Add("Venezuela Normalzeit", "Venezuela Standard Time");
            hashTable.Add("Zentalbrasilianische Normalzeit", "Central Brazilian Standard Time");
            hashTable.Add("Mittl. Südamerika Normalzeit", "SA Western Standard Time");
            hashTable.Add("Chilenische Normalzeit", "Pacific SA Standard Time");
            // The key ends in the abbreviation "Normalz.", and only that exact abbreviated text
            // matches. The spelled-out "Normalzeit" form has no entry.
            hashTable.Add("Turks- u. Caicosinseln Normalz.", "Turks and Caicos Standard Time");
            hashTable.Add("Neufundland Normalzeit", "Newfoundland Standard Time");
            hashTable.Add("Tocantins Normalzeit", "Tocantins Standard Time");
            hashTable.Add("Östl. Südamerika Normalzeit", "E. South America Standard Time");
            hashTable.Add("Argentinien Normalzeit", "Argentina Standard Time");
            // Same words as the E. South America key a few entries above, plus two trailing
            // spaces. The spaces are the only difference: "Östl. Südamerika Normalzeit" resolves
            // to E. South America Standard Time, and the same text with two spaces appended
            // resolves to SA Eastern Standard Time.
            hashTable.Add("Östl. Südamerika Normalzeit  ", "SA Eastern Standard Time");
            hashTable.Add("Grönland Normalzeit", "Greenland Standard Time");
            hashTable.Add("Montevideo Normalzeit", "Montevideo Standard Time");
            hashTable.Add("Bahia Normalzeit", "Bahia Standard Time");
            hashTable.Add("Saint-Pierre Normalzeit", "Saint Pierre Standard Time");
            hashTable.Add("Mittelatlantik Normalzeit", "Mid-Atlantic Standard Time");
            hashTable.Add("Azoren Normalzeit", "Azores Standard Time");
            hashTable.Add("Cabo Verde Normalzeit", "Cape Verde Standard Time");
            // Coordinated universal time in German resolves to the plain "UTC" ID, the same value
            // the English "UTC" key yields.
            hashTable.Add("Koordinierte Weltzeit", "UTC");
            hashTable.Add("Marokko Normalzeit", "Morocco Standard Time");
            hashTable.Add("Westeuropäische Zeit", "GMT Standard Time");
            hashTable.Add("Westafrikanische Normalzeit", "Greenwich Standard Time");
            // First of four keys built from "Mitteleuropäische Zeit". With no trailing space it
            // maps to W. Europe, with one space to Central Europe, with four spaces to Romance,
            // and with two spaces to Central European. Adding or removing a space on any of them
            // would either collide with a sibling and make the build throw, or change which
            // incoming name it matches.
            hashTable.Add("Mitteleuropäische Zeit", "W. Europe Standard Time");
            hashTable.Add("Mitteleuropäische Zeit ", "Central Europe Standard Time");
            hashTable.Add("Mitteleuropäische Zeit    ", "Romance Standard Time");
            hashTable.Add("Mitteleuropäische Zeit  ", "Central European Standard Time");
            hashTable.Add("West-Zentralafrika Normalzeit", "W. Central Africa Standard Time");
            hashTable.Add("Namibia Normalzeit", "Namibia Standard Time");
            hashTable.Add("Jordanien Normalzeit", "Jordan Standard Time");
            // First of three "Osteuropäische Zeit" keys. No trailing space maps to GTB, one
            // trailing space to E. Europe, and two trailing spaces to FLE.
            hashTable.Add("Osteuropäische Zeit", "GTB Standard Time");
            hashTable.Add("Mittlerer Osten Normalzeit", "Middle East Standard Time");
            hashTable.Add("Osteuropäische Zeit ", "E. Europe Standard Time");
            hashTable.Add("Syrien Normalzeit", "Syria Standard Time");
            hashTable.Add("Westjordanland Gaza Normalzeit", "West Bank Standard Time");
            hashTable.Add("Südafrika Normalzeit", "South Africa Standard Time");
            hashTable.Add("Osteuropäische Zeit  ", "FLE Standard Time");
            hashTable.Add("Jerusalem Normalzeit", "Israel Standard Time");
            hashTable.Add("Ägypten Normalzeit", "Egypt Standard Time");
            // Numbered keys are whole strings. "RTZ 1 Normalzeit" maps to Kaliningrad, while "RTZ
            // 10 Normalzeit" and "RTZ 11 Normalzeit" further down are separate entries; there is
            // no prefix or numeric matching.
            hashTable.Add("RTZ 1 Normalzeit", "Kaliningrad Standard Time");
            hashTable.Add("Libyen Normalzeit", "Libya Standard Time");
            // "Arabische Normalzeit" is also split by trailing spaces: one space gives Arabic,
            // none gives Arab, and two give Arabian Standard Time.
            hashTable.Add("Arabische Normalzeit ", "Arabic Standard Time");
            hashTable.Add("Türkei Normalzeit", "Turkey Standard Time");
            hashTable.Add("Arabische Normalzeit", "Arab Standard Time");
            hashTable.Add("Belarus Normalzeit", "Belarus Standard Time");
            hashTable.Add("RTZ 2 Normalzeit", "Russian Standard Time");
            hashTable.Add("Ostafrikanische Normalzeit", "E. Africa Standard Time");
            hashTable.Add("Iran Normalzeit", "Iran Standard Time");
            hashTable.Add("Arabische Normalzeit  ", "Arabian Standard Time");
            hashTable.Add("Astrachan Normalzeit", "Astrakhan Standard Time");
            hashTable.Add("Aserbaidschan Normalzeit", "Azerbaijan Standard Time");
            hashTable.Add("Kaukasische Normalzeit", "Caucasus Standard Time");
            hashTable.Add("RTZ 3 Normalzeit", "Russia Time Zone 3");
            hashTable.Add("Mauritius Normalzeit", "Mauritius Standard Time");
            hashTable.Add("Georgische Normalzeit", "Georgian Standard Time");
            hashTable.Add("Afghanistan Normalzeit", "Afghanistan Standard Time");
            hashTable.Add("West Asien Normalzeit", "West Asia Standard Time");
            hashTable.Add("Pakistan Normalzeit", "Pakistan Standard Time");
            hashTable.Add("RTZ 4 Normalzeit", "Ekaterinburg Standard Time");
            hashTable.Add("Indien Normalzeit", "India Standard Time");
            hashTable.Add("Sri Lanka Normalzeit", "Sri Lanka Standard Time");
            hashTable.Add("Nepal Normalzeit", "Nepal Standard Time");
            hashTable.Add("Zentralasien Normalzeit", "Central Asia Standard Time");
            hashTable.Add("Bangladesch Normalzeit", "Bangladesh Standard Time");
            hashTable.Add("Myanmar Normalzeit", "Myanmar Standard Time");
            hashTable.Add("Südostasiatische Normalzeit", "SE Asia Standard Time");
            hashTable.Add("Altai Normalzeit", "Altai Standard Time");
            hashTable.Add("W. Mongolei Normalzeit", "W. Mongolia Standard Time");
            hashTable.Add("RTZ 6 Normalzeit", "North Asia Standard Time");
            // An English ID used as a key inside the German table, mapped to itself. No other
            // table adds this key; the English table reaches the same ID through "N. Central Asia
            // Standard Time". The two therefore coexist without a collision.
            hashTable.Add("Novosibirsk Standard Time", "Novosibirsk Standard Time");
            hashTable.Add("Tomsk Normalzeit", "Tomsk Standard Time");
            hashTable.Add("RTZ 7 Normalzeit", "North Asia East Standard Time");
            hashTable.Add("Malaiische Halbinsel Normalzeit", "Singapore Standard Time");
            hashTable.Add("China Normalzeit", "China Standard Time");
            hashTable.Add("Westaustralische Normalzeit", "W. Australia Standard Time");
            hashTable.Add("Taipeh Normalzeit", "Taipei Standard Time");
            hashTable.Add("Ulan-Bator Normalzeit", "Ulaanbaatar Standard Time");
            hashTable.Add("Nordkoreanische Normalzeit", "North Korea Standard Time");
            hashTable.Add("Zentralaustralische Normalzeit", "Aus Central W. Standard Time");
            // Uses "Standardzeit" rather than "Normalzeit", so the form "Transbaikal Normalzeit"
            // has no entry.
            hashTable.Add("Transbaikal Standardzeit", "Transbaikal Standard Time");
            hashTable.Add("RTZ 8 Normalzeit", "Yakutsk Standard Time");
            hashTable.Add("Japanische Normalzeit", "Tokyo Standard Time");
            hashTable.Add("Koreanische Normalzeit", "Korea Standard Time");
            // Differs from the Aus Central W. key a few entries above only by one trailing space.
            // Without the space the name resolves to Aus Central W. Standard Time; with it, to
            // Cen. Australia Standard Time.
            hashTable.Add("Zentralaustralische Normalzeit ", "Cen. Australia Standard Time");
            hashTable.Add("Ostaustralische Normalzeit ", "E. Australia Standard Time");
            hashTable.Add("Westpazifische Normalzeit", "West Pacific Standard Time");
            hashTable.Add("Tasmanien Normalzeit", "Tasmania Standard Time");
            hashTable.Add("RTZ 9 Normalzeit", "Vladivostok Standard Time");
            hashTable.Add("Lord-Howe Normalzeit", "Lord Howe Standard Time");
            hashTable.Add("Bougainville Normalzeit", "Bougainville Standard Time");
            hashTable.Add("Magadan Normalzeit", "Magadan Standard Time");
            hashTable.Add("Norfolk Normalzeit", "Norfolk Standard Time");
            hashTable.Add("Sachalin Normalzeit", "Sakhalin Standard Time");
            hashTable.Add("Zentralpazifische Normalzeit", "Central Pacific Standard Time");
            hashTable.Add("RTZ 10 Normalzeit", "Russia Time Zone 10");
            hashTable.Add("RTZ 11 Normalzeit", "Russia Time Zone 11");
            hashTable.Add("Neuseeland Normalzeit", "New Zealand Standard Time");
            hashTable.Add("Fidschi Normalzeit", "Fiji Standard Time");
            hashTable.Add("Kamtschatka Normalzeit", "Kamchatka Standard Time");
            hashTable.Add("Chatham-Inseln Normalzeit", "Chatham Islands Standard Time");
            hashTable.Add("Tonga Normalzeit", "Tonga Standard Time");
            hashTable.Add("Samoa Normalzeit", "Samoa Standard Time");
            hashTable.Add("Linieninseln Normalzeit", "Line Islands Standard Time");
            return hashTable;
        }
        /// <summary>
        /// Adds Spanish names, mostly starting with "Hora estándar" with the accent. Some use the
        /// abbreviated "Hora est." or "Horario estándar", and each key matches only in the exact
        /// form written. Distinct zones often share a long common prefix, so the whole string
        /// decides the result.
        /// </summary>
        private static Hashtable AddSpanish(Hashtable hashTable)
        {
            hashTable.Add("Hora estándar de línea de fecha", "Dateline Standard Time");
            hashTable.Add("Hora estándar de Hawai", "Hawaiian Standard Time");
            hashTable.Add("Hora estándar Islas Aleutianas", "Aleutian Standard Time");
            hashTable.Add("Hora estándar de Marquesas", "Marquesas Standard Time");
            hashTable.Add("Hora estándar de Alaska", "Alaskan Standard Time");
            hashTable.Add("Hora estándar Pacífico (México)", "Pacific Standard Time (Mexico)");
            hashTable.Add("Hora estándar del Pacífico", "Pacific Standard Time");
            // Punctuation is part of the key: the comma and the periods in "EE.UU." must be
            // present for the US Mountain ID to be found.
            hashTable.Add("Hora estándar Montañas, EE.UU.", "US Mountain Standard Time");
            hashTable.Add("Hora estándar Montañas (México)", "Mountain Standard Time (Mexico)");
            hashTable.Add("Hora estándar de las Montañas", "Mountain Standard Time");
            hashTable.Add("Hora estándar, América Central", "Central America Standard Time");
            hashTable.Add("Hora estándar central (México)", "Central Standard Time (Mexico)");
            hashTable.Add("Hora estándar del Centro", "Central Standard Time");
            hashTable.Add("Hora estándar Isla de Pascua", "Easter Island Standard Time");
            hashTable.Add("Hora estándar de Canadá central", "Canada Central Standard Time");
            hashTable.Add("Hora est. Pacífico, Sudamérica", "SA Pacific Standard Time");
            hashTable.Add("Hora estándar del Este (México)", "Eastern Standard Time (Mexico)");
            hashTable.Add("Horario estándar de Haití", "Haiti Standard Time");
            // "Hora estándar del Este" resolves to the fallback ID, while the next key, the same
            // text followed by ", EE.UU.", resolves to US Eastern Standard Time. A name is never
            // matched by its prefix.
            hashTable.Add("Hora estándar del Este", FallbackTimeZone);
            hashTable.Add("Hora estándar del Este, EE.UU.", "US Eastern Standard Time");
            hashTable.Add("Hora estándar de Cuba", "Cuba Standard Time");
            hashTable.Add("Hora estándar de Paraguay", "Paraguay Standard Time");
            hashTable.Add("Hora estándar de Venezuela", "Venezuela Standard Time");
            hashTable.Add("Hora estándar de Brasil central", "Central Brazilian Standard Time");
            hashTable.Add("Hora estándar oeste, Sudamérica", "SA Western Standard Time");
            hashTable.Add("Hora estándar del Atlántico", "Atlantic Standard Time");
            hashTable.Add("Hora est. Islas Turcas y Caicos", "Turks And Caicos Standard Time");
            // Word order alone separates this key from the "Hora est. Pacífico, Sudamérica" entry
            // above. That one resolves to SA Pacific Standard Time; this one resolves to Pacific
            // SA Standard Time.
            hashTable.Add("Hora est. Sudamérica Pacífico", "Pacific SA Standard Time");
            hashTable.Add("Hora estándar de Terranova", "Newfoundland Standard Time");
            hashTable.Add("Horario estándar de Tocantins", "Tocantins Standard Time");
            hashTable.Add("Hora estándar Sudamérica este", "E. South America Standard Time");
            hashTable.Add("Hora estándar este, Sudamérica", "SA Eastern Standard Time");
            hashTable.Add("Hora estándar de Argentina", "Argentina Standard Time");
            hashTable.Add("Hora estándar de Groenlandia", "Greenland Standard Time");
            hashTable.Add("Hora estándar de Montevideo", "Montevideo Standard Time");
            hashTable.Add("Hora estándar de Bahía", "Bahia Standard Time");
            hashTable.Add("Hora estándar de Saint-Pierre", "Saint Pierre Standard Time");
            hashTable.Add("Hora est. Atlántico Central", "Mid-Atlantic Standard Time");
            hashTable.Add("Hora estándar de las Azores", "Azores Standard Time");
            hashTable.Add("Hora estándar de Cabo Verde", "Cape Verde Standard Time");
            // Coordinated universal time in Spanish resolves to the plain "UTC" ID.
            hashTable.Add("Hora universal coordinada", "UTC");
            hashTable.Add("Hora estándar de Marruecos", "Morocco Standard Time");
            hashTable.Add("Hora estándar GMT", "GMT Standard Time");
            hashTable.Add("Hora estándar de Greenwich", "Greenwich Standard Time");
            hashTable.Add("Hora estándar Europa Occidental", "W. Europe Standard Time");
            hashTable.Add("Hora estándar Europa Central", "Central Europe Standard Time");
            hashTable.Add("Hora estándar romance", "Romance Standard Time");
            hashTable.Add("Hora estándar centroeuropea", "Central European Standard Time");
            hashTable.Add("Hora estándar de Namibia", "Namibia Standard Time");
            hashTable.Add("Hora est. África Central Occid.", "W. Central Africa Standard Time");
            hashTable.Add("Horario estándar de Jordania", "Jordan Standard Time");
            hashTable.Add("Hora estándar GTB", "GTB Standard Time");
            hashTable.Add("Horario est. del Medio Oriente", "Middle East Standard Time");
            hashTable.Add("Hora estándar Europa Oriental", "E. Europe Standard Time");
            hashTable.Add("Hora estándar de Siria", "Syria Standard Time");
            hashTable.Add("Hora estándar de Egipto", "Egypt Standard Time");
            hashTable.Add("Hora est. de Cisjordania y Gaza", "West Bank Standard Time");
            hashTable.Add("Hora estándar de Sudáfrica", "South Africa Standard Time");
            hashTable.Add("Hora estándar FLE", "FLE Standard Time");
            hashTable.Add("Hora estándar de Jerusalén", "Israel Standard Time");
            // A lookup of "Hora estándar de Rusia TZ 1" gives Kaliningrad Standard Time. The TZ 10
            // and TZ 11 names further down are distinct keys and give Russia Time Zone 10 and 11.
            hashTable.Add("Hora estándar de Rusia TZ 1", "Kaliningrad Standard Time");
            hashTable.Add("Hora estándar en Libia", "Libya Standard Time");
            hashTable.Add("Hora estándar arábica", "Arabic Standard Time");
            hashTable.Add("Hora estándar de Turquía", "Turkey Standard Time");
            hashTable.Add("Hora estándar árabe", "Arab Standard Time");
            hashTable.Add("Hora estándar de Belarús", "Belarus Standard Time");
            hashTable.Add("Hora estándar de Rusia TZ 2", "Russian Standard Time");
            hashTable.Add("Hora estándar África del Este", "E. Africa Standard Time");
            hashTable.Add("Hora estándar de Irán", "Iran Standard Time");
            hashTable.Add("Hora estándar árabiga", "Arabian Standard Time");
            hashTable.Add("Horario estándar de Astrakhan", "Astrakhan Standard Time");
            hashTable.Add("Horario estándar de Azerbaiyán", "Azerbaijan Standard Time");
            hashTable.Add("Hora estándar del Cáucaso", "Caucasus Standard Time");
            hashTable.Add("Hora estándar de Rusia TZ 3", "Russia Time Zone 3");
            hashTable.Add("Hora estándar de Mauricio", "Mauritius Standard Time");
            hashTable.Add("Hora estándar de Georgia", "Georgian Standard Time");
            hashTable.Add("Hora estándar de Afganistán", "Afghanistan Standard Time");
            hashTable.Add("Hora estándar Asia Occidental", "West Asia Standard Time");
            hashTable.Add("Hora estándar de Rusia TZ 4", "Ekaterinburg Standard Time");
            hashTable.Add("Hora estándar de Pakistán", "Pakistan Standard Time");
            hashTable.Add("Hora estándar de India", "India Standard Time");
            hashTable.Add("Hora estándar de Sri Lanka", "Sri Lanka Standard Time");
            hashTable.Add("Hora estándar de Nepal", "Nepal Standard Time");
            hashTable.Add("Hora estándar de Asia Central", "Central Asia Standard Time");
            hashTable.Add("Hora estándar de Bangladesh", "Bangladesh Standard Time");
            hashTable.Add("Hora estándar de Myanmar", "Myanmar Standard Time");
            hashTable.Add("Hora estándar de Asia Sureste", "SE Asia Standard Time");
            hashTable.Add("Horario estándar de Altai", "Altai Standard Time");
            hashTable.Add("Hora est. Mongolia Occidental", "W. Mongolia Standard Time");
            hashTable.Add("Hora estándar de Rusia TZ 6", "North Asia Standard Time");
            hashTable.Add("Hora estándar de Tomsk", "Tomsk Standard Time");
            hashTable.Add("Hora estándar de Rusia TZ 7", "North Asia East Standard Time");
            hashTable.Add("Hora estándar Península Malaya", "Singapore Standard Time");
            hashTable.Add("Hora estándar de CHina", "China Standard Time");
            hashTable.Add("Hora est. Australia Occidental", "W. Australia Standard Time");
            hashTable.Add("Hora estándar de Taipei", "Taipei Standard Time");
            hashTable.Add("Hora estándar de Ulán Bator", "Ulaanbaatar Standard Time");
            hashTable.Add("Hora estándar Corea del Norte", "North Korea Standard Time");
            hashTable.Add("Hora est. centro-oeste de Aus.", "Aus Central W. Standard Time");
            hashTable.Add("Horario estándar de Transbaikal", "Transbaikal Standard Time");
            hashTable.Add("Hora estándar de Tokio", "Tokyo Standard Time");
            hashTable.Add("Hora estándar de Corea", "Korea Standard Time");
            hashTable.Add("Hora estándar de Rusia TZ 8", "Yakutsk Standard Time");
            // Two central Australian zones are told apart by wording: "Hora estánd., Australia
            // Central" gives Cen. Australia and "Hora estándar centro, Australia" gives AUS
            // Central. The two eastern keys just below follow the same pattern for E. Australia
            // and AUS Eastern.
            hashTable.Add("Hora estánd., Australia Central", "Cen. Australia Standard Time");
            hashTable.Add("Hora estándar centro, Australia", "AUS Central Standard Time");
            hashTable.Add("Hora est., Australia Oriental", "E. Australia Standard Time");
            hashTable.Add("Hora estándar este, Australia", "AUS Eastern Standard Time");
            hashTable.Add("Hora est. Pacífico Occidental", "West Pacific Standard Time");
            hashTable.Add("Hora estándar de Tasmania", "Tasmania Standard Time");
            hashTable.Add("Hora estándar de Rusia TZ 9", "Vladivostok Standard Time");
            hashTable.Add("Hora estándar de Lord Howe", "Lord Howe Standard Time");
            hashTable.Add("Hora estándar de Rusia TZ 10", "Russia Time Zone 10");
            hashTable.Add("Hora estándar de Bougainville", "Bougainville Standard Time");
            hashTable.Add("Hora estándar de Norfolk", "Norfolk Standard Time");
            hashTable.Add("Hora estándar Pacífico Central", "Central Pacific Standard Time");
            hashTable.Add("Hora estándar de Magadán", "Magadan Standard Time");
            hashTable.Add("Hora estándar de Sajalín", "Sakhalin Standard Time");
            hashTable.Add("Hora estándar de Rusia TZ 11", "Russia Time Zone 11");
            hashTable.Add("Hora estándar de Nueva Zelanda", "New Zealand Standard Time");
            hashTable.Add("Hora estándar de Fiji", "Fiji Standard Time");
            hashTable.Add("Hora estándar de Kamchatka", "Kamchatka Standard Time");
            hashTable.Add("Hora estándar de Islas Chatham", "Chatham Islands Standard Time");
            hashTable.Add("Hora estándar de Tonga", "Tonga Standard Time");
            hashTable.Add("Hora estándar de Samoa", "Samoa Standard Time");
            hashTable.Add("Hora estándar Islas de la Línea", "Line Islands Standard Time");
            return hashTable;
        }
        /// <summary>
        /// Adds names for European Portuguese, mostly written with a lowercase "padrão" or as "Hora
        /// Padrão" followed by de, da or do. Many resemble the Brazilian names added next and
        /// differ from them only by case, accents, a word or a space. That difference is what lets
        /// both sets share one table. Keep any new entry distinct from the Brazilian keys in exact
        /// characters, not just in meaning, or the Brazilian Add that repeats it will throw.
        /// </summary>
        private static Hashtable AddPortuguesePortugal(Hashtable hashTable)
        {
            hashTable.Add("Hora padrão da Linha da Data", "Dateline Standard Time");
            hashTable.Add("Hora padrão do Havai", "Aleutian Standard Time");
            hashTable.Add("Hora Padrão de Aleutas", "Hawaiian Standard Time");
            hashTable.Add("Hora Padrão de Marquesas", "Marquesas Standard Time");
            hashTable.Add("Hora padrão do Alaska", "Alaskan Standard Time");
            hashTable.Add("Hora Padrão Pacífico (México)", "Pacific Standard Time (Mexico)");
            hashTable.Add("Hora padrão do Pacífico", "Pacific Standard Time");
            hashTable.Add("Hora padrão Montanhas E.U.A.", "US Mountain Standard Time");
            // No space before the parenthesis here, whereas the Brazilian key for the same zone
            // has one. Each matches only its own spelling, and both resolve to Mountain Standard
            // Time (Mexico).
            hashTable.Add("Hora Padrão Montanhas(México)", "Mountain Standard Time (Mexico)");
            hashTable.Add("Hora padrão das Montanhosas", "Mountain Standard Time");
            hashTable.Add("Hora padrão da América Central", "Central America Standard Time");
            hashTable.Add("Hora Padrão Central (México)", "Central Standard Time");
            hashTable.Add("Hora padrão central", "Easter Island Standard Time");
            hashTable.Add("Hora Padrão, Ilha da Páscoa", "Central Standard Time (Mexico)");
            hashTable.Add("Hora padrão do Canadá central", "Canada Central Standard Time");
            hashTable.Add("Hora padrão da AS - Pacífico", "SA Pacific Standard Time");
            hashTable.Add("Hora Padrão do Leste (México)", "Eastern Standard Time (Mexico)");
            hashTable.Add("Hora Padrão, Haiti", FallbackTimeZone);
            hashTable.Add("Hora Padrão de Cuba", "Haiti Standard Time");
            hashTable.Add("Hora padrão do Leste", "Cuba Standard Time");
            hashTable.Add("Hora padrão do Leste dos E.U.A.", "US Eastern Standard Time");
            hashTable.Add("Hora Padrão do Paraguai", "Paraguay Standard Time");
            hashTable.Add("Hora Padrão da Venezuela", "Atlantic Standard Time");
            hashTable.Add("Hora Padrão do Brasil Central", "Venezuela Standard Time");
            hashTable.Add("Hora Padrão do Oeste da AS", "Central Brazilian Standard Time");
            hashTable.Add("Hora padrão do Atlântico", "SA Western Standard Time");
            hashTable.Add("Hora Padrão:Ilhas Turcas/Caicos", "Pacific SA Standard Time");
            hashTable.Add("Hora padrão do Pacífico da AS", "Turks and Caicos Standard Time");
            hashTable.Add("Hora padrão da Terra Nova", "Newfoundland Standard Time");
            hashTable.Add("Hora Padrão de Tocantins", "Tocantins Standard Time");
            // The abbreviation "Or." is part of the key; only this exact text resolves to E. South
            // America Standard Time.
            hashTable.Add("Hora padrão América do Sul Or.", "E. South America Standard Time");
            hashTable.Add("Hora Padrão do Leste da AS", "SA Eastern Standard Time");
            hashTable.Add("Hora Padrão da Argentina", "Argentina Standard Time");
            hashTable.Add("Hora padrão da Gronelândia", "Greenland Standard Time");
            hashTable.Add("Hora Padrão de Montevideu", "Montevideo Standard Time");
            hashTable.Add("Hora Padrão da Baía", "Saint Pierre Standard Time");
            hashTable.Add("Hora Padrão de Saint-Pierre", "BaHia Standard Time");
            hashTable.Add("Hora padrão Atlântico Central", "UTC-02");
            hashTable.Add("Hora padrão dos Açores", "Azores Standard Time");
            hashTable.Add("Hora Padrão de Cabo Verde", "Cabo Verde Standard Time");
            hashTable.Add("Hora Universal Coordenada", "Coordinated Universal Time");
            hashTable.Add("Hora Padrão de Marrocos", "Morocco Standard Time");
            hashTable.Add("Hora padrão de GMT", "GMT Standard Time");
            hashTable.Add("Hora padrão de Greenwich", "Greenwich Standard Time");
            hashTable.Add("Hora padrão da Europa do Oeste", "W. Europe Standard Time");
            // The lowercase "padrão" keeps this key apart from the Brazilian "Hora Padrão da
            // Europa Central"; both resolve to Central Europe Standard Time.
            hashTable.Add("Hora padrão da Europa Central", "Central Europe Standard Time");
            hashTable.Add("Hora padrão de Romance", "Romance Standard Time");
            hashTable.Add("Hora padrão Europa Central", "Central European Standard Time");
            hashTable.Add("Hora Padrão da Namíbia", "W. Central Africa Standard Time");
            hashTable.Add("Hora padrão África Centro Oeste", "Namibia Standard Time");
            hashTable.Add("Hora Padrão da Jordânia", "Jordan Standard Time");
            hashTable.Add("Hora padrão GT", "GTB Standard Time");
            hashTable.Add("Hora Padrão do Médio Oriente", "Middle East Standard Time");
            hashTable.Add("Hora Padrão do Egito", "Egypt Standard Time");
            hashTable.Add("Hora padrão da Europa do Leste", "E. Europe Standard Time");
            hashTable.Add("Hora Padrão da Síria", "Syria Standard Time");
            hashTable.Add("Hora Padrão de Gaza/Cisjordânia", "West Bank Gaza Standard Time");
            hashTable.Add("Hora padrão da África do Sul", "South Africa Standard Time");
            hashTable.Add("Hora padrão da Finlândia", "FLE Standard Time");
            hashTable.Add("Hora padrão de Jerusalém", "Jerusalem Standard Time");
            hashTable.Add("Hora Padrão do FH Rússia 1", "Russia TZ 1 Standard Time");
            hashTable.Add("Hora padrão da Líbia", "Libya Standard Time");
            hashTable.Add("Hora padrão Árabe", "Arabic Standard Time");
            hashTable.Add("Hora padrão da Turquia", "Turkey Standard Time");
            hashTable.Add("Hora padrão Arábia Saudita", "Arab Standard Time");
            hashTable.Add("Hora Padrão da Bielorrússia", "Belarus Standard Time");
            hashTable.Add("Hora Padrão do FH Rússia 2", "Russia TZ 2 Standard Time");
            hashTable.Add("Hora padrão África Oriental", "E. Africa Standard Time");
            hashTable.Add("Hora padrão do Irão", "Iran Standard Time");
            hashTable.Add("Hora padrão de Abu Dhabi", "Arabian Standard Time");
            hashTable.Add("Hora Padrão de Astrakhan", "Astrakhan Standard Time");
            hashTable.Add("Hora Padrão do Azerbaijão", "Azerbaijan Standard Time");
            hashTable.Add("Hora Padrão do FH Rússia 3", "Russia TZ 3 Standard Time");
            hashTable.Add("Hora Padrão da Maurícia", "Mauritius Standard Time");
            hashTable.Add("Hora Padrão da Geórgia", "Georgian Standard Time");
            hashTable.Add("Hora padrão do Cáucaso", "Caucasus Standard Time");
            hashTable.Add("Hora padrão do Afeganistão", "Afghanistan Standard Time");
            hashTable.Add("Hora padrão da Ásia Oeste", "West Asia Standard Time");
            hashTable.Add("Hora Padrão do FH Rússia 4", "Russia TZ 4 Standard Time");
            hashTable.Add("Hora Padrão do Paquistão", "Pakistan Standard Time");
            hashTable.Add("Hora padrão da Índia", "India Standard Time");
            hashTable.Add("Hora padrão de Sri Lanka", "Sri Lanka Standard Time");
            hashTable.Add("Hora padrão do Nepal", "Nepal Standard Time");
            hashTable.Add("Hora padrão da Ásia Central", "Central Asia Standard Time");
            hashTable.Add("Hora Padrão de Bangladeche", "Bangladesh Standard Time");
            hashTable.Add("Hora padrão de Myanmar", "Myanmar Standard Time");
            hashTable.Add("Hora padrão Sudeste Asiático", "SE Asia Standard Time");
            hashTable.Add("Hora Padrão de Altai", "Altai Standard Time");
            hashTable.Add("Hora Padrão: Mongólia Ocidental", "W. Mongolia Standard Time");
            hashTable.Add("Hora Padrão do FH Rússia 6", "Russia TZ 6 Standard Time");
            hashTable.Add("Hora Padrão de Tomsk", "Tomsk Standard Time");
            hashTable.Add("Hora Padrão do FH Rússia 7", "CHina Standard Time");
            hashTable.Add("Hora padrão península Malásia", "Russia TZ 7 Standard Time");
            hashTable.Add("Hora padrão da CHina", "Malay Peninsula Standard Time");
            hashTable.Add("Hora padrão Austrália Ocidental", "W. Australia Standard Time");
            hashTable.Add("Hora padrão de Taipei", "Taipei Standard Time");
            hashTable.Add("Hora Padrão de Ulan Bator", "Ulaanbaatar Standard Time");
            hashTable.Add("Hora Padrão - Coreia do Norte", "North Korea Standard Time");
            hashTable.Add("Hora Padrão:Austrália Cent/Ocid", "Aus Central W. Standard Time");
            hashTable.Add("Hora Padrão de Transbaikal", "Transbaikal Standard Time");
            hashTable.Add("Hora padrão de Tóquio", "Tokyo Standard Time");
            hashTable.Add("Hora padrão da Coreia", "Korea Standard Time");
            hashTable.Add("Hora Padrão do FH Rússia 8", "Russia TZ 8 Standard Time");
            hashTable.Add("Hora padrão da AUS central", "Cen. Australia Standard Time");
            hashTable.Add("Hora padrão Austrália Central", "AUS Central Standard Time");
            hashTable.Add("Hora padrão Austrália Oriental", "E. Australia Standard Time");
            hashTable.Add("Hora padrão da AUS de Leste", "AUS Eastern Standard Time");
            hashTable.Add("Hora padrão do Pacífico Oeste", "West Pacific Standard Time");
            hashTable.Add("Hora padrão da Tasmânia", "Tasmania Standard Time");
            hashTable.Add("Hora Padrão do FH Rússia 9", "Russia TZ 9 Standard Time");
            hashTable.Add("Hora Padrão de Lord Howe", "Lord Howe Standard Time");
            hashTable.Add("Hora Padrão do FH Rússia 10", "Bougainville Standard Time");
            hashTable.Add("Hora Padrão de Norfolk", "Russia TZ 10 Standard Time");
            hashTable.Add("Hora Padrão de Bougainville", "Magadan Standard Time");
            hashTable.Add("Hora padrão do Pacífico Central", "Norfolk Standard Time");
            hashTable.Add("Hora padrão de Magadã", "Sakhalin Standard Time");
            hashTable.Add("Hora Padrão de Sakhalin", "Central Pacific Standard Time");
            hashTable.Add("Hora Padrão do FH Rússia 11", "Russia TZ 11 Standard Time");
            hashTable.Add("Hora padrão da Nova Zelândia", "New Zealand Standard Time");
            hashTable.Add("Hora padrão de Fiji", "UTC+12");
            hashTable.Add("Hora Padrão de Kamchatka", "Kamchatka Standard Time");
            hashTable.Add("Hora Padrão das Ilhas Chatham", "Chatham Islands Standard Time");
            hashTable.Add("Hora padrão em Tonga", "Tonga Standard Time");
            hashTable.Add("Hora padrão de Samoa", "Samoa Standard Time");
            hashTable.Add("Hora Padrão Ilhas Esp. Equat.", "Line Islands Standard Time");
            return hashTable;
        }
        /// <summary>
        /// Adds Brazilian Portuguese names, written with a capital "Padrão", as "Horário Padrão",
        /// or in a few other forms. It runs after the European Portuguese table, so any key that
        /// repeated one of those exactly would throw here and abort the whole build.
        /// </summary>
        private static Hashtable AddPortugueseBrazil(Hashtable hashTable)
        {
            // Abbreviated "H." form; only this exact text finds the Dateline ID.
            hashTable.Add("H. Padrão do Meridiano de Data", "Dateline Standard Time");
            hashTable.Add("Hora Padrão do Havaí", "Aleutian Standard Time");
            hashTable.Add("Horário Padrão das Aleutas", "Hawaiian Standard Time");
            hashTable.Add("Horário Padrão de Marquesas", "Marquesas Standard Time");
            hashTable.Add("Hora Padrão do Alasca", "Alaskan Standard Time");
            hashTable.Add("Hora Padrão do Pacífico (EUA)", "UTC-08");
            hashTable.Add("Hora Padrão: Montanhas", "US Mountain Standard Time");
            hashTable.Add("Hora Padrão Montanhas (México)", "Mountain Standard Time (Mexico)");
            hashTable.Add("Hora Padrão das Montanhas", "Mountain Standard Time");
            hashTable.Add("Hora Padrão da América Central", "Central America Standard Time");
            hashTable.Add("Hora Padrão Central (EUA)", "Easter Island Standard Time");
            hashTable.Add("Hora Padrão da Ilha da Páscoa", "Central Standard Time (Mexico)");
            // The parenthesised country picks the Canadian zone: "Hora Padrão Central (Canadá)"
            // resolves to Canada Central Standard Time.
            hashTable.Add("Hora Padrão Central (Canadá)", "Canada Central Standard Time");
            hashTable.Add("Hora Padrão de Bogotá", "SA Pacific Standard Time");
            hashTable.Add("Hora Padrão Leste (México)", "Eastern Standard Time (Mexico)");
            hashTable.Add("Horário Padrão do Haiti", FallbackTimeZone);
            hashTable.Add("Horário Padrão de Cuba", "Haiti Standard Time");
            hashTable.Add("Hora Padrão do leste dos EUA", "Cuba Standard Time");
            hashTable.Add("Hora Padrão: leste dos EUA", "US Eastern Standard Time");
            hashTable.Add("Horário Padrão do Paraguai", "Paraguay Standard Time");
            hashTable.Add("Hora Padrão Brasil Central", "Venezuela Standard Time");
            hashTable.Add("Hora Padrão de Caracas", "Central Brazilian Standard Time");
            hashTable.Add("Hora Padrão do leste do Canadá", "SA Western Standard Time");
            hashTable.Add("Horário padrão - Pacífico", "Pacific SA Standard Time");
            hashTable.Add("Horário Padrão Turcos e Caicos", "Turks and Caicos Standard Time");
            hashTable.Add("Hora Padrão de Newfoundland", "Newfoundland Standard Time");
            hashTable.Add("Horário Padrão de Tocantins", "Tocantins Standard Time");
            // Keys need not follow the "Hora Padrão" pattern. This one is a plain phrase and
            // resolves to E. South America Standard Time.
            hashTable.Add("Hora oficial do Brasil", "E. South America Standard Time");
            hashTable.Add("Hora Padrão de Buenos Aires", "SA Eastern Standard Time");
            hashTable.Add("Hora Padrão da Groenlândia", "Greenland Standard Time");
            hashTable.Add("Hora Padrão de Montevidéu", "Montevideo Standard Time");
            hashTable.Add("Hora Padrão da BaHia", "Saint Pierre Standard Time");
            hashTable.Add("Horário Padrão de Saint Pierre", "BaHia Standard Time");
            hashTable.Add("Hora Padrão Atlântico Central", "UTC-02");
            hashTable.Add("Hora Padrão dos Açores", "Azores Standard Time");
            hashTable.Add("Tempo Universal Coordenado", "Coordinated Universal Time");
            hashTable.Add("Hora Padrão do Marrocos", "Morocco Standard Time");
            hashTable.Add("Hora Padrão de Greenwich", "GMT Standard Time");
            hashTable.Add("Hora Padrão: Greenwich", "Greenwich Standard Time");
            hashTable.Add("Hora Padrão da Europa Ocidental", "W. Europe Standard Time");
            hashTable.Add("Hora Padrão da Europa Central", "Central Europe Standard Time");
            hashTable.Add("Hora Padrão Românica", "Romance Standard Time");
            hashTable.Add("Hor. Padrão Centro-oeste África", "Central European Standard Time");
            hashTable.Add("Hora Padrão: Europa Central", "W. Central Africa Standard Time");
            hashTable.Add("Hora Padrão GTB", "GTB Standard Time");
            hashTable.Add("Hora Padrão do Oriente Médio", "Middle East Standard Time");
            hashTable.Add("Hora Padrão da Europa Oriental", "E. Europe Standard Time");
            hashTable.Add("Horário Padrão da Síria", "Syria Standard Time");
            hashTable.Add("Hora Padrão West Bank Gaza", "West Bank Gaza Standard Time");
            hashTable.Add("Hora Padrão da África do Sul", "South Africa Standard Time");
            hashTable.Add("Hora Padrão FLE", "FLE Standard Time");
            hashTable.Add("Hora Padrão de Jerusalém", "Jerusalem Standard Time");
            hashTable.Add("Hor. Normal da Rússia (TZ 1)", "Russia TZ 1 Standard Time");
            hashTable.Add("Horário Padrão da Líbia", "Libya Standard Time");
            hashTable.Add("Hora Padrão árabe", "Arabic Standard Time");
            hashTable.Add("Hora Padrão da Turquia", "Turkey Standard Time");
            hashTable.Add("Hora Padrão da Arábia", "Arab Standard Time");
            // "Hor. Normal" is another abbreviated form that must match exactly; it resolves to
            // Belarus Standard Time.
            hashTable.Add("Hor. Normal da Belarus", "Belarus Standard Time");
            hashTable.Add("Hor. Normal da Rússia (TZ 2)", "Russia TZ 2 Standard Time");
            hashTable.Add("Hora Padrão da África Oriental", "E. Africa Standard Time");
            hashTable.Add("Hora Padrão do Irã", "Iran Standard Time");
            hashTable.Add("Hora Padrão de Abu Dabi", "Arabian Standard Time");
            hashTable.Add("Horário Padrão de Astrakhan", "Astrakhan Standard Time");
            hashTable.Add("Hora Padrão do Cáucaso", "Russia TZ 3 Standard Time");
            hashTable.Add("Hor. Normal da Rússia (TZ 3)", "Mauritius Standard Time");
            hashTable.Add("Hora Padrão de Maurício", "Georgian Standard Time");
            hashTable.Add("Hora Padrão Georgiano", "Caucasus Standard Time");
            hashTable.Add("Hora Padrão do Afeganistão", "Afghanistan Standard Time");
            hashTable.Add("Hora Padrão da Ásia Ocidental", "West Asia Standard Time");
            hashTable.Add("Hor. Normal da Rússia (TZ 4)", "Russia TZ 4 Standard Time");
            hashTable.Add("Hora Padrão da Índia", "India Standard Time");
            hashTable.Add("Hora Padrão do Sri Lanka", "Sri Lanka Standard Time");
            hashTable.Add("Hora Padrão do Nepal", "Nepal Standard Time");
            hashTable.Add("Hora Padrão da Ásia Central", "Central Asia Standard Time");
            hashTable.Add("Hora Padrão de Bangladesh", "Bangladesh Standard Time");
            hashTable.Add("Hora Padrão de Myanmar", "Myanmar Standard Time");
            hashTable.Add("Hora Padrão do sudeste da Ásia", "SE Asia Standard Time");
            hashTable.Add("Horário Padrão de Altai", "Altai Standard Time");
            hashTable.Add("Hora Padrão Mongólia Oriental", "W. Mongolia Standard Time");
            hashTable.Add("Hor. Normal da Rússia (TZ 6)", "Russia TZ 6 Standard Time");
            hashTable.Add("Horário Padrão de Tomsk", "Tomsk Standard Time");
            hashTable.Add("Hor. Normal da Rússia (TZ 7)", "CHina Standard Time");
            hashTable.Add("Hora oficial península malaia", "Russia TZ 7 Standard Time");
            hashTable.Add("Hora oficial da CHina", "Malay Peninsula Standard Time");
            hashTable.Add("Hora Padrão Austrália Ocidental", "W. Australia Standard Time");
            hashTable.Add("Hora oficial de Taipé", "Taipei Standard Time");
            hashTable.Add("Hora Padrão de Ulaanbaatar", "Ulaanbaatar Standard Time");
            hashTable.Add("Hora Padrão da Coreia do Norte", "North Korea Standard Time");
            hashTable.Add("Hora Padrão Austrália Oriental", "Aus Central W. Standard Time");
            hashTable.Add("Horário Padrão de Transbaikal", "Transbaikal Standard Time");
            hashTable.Add("Hora oficial de Tóquio", "Tokyo Standard Time");
            hashTable.Add("Hora Padrão da Coréia", "Korea Standard Time");
            hashTable.Add("Hor. Normal da Rússia (TZ 8)", "Russia TZ 8 Standard Time");
            hashTable.Add("Hora Padrão: Austrália Central", "Cen. Australia Standard Time");
            hashTable.Add("Hora Padrão Austrália Central", "AUS Central Standard Time");
            hashTable.Add("Hora Padrão: Austrália Oriental", "E. Australia Standard Time");
            hashTable.Add("Hora Padrão Pacífico Ocidental", "West Pacific Standard Time");
            hashTable.Add("Hora Padrão da Tasmânia", "Tasmania Standard Time");
            hashTable.Add("Hor. Normal da Rússia (TZ 9)", "Russia TZ 9 Standard Time");
            hashTable.Add("Horário Padrão de Lord Howe", "Lord Howe Standard Time");
            hashTable.Add("Hor. Normal da Rússia (TZ 10)", "Bougainville Standard Time");
            hashTable.Add("Horário Padrão de Bougainville", "Russia TZ 10 Standard Time");
            hashTable.Add("Horário Padrão de Norfolk", "Magadan Standard Time");
            hashTable.Add("Hora Padrão Pacífico Central", "Norfolk Standard Time");
            hashTable.Add("Hora Padrão de Magadã", "Sakhalin Standard Time");
            hashTable.Add("Horário Padrão de Sakhalin", "Central Pacific Standard Time");
            hashTable.Add("Hor. Normal da Rússia (TZ 11)", "Russia TZ 11 Standard Time");
            hashTable.Add("Hora Padrão da Nova Zelândia", "New Zealand Standard Time");
            hashTable.Add("Hora Padrão de Fiji", "UTC+12");
            hashTable.Add("Horário Padão de Kamchatka", "Fiji Standard Time");
            hashTable.Add("Hora Padrão de Tonga", "Tonga Standard Time");
            hashTable.Add("Hora Padrão de Samoa", "Samoa Standard Time");
            hashTable.Add("Horário Padrão das Ilhas Line", "Line Islands Standard Time");
            return hashTable;
        }
        /// <summary>
        /// Adds Italian names, mostly "ora solare" with a lowercase o and some with a capital O.
        /// Case counts, so "Ora solare Tocantins" is found but "ora solare Tocantins" is not. Many
        /// keys share a prefix such as "ora solare fuso", so the suffix decides the zone.
        /// </summary>
        private static Hashtable AddItalian(Hashtable hashTable)
        {
            hashTable.Add("ora solare linea cambiam. data", "Dateline Standard Time");
            hashTable.Add("ora solare Hawaii", "Aleutian Standard Time");
            hashTable.Add("Ora solare Aleutine", "Hawaiian Standard Time");
            hashTable.Add("Ora solare Marquesas", "Marquesas Standard Time");
            hashTable.Add("ora solare Alaska", "Alaskan Standard Time");
            hashTable.Add("ora solare Pacifico (Messico)", "Pacific Standard Time (Mexico)");
            hashTable.Add("Pacifico (ora solare)", "Pacific Standard Time");
            // Three keys share "ora solare fuso occ.": with " USA" it resolves to US Mountain,
            // with " (Messico)" to Mountain (Mexico), and alone to Mountain Standard Time.
            hashTable.Add("ora solare fuso occ. USA", "US Mountain Standard Time");
            hashTable.Add("ora solare fuso occ. (Messico)", "Mountain Standard Time (Mexico)");
            hashTable.Add("ora solare fuso occ.", "Mountain Standard Time");
            hashTable.Add("ora solare America centrale", "Central America Standard Time");
            // "ora solare fuso cen." resolves to Central Standard Time; the "(Messico)" variant
            // just below is a separate key.
            hashTable.Add("ora solare fuso cen.", "Central Standard Time");
            hashTable.Add("ora solare fuso cen. (Messico)", "Easter Island Standard Time");
            hashTable.Add("ora solare Isola di Pasqua", "Central Standard Time (Mexico)");
            hashTable.Add("ora solare Canada cen.", "Canada Central Standard Time");
            hashTable.Add("ora solare Pac. America del Sud", "SA Pacific Standard Time");
            hashTable.Add("ora solare fuso or. (Messico)", "Eastern Standard Time (Mexico)");
            // The Italian eastern name resolves to the fallback ID; the "(Messico)" variant just
            // above is a separate key with its own ID.
            hashTable.Add("ora solare fuso or.", FallbackTimeZone);
            hashTable.Add("ora solare Haiti", "Haiti Standard Time");
            hashTable.Add("ora solare USA Est", "Cuba Standard Time");
            hashTable.Add("Ora solare Cuba", "US Eastern Standard Time");
            hashTable.Add("ora solare Paraguay", "Paraguay Standard Time");
            hashTable.Add("ora solare Venezuela", "Atlantic Standard Time");
            hashTable.Add("ora solare fuso cen. Brasile", "Venezuela Standard Time");
            hashTable.Add("ora solare SA Ovest", "Central Brazilian Standard Time");
            hashTable.Add("ora solare Atlantico", "SA Western Standard Time");
            hashTable.Add("ora solare SA Pacifico", "Pacific SA Standard Time");
            hashTable.Add("Ora solare Turks e Caicos", "Turks and Caicos Standard Time");
            hashTable.Add("ora solare Terranova", "Newfoundland Standard Time");
            hashTable.Add("Ora solare Tocantins", "Tocantins Standard Time");
            hashTable.Add("ora solare SA Est", "E. South America Standard Time");
            hashTable.Add("ora solare Argentina", "SA Eastern Standard Time");
            hashTable.Add("ora solare America Sud or.", "Argentina Standard Time");
            hashTable.Add("ora solare Groenlandia", "Greenland Standard Time");
            hashTable.Add("ora solare Montevideo", "Montevideo Standard Time");
            hashTable.Add("Ora solare Saint-Pierre", "Saint Pierre Standard Time");
            hashTable.Add("ora solare BaHia", "BaHia Standard Time");
            hashTable.Add("ora solare Medioatlantico", "Mid-Atlantic Standard Time");
            hashTable.Add("ora solare Azzorre", "Azores Standard Time");
            hashTable.Add("ora solare Cabo Verde", "Cabo Verde Standard Time");
            // An English phrase used as a key in this table and mapped to itself. Keys from every
            // language share one namespace, so a later table that added this same English phrase
            // as a key would throw.
            hashTable.Add("Coordinated Universal Time", "Coordinated Universal Time");
            hashTable.Add("ora solare Marocco", "Morocco Standard Time");
            hashTable.Add("ora solare GMT", "GMT Standard Time");
            hashTable.Add("ora solare Greenwich", "Greenwich Standard Time");
            hashTable.Add("ora solare Europa occidentale", "W. Europe Standard Time");
            hashTable.Add("ora solare Eur. Cen.", "Central Europe Standard Time");
            hashTable.Add("ora solare Europa occ.", "Romance Standard Time");
            hashTable.Add("ora solare Repubb. centraf. occ", "Central European Standard Time");
            hashTable.Add("ora solare Europa Cen.", "W. Central Africa Standard Time");
            hashTable.Add("ora solare Namibia", "Namibia Standard Time");
            hashTable.Add("ora solare Giordania", "Jordan Standard Time");
            hashTable.Add("ora solare GTB", "GTB Standard Time");
            hashTable.Add("ora solare Medio Oriente", "Middle East Standard Time");
            hashTable.Add("ora solare Egitto", "Egypt Standard Time");
            hashTable.Add("ora solare Europa orientale", "E. Europe Standard Time");
            hashTable.Add("ora solare Siria", "Syria Standard Time");
            hashTable.Add("Ora solare Gaza e Cisgiordania", "West Bank Gaza Standard Time");
            hashTable.Add("ora solare Gerusalemme", "South Africa Standard Time");
            hashTable.Add("ora solare Sudafrica", "FLE Standard Time");
            hashTable.Add("ora solare FLE", "Jerusalem Standard Time");
            hashTable.Add("ora solare Russia TZ 1", "Russia TZ 1 Standard Time");
            hashTable.Add("ora solare Libia", "Libya Standard Time");
            hashTable.Add("ora solare Arabia Saudita", "Arabic Standard Time");
            hashTable.Add("ora solare TurcHia", "Turkey Standard Time");
            hashTable.Add("ora solare Arabia", "Arab Standard Time");
            hashTable.Add("ora solare Belarus", "Belarus Standard Time");
            hashTable.Add("ora solare Russia TZ 2", "Russia TZ 2 Standard Time");
            hashTable.Add("ora solare Africa orientale", "E. Africa Standard Time");
            hashTable.Add("ora solare Iran", "Iran Standard Time");
            hashTable.Add("ora solare Emirati Arabi Uniti", "Arabian Standard Time");
            hashTable.Add("Ora solare Astrakhan", "Astrakhan Standard Time");
            hashTable.Add("ora solare Azerbaigian", "Azerbaijan Standard Time");
            hashTable.Add("ora solare Russia TZ 3", "Russia TZ 3 Standard Time");
            hashTable.Add("ora solare Mauritius", "Mauritius Standard Time");
            hashTable.Add("ora solare Georgia", "Georgian Standard Time");
            hashTable.Add("ora solare Caucaso", "Caucasus Standard Time");
            hashTable.Add("ora solare Afghanistan", "Afghanistan Standard Time");
            hashTable.Add("ora solare Asia occidentale", "West Asia Standard Time");
            hashTable.Add("ora solare Russia TZ 4", "Russia TZ 4 Standard Time");
            hashTable.Add("ora solare Pakistan", "Pakistan Standard Time");
            hashTable.Add("ora solare India", "India Standard Time");
            hashTable.Add("ora solare Sri Lanka", "Sri Lanka Standard Time");
            hashTable.Add("ora solare Nepal", "Nepal Standard Time");
            hashTable.Add("ora solare Asia centrale", "Central Asia Standard Time");
            hashTable.Add("ora solare Bangladesh", "Bangladesh Standard Time");
            hashTable.Add("ora solare Myanmar", "Myanmar Standard Time");
            hashTable.Add("ora solare Asia sudorientale", "SE Asia Standard Time");
            hashTable.Add("Ora solare Altai", "Altai Standard Time");
            hashTable.Add("Ora solare Mongolia occidentale", "W. Mongolia Standard Time");
            hashTable.Add("ora solare Russia TZ 6", "Russia TZ 6 Standard Time");
            hashTable.Add("Ora solare Tomsk", "Tomsk Standard Time");
            hashTable.Add("ora solare Russia TZ 7", "CHina Standard Time");
            hashTable.Add("ora solare Penisola Malese", "Russia TZ 7 Standard Time");
            hashTable.Add("ora solare Cina (R. P.)", "Malay Peninsula Standard Time");
            hashTable.Add("ora solare Australia occid.", "W. Australia Standard Time");
            hashTable.Add("ora solare Taipei", "Taipei Standard Time");
            hashTable.Add("ora solare Ulaanbaatar", "Ulaanbaatar Standard Time");
            hashTable.Add("ora solare Corea del Nord", "North Korea Standard Time");
            hashTable.Add("Ora solare Austr. centro-occ.", "Aus Central W. Standard Time");
            hashTable.Add("Ora solare Transbaikal", "Transbaikal Standard Time");
            hashTable.Add("ora solare Tokyo", "Tokyo Standard Time");
            hashTable.Add("ora solare Corea", "Korea Standard Time");
            hashTable.Add("ora solare Russia TZ 8", "Russia TZ 8 Standard Time");
            hashTable.Add("ora solare Australia centr.", "Cen. Australia Standard Time");
            hashTable.Add("ora solare Australia centrale", "AUS Central Standard Time");
            // "orien." and "orient." differ by one letter and select different IDs: E. Australia
            // Standard Time and AUS Eastern Standard Time. The "centr." and "centrale" pair just
            // above works the same way for Cen. Australia and AUS Central.
            hashTable.Add("ora solare Australia orien.", "E. Australia Standard Time");
            hashTable.Add("ora solare Australia orient.", "AUS Eastern Standard Time");
            hashTable.Add("ora solare Pacifico occid.", "West Pacific Standard Time");
            hashTable.Add("ora solare Tasmania", "Tasmania Standard Time");
            hashTable.Add("ora solare Russia TZ 9", "Russia TZ 9 Standard Time");
            hashTable.Add("Ora solare Lord Howe", "Lord Howe Standard Time");
            hashTable.Add("Ora solare Bougainville", "Bougainville Standard Time");
            hashTable.Add("ora solare Russia TZ 10", "Russia TZ 10 Standard Time");
            hashTable.Add("ora solare Pacifico centrale", "Magadan Standard Time");
            hashTable.Add("ora solare Magadan", "Norfolk Standard Time");
            hashTable.Add("Ora solare Norfolk", "Sakhalin Standard Time");
            hashTable.Add("Ora solare Sakhalin", "Central Pacific Standard Time");
            hashTable.Add("ora solare Russia TZ 11", "Russia TZ 11 Standard Time");
            hashTable.Add("ora solare Nuova Zelanda", "New Zealand Standard Time");
            hashTable.Add("ora solare Figi", "Fiji Standard Time");
            hashTable.Add("ora solare Kamchatka", "Kamchatka Standard Time");
            hashTable.Add("Ora solare Isole Chatham", "Chatham Islands Standard Time");
            hashTable.Add("ora solare Tonga", "Tonga Standard Time");
            hashTable.Add("ora solare Samoa", "Samoa Standard Time");
            hashTable.Add("ora solare Isole Line", "Line Islands Standard Time");
            return hashTable;
        }
        /// <summary>
        /// Adds French names, mostly bare place or region names such as "Centre", "Est" or
        /// "Pacifique" without an "heure" prefix, plus some "Heure standard" forms. Short keys are
        /// matched whole, so "Centre", "Centre (Mexique)" and "Canada Centre" are three unrelated
        /// entries. Because these keys are short, a new French key is more likely to repeat text
        /// already in the table, and any exact repeat throws during the build.
        /// </summary>
        private static Hashtable AddFrench(Hashtable hashTable)
        {
            hashTable.Add("Changement de date", "Dateline Standard Time");
            hashTable.Add("Hawaii", "Aleutian Standard Time");
            hashTable.Add("Heure standard Aléoutiennes", "Hawaiian Standard Time");
            hashTable.Add("Heure standard Marquises", "Marquesas Standard Time");
            hashTable.Add("Alaska", "Alaskan Standard Time");
            hashTable.Add("Pacifique (Mexique)", "Pacific Standard Time (Mexico)");
            hashTable.Add("Pacifique", "UTC-08");
            hashTable.Add("Rocheuses - É.-U.", "US Mountain Standard Time");
            hashTable.Add("Montagnes (Mexique)", "Mountain Standard Time (Mexico)");
            hashTable.Add("Rocheuses", "Mountain Standard Time");
            hashTable.Add("Amérique centrale", "Central America Standard Time");
            hashTable.Add("Centre", "Central Standard Time");
            hashTable.Add("Centre (Mexique)", "Easter Island Standard Time");
            hashTable.Add("Canada Centre", "Central Standard Time (Mexico)");
            hashTable.Add("Île de Pâques (heure standard)", "Canada Central Standard Time");
            hashTable.Add("Amér. du Sud - Pac.", "SA Pacific Standard Time");
            hashTable.Add("Est (Mexique)", "Eastern Standard Time (Mexico)");
            // "Est" resolves to the fallback ID. "Est (Mexique)" and "Est (É.-U.)" nearby are
            // distinct keys with their own IDs.
            hashTable.Add("Est", FallbackTimeZone);
            hashTable.Add("Heure standard Cuba", "Haiti Standard Time");
            hashTable.Add("Haïti (heure standard)", "Cuba Standard Time");
            hashTable.Add("Est (É.-U.)", "US Eastern Standard Time");
            hashTable.Add("Paraguay", "Paraguay Standard Time");
            hashTable.Add("Venezuela", "Atlantic Standard Time");
            hashTable.Add("Brésil Centre", "Venezuela Standard Time");
            hashTable.Add("Amér. du Sud occid.", "Central Brazilian Standard Time");
            hashTable.Add("Atlantique", "SA Western Standard Time");
            hashTable.Add("Amér. du Sud Pacif", "Pacific SA Standard Time");
            hashTable.Add("Heure stand. Turques-et-Caïques", "Turks and Caicos Standard Time");
            hashTable.Add("Terre-Neuve-et-Labrador", "Newfoundland Standard Time");
            hashTable.Add("Heure standard Tocantins", "Tocantins Standard Time");
            hashTable.Add("Amér. du Sud - Est", "E. South America Standard Time");
            hashTable.Add("Argentine", "SA Eastern Standard Time");
            hashTable.Add("Amér. du Sud orien.", "Argentina Standard Time");
            hashTable.Add("Groenland", "Greenland Standard Time");
            hashTable.Add("Montevideo", "Montevideo Standard Time");
            hashTable.Add("Heure standard Saint-Pierre", "Saint Pierre Standard Time");
            hashTable.Add("BaHia", "BaHia Standard Time");
            hashTable.Add("Centre-Atlantique", "UTC-02");
            hashTable.Add("Les Açores", "Azores Standard Time");
            hashTable.Add("Cap-Vert", "Cabo Verde Standard Time");
            hashTable.Add("Temps universel coordonné", "Coordinated Universal Time");
            hashTable.Add("Maroc", "Morocco Standard Time");
            // "GMT" and "Greenwich" are separate short keys: the first resolves to GMT Standard
            // Time and the second to Greenwich Standard Time. A name with an offset appended, such
            // as "GMT+01:00", matches neither.
            hashTable.Add("GMT", "GMT Standard Time");
            hashTable.Add("Greenwich", "Greenwich Standard Time");
            hashTable.Add("Afr. centrale Ouest", "W. Europe Standard Time");
            hashTable.Add("Europe de l’Ouest", "Central Europe Standard Time");
            hashTable.Add("Europe centrale", "Romance Standard Time");
            hashTable.Add("Paris, Madrid", "Central European Standard Time");
            hashTable.Add("Centre de l’Europe", "W. Central Africa Standard Time");
            hashTable.Add("Namibie", "Namibia Standard Time");
            hashTable.Add("Jordanie", "Jordan Standard Time");
            hashTable.Add("GTB", "GTB Standard Time");
            hashTable.Add("Moyen-Orient", "Middle East Standard Time");
            hashTable.Add("Europe de l’Est", "Egypt Standard Time");
            hashTable.Add("Syrie", "E. Europe Standard Time");
            hashTable.Add("Heure standard Cisjordanie", "Syria Standard Time");
            hashTable.Add("Afrique du Sud", "West Bank Gaza Standard Time");
            hashTable.Add("FLE", "South Africa Standard Time");
            hashTable.Add("Jérusalem", "FLE Standard Time");
            hashTable.Add("Russie TZ 1", "Jerusalem Standard Time");
            hashTable.Add("Égypte", "Russia TZ 1 Standard Time");
            hashTable.Add("Lybie", "Libya Standard Time");
            hashTable.Add("Arabie", "Arabic Standard Time");
            hashTable.Add("Turquie", "Turkey Standard Time");
            hashTable.Add("Pays arabes", "Arab Standard Time");
            hashTable.Add("Bélarus", "Belarus Standard Time");
            hashTable.Add("Russie TZ 2", "Russia TZ 2 Standard Time");
            // The apostrophe in the key is the typographic U+2019 character, not the ASCII one. A
            // name typed with a straight apostrophe does not match and falls back. The same holds
            // for the other "l’" and "d’" keys in this table.
            hashTable.Add("Afrique de l’Est", "E. Africa Standard Time");
            hashTable.Add("Iran", "Iran Standard Time");
            hashTable.Add("Heure standard d’Astrakhan", "Astrakhan Standard Time");
            hashTable.Add("Azerbaïdjan", "Azerbaijan Standard Time");
            hashTable.Add("Caucase", "Russia TZ 3 Standard Time");
            hashTable.Add("Russie TZ 3", "Mauritius Standard Time");
            hashTable.Add("Île Maurice", "Georgian Standard Time");
            hashTable.Add("Géorgie", "Caucasus Standard Time");
            hashTable.Add("Afghanistan", "Afghanistan Standard Time");
            hashTable.Add("Asie de l’Ouest", "West Asia Standard Time");
            hashTable.Add("Russie TZ 4", "Russia TZ 4 Standard Time");
            hashTable.Add("Pakistan", "Pakistan Standard Time");
            hashTable.Add("Inde", "India Standard Time");
            hashTable.Add("Sri Lanka", "Sri Lanka Standard Time");
            hashTable.Add("Népal", "Nepal Standard Time");
            hashTable.Add("Asie centrale", "Central Asia Standard Time");
            hashTable.Add("Bangladesh", "Bangladesh Standard Time");
            hashTable.Add("Myanmar", "Myanmar Standard Time");
            hashTable.Add("Asie du Sud-Est", "SE Asia Standard Time");
            hashTable.Add("Heure standard d’Altaï", "Altai Standard Time");
            hashTable.Add("Heure standard Ouest\u00A0Mongolie", "W. Mongolia Standard Time");
            hashTable.Add("Russie TZ 6", "Russia TZ 6 Standard Time");
            hashTable.Add("Heure standard Tomsk", "Tomsk Standard Time");
            hashTable.Add("CHine", "CHina Standard Time");
            hashTable.Add("Russie TZ 7", "Russia TZ 7 Standard Time");
            hashTable.Add("Malaisie", "Malay Peninsula Standard Time");
            hashTable.Add("Oulan-Bator", "W. Australia Standard Time");
            hashTable.Add("Australie (Ouest)", "Taipei Standard Time");
            hashTable.Add("Taipei", "Ulaanbaatar Standard Time");
            hashTable.Add("Corée du Nord", "North Korea Standard Time");
            hashTable.Add("Heure stand. Aus. Centre-Ouest", "Aus Central W. Standard Time");
            hashTable.Add("Heure standard de Transbaïkalie", "Transbaikal Standard Time");
            hashTable.Add("Russie TZ 8", "Tokyo Standard Time");
            hashTable.Add("Tokyo", "Korea Standard Time");
            hashTable.Add("Corée", "Russia TZ 8 Standard Time");
            // Four Australian keys pair a long and a short form. "Australie Centre" gives Cen.
            // Australia, "AUS Centre" gives AUS Central, "Australie (Est)" gives E. Australia, and
            // "AUS (Est)" gives AUS Eastern.
            hashTable.Add("Australie Centre", "Cen. Australia Standard Time");
            hashTable.Add("AUS Centre", "AUS Central Standard Time");
            hashTable.Add("Australie (Est)", "E. Australia Standard Time");
            hashTable.Add("AUS (Est)", "AUS Eastern Standard Time");
            hashTable.Add("Pacifique Ouest", "West Pacific Standard Time");
            hashTable.Add("Tasmanie", "Tasmania Standard Time");
            hashTable.Add("Russie TZ 9", "Russia TZ 9 Standard Time");
            hashTable.Add("Heure standard Lord Howe", "Lord Howe Standard Time");
            hashTable.Add("Russie TZ 10", "Bougainville Standard Time");
            hashTable.Add("Magadan", "Russia TZ 10 Standard Time");
            hashTable.Add("Heure standard de Sakhaline", "Magadan Standard Time");
            hashTable.Add("Heure standard Bougainville", "Norfolk Standard Time");
            hashTable.Add("Heure standard Norfolk", "Sakhalin Standard Time");
            hashTable.Add("Pacifique Centre", "Central Pacific Standard Time");
            hashTable.Add("Russie TZ 11", "Russia TZ 11 Standard Time");
            hashTable.Add("Nouvelle-Zélande", "New Zealand Standard Time");
            hashTable.Add("Fidji", "UTC+12");
            hashTable.Add("Kamchatka", "Fiji Standard Time");
            hashTable.Add("Heure standard Îles Chatham", "Chatham Islands Standard Time");
            hashTable.Add("Tonga", "Tonga Standard Time");
            hashTable.Add("Samoa américaines", "Samoa Standard Time");
            hashTable.Add("Îles de la Ligne", "Line Islands Standard Time");
            return hashTable;
        }
        /// <summary>
        /// Adds Traditional Chinese names, most ending in 標準時間. The Simplified Chinese keys use
        /// different characters (标准时间), and the Japanese keys end in 標準時 without the final 間.
        /// Similar-looking names from the three sets are therefore different strings and do not
        /// collide. A key that is a prefix of another is still a separate key, because whole
        /// strings are compared.
        /// </summary>
        private static Hashtable AddChineseTraditional(Hashtable hashTable)
        {
            hashTable.Add("國際換日線標準時間", "Dateline Standard Time");
            hashTable.Add("夏威夷標準時間", "Aleutian Standard Time");
            hashTable.Add("阿留申群島標準時間", "Hawaiian Standard Time");
            hashTable.Add("馬克沙斯群島標準時間", "Marquesas Standard Time");
            hashTable.Add("阿拉斯加標準時間", "UTC-09");
            // Includes a space and parentheses. The Simplified Chinese Mexico key has no space
            // before its parenthesis, and each form matches only itself.
            hashTable.Add("太平洋標準時間 (墨西哥)", "Pacific Standard Time (Mexico)");
            hashTable.Add("太平洋標準時間", "Pacific Standard Time");
            // 美國山區 resolves to US Mountain and 美加山區 on the next line to Mountain Standard Time.
            // The two keys differ in a single character.
            hashTable.Add("美國山區標準時間", "US Mountain Standard Time");
            hashTable.Add("美加山區標準時間", "Mountain Standard Time");
            hashTable.Add("山區標準時間 (墨西哥)", "Mountain Standard Time (Mexico)");
            hashTable.Add("中美洲標準時間", "Central America Standard Time");
            hashTable.Add("美加中部標準時間", "Central Standard Time");
            hashTable.Add("伊斯特島標準時間", "Easter Island Standard Time");
            hashTable.Add("中部標準時間 (墨西哥)", "Central Standard Time (Mexico)");
            hashTable.Add("加拿大中部標準時間", "Canada Central Standard Time");
            hashTable.Add("美洲東部標準時間 (墨西哥)", "SA Pacific Standard Time");
            hashTable.Add("美東標準時間", "Eastern Standard Time (Mexico)");
            hashTable.Add("古巴標準時間", FallbackTimeZone);
            hashTable.Add("美加東部標準時間", "Haiti Standard Time");
            hashTable.Add("南美洲太平洋標準時間", "Cuba Standard Time");
            hashTable.Add("海地標準時間", "US Eastern Standard Time");
            hashTable.Add("巴拉圭標準時間", "Paraguay Standard Time");
            hashTable.Add("南美洲西部標準時間", "Atlantic Standard Time");
            hashTable.Add("委內瑞拉標準時間", "Venezuela Standard Time");
            hashTable.Add("巴西中部標準時間", "Central Brazilian Standard Time");
            hashTable.Add("土克斯及開科斯標準時間", "SA Western Standard Time");
            hashTable.Add("大西洋標準時間", "Pacific SA Standard Time");
            hashTable.Add("太平洋 SA 標準時間", "Turks and Caicos Standard Time");
            hashTable.Add("紐芬蘭標準時間", "Newfoundland Standard Time");
            hashTable.Add("東南美洲標準時間", "Tocantins Standard Time");
            hashTable.Add("阿根廷標準時間", "E. South America Standard Time");
            hashTable.Add("格陵蘭標準時間", "SA Eastern Standard Time");
            hashTable.Add("聖皮爾標準時間", "Argentina Standard Time");
            hashTable.Add("蒙特維多標準時間", "Greenland Standard Time");
            hashTable.Add("巴伊亞標準時間", "Montevideo Standard Time");
            hashTable.Add("南美洲東部標準時間", "Saint Pierre Standard Time");
            hashTable.Add("托坎廷斯標準時間", "BaHia Standard Time");
            hashTable.Add("大西洋中部標準時間", "Mid-Atlantic Standard Time");
            hashTable.Add("亞速爾標準時間", "Azores Standard Time");
            hashTable.Add("維德角標準時間", "Cabo Verde Standard Time");
            hashTable.Add("國際標准時間", "Coordinated Universal Time");
            hashTable.Add("摩洛哥標準時間", "Morocco Standard Time");
            hashTable.Add("格林威治標準時間", "GMT Standard Time");
            hashTable.Add("GMT 標準時間", "Greenwich Standard Time");
            hashTable.Add("中西非標準時間", "W. Europe Standard Time");
            hashTable.Add("歐洲中部標準時間", "Central Europe Standard Time");
            hashTable.Add("羅馬標準時間", "Romance Standard Time");
            hashTable.Add("納米比亞標準時間", "Central European Standard Time");
            hashTable.Add("中歐標準時間", "W. Central Africa Standard Time");
            hashTable.Add("西歐標準時間", "Namibia Standard Time");
            hashTable.Add("約旦河西岸加薩標準時間", "Jordan Standard Time");
            hashTable.Add("俄羅斯 TZ 1 標準時間", "GTB Standard Time");
            hashTable.Add("南非標準時間", "Middle East Standard Time");
            hashTable.Add("敘利亞標準時間", "Egypt Standard Time");
            hashTable.Add("東歐標準時間", "E. Europe Standard Time");
            hashTable.Add("約旦標準時間", "Syria Standard Time");
            hashTable.Add("利比亞標準時間", "West Bank Gaza Standard Time");
            hashTable.Add("耶路撒冷標準時間", "South Africa Standard Time");
            hashTable.Add("中東標準時間", "FLE Standard Time");
            hashTable.Add("FLE 標準時間", "Jerusalem Standard Time");
            hashTable.Add("埃及標準時間", "Russia TZ 1 Standard Time");
            hashTable.Add("GTB 標準時間", "Libya Standard Time");
            hashTable.Add("土耳其標準時間", "Arabic Standard Time");
            hashTable.Add("東非標準時間", "Turkey Standard Time");
            hashTable.Add("伊拉克標準時間", "Arab Standard Time");
            hashTable.Add("白俄羅斯標準時間", "Belarus Standard Time");
            hashTable.Add("沙烏地阿拉伯標準時間", "Russia TZ 2 Standard Time");
            hashTable.Add("俄羅斯 TZ 2 標準時間", "E. Africa Standard Time");
            hashTable.Add("伊朗標準時間", "Iran Standard Time");
            hashTable.Add("俄羅斯 TZ 3 標準時間", "Arabian Standard Time");
            hashTable.Add("亞塞拜然標準時間", "Astrakhan Standard Time");
            hashTable.Add("喬治亞標準時間", "Azerbaijan Standard Time");
            hashTable.Add("高加索標準時間", "Russia TZ 3 Standard Time");
            hashTable.Add("模里西斯標準時間", "Mauritius Standard Time");
            hashTable.Add("阿拉伯標準時間", "Georgian Standard Time");
            hashTable.Add("阿斯特拉罕標準時間", "Caucasus Standard Time");
            hashTable.Add("阿富汗標準時間", "Afghanistan Standard Time");
            hashTable.Add("俄羅斯 TZ 4 標準時間", "West Asia Standard Time");
            hashTable.Add("巴基斯坦標準時間", "Russia TZ 4 Standard Time");
            hashTable.Add("西亞標準時間", "Pakistan Standard Time");
            hashTable.Add("斯里蘭卡標準時間", "India Standard Time");
            hashTable.Add("印度標準時間", "Sri Lanka Standard Time");
            hashTable.Add("尼泊爾標準時間", "Nepal Standard Time");
            hashTable.Add("孟加拉標準時間", "Bangladesh Standard Time");
            hashTable.Add("中亞標準時間", "Omsk Standard Time");
            hashTable.Add("緬甸標準時間", "Myanmar Standard Time");
            hashTable.Add("俄羅斯 TZ 6 標準時間", "Altai Standard Time");
            hashTable.Add("蒙古西部標準時間", "W. Mongolia Standard Time");
            hashTable.Add("阿爾泰標準時間", "Russia TZ 6 Standard Time");
            hashTable.Add("托木斯克標準時間", "Novosibirsk Standard Time");
            hashTable.Add("東南亞標準時間", "Tomsk Standard Time");
            hashTable.Add("俄羅斯 TZ 7 標準時間", "CHina Standard Time");
            hashTable.Add("澳洲西部標準時間", "Russia TZ 7 Standard Time");
            hashTable.Add("中國標準時間", "Malay Peninsula Standard Time");
            hashTable.Add("台北標準時間", "W. Australia Standard Time");
            hashTable.Add("馬來半島標準時間", "Taipei Standard Time");
            hashTable.Add("庫倫標準時間", "Ulaanbaatar Standard Time");
            hashTable.Add("北韓標準時間", "North Korea Standard Time");
            hashTable.Add("澳洲中西部標準時間", "Aus Central W. Standard Time");
            hashTable.Add("俄羅斯 TZ 8 標準時間", "Transbaikal Standard Time");
            hashTable.Add("東京標準時間", "Tokyo Standard Time");
            hashTable.Add("外貝加爾標準時間", "Korea Standard Time");
            hashTable.Add("韓國標準時間", "Russia TZ 8 Standard Time");
            // Word order separates the two central keys: 中澳洲 gives Cen. Australia and 澳洲中部 gives
            // AUS Central. The eastern pair just below does the same for E. Australia and AUS
            // Eastern.
            hashTable.Add("中澳洲標準時間", "Cen. Australia Standard Time");
            hashTable.Add("澳洲中部標準時間", "AUS Central Standard Time");
            hashTable.Add("澳洲東部標準時間", "E. Australia Standard Time");
            hashTable.Add("東澳洲標準時間", "AUS Eastern Standard Time");
            hashTable.Add("俄羅斯 TZ 9 標準時間", "West Pacific Standard Time");
            hashTable.Add("西太平洋標準時間", "Tasmania Standard Time");
            hashTable.Add("塔斯馬尼亞標準時間", "Russia TZ 9 Standard Time");
            hashTable.Add("羅豪標準時間", "Lord Howe Standard Time");
            hashTable.Add("俄羅斯 TZ 10 標準時間", "Bougainville Standard Time");
            hashTable.Add("布干維爾標準時間", "Russia TZ 10 Standard Time");
            hashTable.Add("庫頁島標準時間", "Magadan Standard Time");
            hashTable.Add("太平洋中部標準時間", "Norfolk Standard Time");
            hashTable.Add("諾福克標準時間", "Sakhalin Standard Time");
            hashTable.Add("馬加丹標準時間", "Central Pacific Standard Time");
            hashTable.Add("紐西蘭標準時間", "New Zealand Standard Time");
            hashTable.Add("勘察加標準時間", "UTC+12");
            hashTable.Add("斐濟標準時間", "Fiji Standard Time");
            hashTable.Add("俄羅斯 TZ 11 標準時間", "Kamchatka Standard Time");
            hashTable.Add("查塔姆群島標準時間", "Chatham Islands Standard Time");
            hashTable.Add("東加標準時間", "Tonga Standard Time");
            hashTable.Add("薩摩亞標準時間", "Samoa Standard Time");
            hashTable.Add("來因群島標準時間", "Line Islands Standard Time");
            return hashTable;
        }
        /// <summary>
        /// Adds Simplified Chinese names, most ending in 标准时间. It runs last, so a key that repeats
        /// any earlier table's key exactly would throw here, after every other language had already
        /// gone into the table that is then discarded.
        /// </summary>
        private static Hashtable AddChineseSimplified(Hashtable hashTable)
        {
            hashTable.Add("国际日期变更线标准时间", "Dateline Standard Time");
            hashTable.Add("夏威夷标准时间", "Aleutian Standard Time");
            hashTable.Add("阿留申群岛标准时间", "Hawaiian Standard Time");
            hashTable.Add("马克萨斯群岛标准时间", "Marquesas Standard Time");
            hashTable.Add("阿拉斯加标准时间", "UTC-09");
            // No space before the parenthesis. This key resolves to Pacific Standard Time
            // (Mexico), while the next key, the same text without the parenthesised part, resolves
            // to Pacific Standard Time.
            hashTable.Add("太平洋标准时间(墨西哥)", "Pacific Standard Time (Mexico)");
            hashTable.Add("太平洋标准时间", "Pacific Standard Time");
            hashTable.Add("美国山地标准时间", "US Mountain Standard Time");
            hashTable.Add("山地标准时间(墨西哥)", "Mountain Standard Time (Mexico)");
            hashTable.Add("山地标准时间", "Mountain Standard Time");
            hashTable.Add("中美洲标准时间", "Central America Standard Time");
            hashTable.Add("中部标准时间", "Central Standard Time");
            hashTable.Add("复活节岛标准时间", "Easter Island Standard Time");
            hashTable.Add("中部标准时间(墨西哥)", "Central Standard Time (Mexico)");
            hashTable.Add("加拿大中部标准时间", "Canada Central Standard Time");
            hashTable.Add("东部标准时间", "SA Pacific Standard Time");
            hashTable.Add("东部标准时间(墨西哥)", "Eastern Standard Time (Mexico)");
            hashTable.Add("美国东部标准时间", FallbackTimeZone);
            hashTable.Add("古巴标准时间", "Haiti Standard Time");
            hashTable.Add("南美洲太平洋标准时间", "Cuba Standard Time");
            hashTable.Add("海地标准时间", "US Eastern Standard Time");
            hashTable.Add("南美洲西部标准时间", "Paraguay Standard Time");
            hashTable.Add("巴拉圭标准时间", "Atlantic Standard Time");
            hashTable.Add("委内瑞拉标准时间", "Venezuela Standard Time");
            hashTable.Add("太平洋南美洲标准时间", "Central Brazilian Standard Time");
            hashTable.Add("大西洋标准时间", "SA Western Standard Time");
            hashTable.Add("巴西中部标准时间", "Pacific SA Standard Time");
            hashTable.Add("特克斯和凯科斯群岛标准时间", "Turks and Caicos Standard Time");
            hashTable.Add("纽芬兰标准时间", "Newfoundland Standard Time");
            hashTable.Add("南美洲东部标准时间", "Tocantins Standard Time");
            hashTable.Add("圣皮埃尔标准时间", "E. South America Standard Time");
            hashTable.Add("东部南美洲标准时间", "SA Eastern Standard Time");
            hashTable.Add("阿根廷标准时间", "Argentina Standard Time");
            hashTable.Add("格陵兰标准时间", "Greenland Standard Time");
            hashTable.Add("巴伊亚标准时间", "Montevideo Standard Time");
            hashTable.Add("蒙得维的亚标准时间", "Saint Pierre Standard Time");
            hashTable.Add("托坎廷斯标准时间", "BaHia Standard Time");
            hashTable.Add("中大西洋标准时间", "UTC-02");
            hashTable.Add("亚速尔群岛标准时间", "Azores Standard Time");
            hashTable.Add("佛得角标准时间", "Cabo Verde Standard Time");
            hashTable.Add("协调世界时", "Coordinated Universal Time");
            hashTable.Add("摩洛哥标准时间", "Morocco Standard Time");
            hashTable.Add("格林威治标准时间", "GMT Standard Time");
            hashTable.Add("GMT 标准时间", "Greenwich Standard Time");
            hashTable.Add("中非西部标准时间", "W. Europe Standard Time");
            hashTable.Add("罗马标准时间", "Central Europe Standard Time");
            hashTable.Add("纳米比亚标准时间", "Romance Standard Time");
            hashTable.Add("中欧的标准时间", "Central European Standard Time");
            hashTable.Add("中欧标准时间", "W. Central Africa Standard Time");
            hashTable.Add("西欧标准时间", "Namibia Standard Time");
            hashTable.Add("西岸加沙标准时间", "Jordan Standard Time");
            hashTable.Add("俄罗斯 TZ 1 标准时间", "GTB Standard Time");
            hashTable.Add("南非标准时间", "Middle East Standard Time");
            hashTable.Add("东欧标准时间", "Egypt Standard Time");
            hashTable.Add("叙利亚标准时间", "E. Europe Standard Time");
            hashTable.Add("约旦标准时间", "Syria Standard Time");
            hashTable.Add("埃及标准时间", "West Bank Gaza Standard Time");
            hashTable.Add("利比亚标准时间", "South Africa Standard Time");
            hashTable.Add("耶路撒冷标准时间", "FLE Standard Time");
            hashTable.Add("中东标准时间", "Jerusalem Standard Time");
            hashTable.Add("FLE 标准时间", "Russia TZ 1 Standard Time");
            hashTable.Add("GTB 标准时间", "Libya Standard Time");
            hashTable.Add("土耳其标准时间", "Arabic Standard Time");
            hashTable.Add("东非标准时间", "Turkey Standard Time");
            hashTable.Add("阿拉伯 (Arabic) 标准时间", "Arab Standard Time");
            hashTable.Add("白俄罗斯标准时间", "Belarus Standard Time");
            hashTable.Add("阿拉伯 (Arab) 标准时间", "Russia TZ 2 Standard Time");
            hashTable.Add("俄罗斯 TZ 2 标准时间", "E. Africa Standard Time");
            // Differs from the Traditional Chinese 伊朗標準時間 only in the characters for "standard
            // time", so both are present; each resolves to Iran Standard Time.
            hashTable.Add("伊朗标准时间", "Iran Standard Time");
            hashTable.Add("俄罗斯 TZ 3 标准时间", "Arabian Standard Time");
            hashTable.Add("高加索标准时间", "Astrakhan Standard Time");
            hashTable.Add("阿塞拜疆标准时间", "Azerbaijan Standard Time");
            hashTable.Add("格鲁吉亚标准时间", "Russia TZ 3 Standard Time");
            hashTable.Add("毛里求斯标准时间", "Mauritius Standard Time");
            hashTable.Add("阿拉伯半岛标准时间", "Georgian Standard Time");
            hashTable.Add("阿斯特拉罕标准时间", "Caucasus Standard Time");
            hashTable.Add("阿富汗标准时间", "Afghanistan Standard Time");
            hashTable.Add("巴基斯坦标准时间", "West Asia Standard Time");
            hashTable.Add("俄罗斯 TZ 4 标准时间", "Russia TZ 4 Standard Time");
            hashTable.Add("西亚标准时间", "Pakistan Standard Time");
            hashTable.Add("斯里兰卡标准时间", "India Standard Time");
            hashTable.Add("印度标准时间", "Sri Lanka Standard Time");
            hashTable.Add("尼泊尔标准时间", "Nepal Standard Time");
            hashTable.Add("孟加拉国标准时间", "Bangladesh Standard Time");
            hashTable.Add("中亚标准时间", "Omsk Standard Time");
            hashTable.Add("缅甸标准时间", "Myanmar Standard Time");
            hashTable.Add("俄罗斯 TZ 6 标准时间", "Altai Standard Time");
            hashTable.Add("阿尔泰标准时间", "W. Mongolia Standard Time");
            hashTable.Add("托木斯克标准时间", "Russia TZ 6 Standard Time");
            hashTable.Add("东南亚标准时间", "Novosibirsk Standard Time");
            hashTable.Add("西蒙古标准时间", "Tomsk Standard Time");
            hashTable.Add("乌兰巴托标准时间", "CHina Standard Time");
            hashTable.Add("俄罗斯 TZ 7 标准时间", "Russia TZ 7 Standard Time");
            hashTable.Add("中国标准时间", "Malay Peninsula Standard Time");
            hashTable.Add("台北标准时间", "W. Australia Standard Time");
            hashTable.Add("马来西亚半岛标准时间", "Taipei Standard Time");
            hashTable.Add("澳大利亚西部标准时间", "Ulaanbaatar Standard Time");
            hashTable.Add("朝鲜标准时间", "North Korea Standard Time");
            hashTable.Add("澳大利亚中西部标准时间", "Aus Central W. Standard Time");
            hashTable.Add("东京标准时间", "Transbaikal Standard Time");
            hashTable.Add("外贝加尔标准时间", "Tokyo Standard Time");
            hashTable.Add("俄罗斯 TZ 8 标准时间", "Korea Standard Time");
            hashTable.Add("韩国标准时间", "Russia TZ 8 Standard Time");
            // Swapping the word order gives a different zone: 澳大利亚中部标准时间 resolves to Cen.
            // Australia and 中部澳大利亚标准时间 to AUS Central.
            hashTable.Add("澳大利亚中部标准时间", "Cen. Australia Standard Time");
            hashTable.Add("中部澳大利亚标准时间", "AUS Central Standard Time");
            hashTable.Add("太平洋西部标准时间", "E. Australia Standard Time");
            hashTable.Add("澳大利亚东部标准时间", "AUS Eastern Standard Time");
            hashTable.Add("东部澳大利亚标准时间", "West Pacific Standard Time");
            hashTable.Add("俄罗斯 TZ 9 标准时间", "Tasmania Standard Time");
            hashTable.Add("塔斯马尼亚岛标准时间", "Russia TZ 9 Standard Time");
            hashTable.Add("豪勋爵岛标准时间", "Lord Howe Standard Time");
            hashTable.Add("俄罗斯 TZ 10 标准时间", "Bougainville Standard Time");
            hashTable.Add("布干维尔岛标准时间", "Russia TZ 10 Standard Time");
            hashTable.Add("太平洋中部标准时间", "Magadan Standard Time");
            hashTable.Add("萨哈林标准时间", "Norfolk Standard Time");
            hashTable.Add("诺福克岛标准时间", "Sakhalin Standard Time");
            hashTable.Add("马加丹标准时间", "Central Pacific Standard Time");
            hashTable.Add("新西兰标准时间", "New Zealand Standard Time");
            hashTable.Add("堪察加标准时间", "UTC+12");
            hashTable.Add("斐济标准时间", "Fiji Standard Time");
            hashTable.Add("俄罗斯 TZ 11 标准时间", "Kamchatka Standard Time");
            hashTable.Add("查塔姆群岛标准时间", "Chatham Islands Standard Time");
            hashTable.Add("汤加标准时间", "Tonga Standard Time");
            hashTable.Add("萨摩亚群岛标准时间", "Samoa Standard Time");
            hashTable.Add("莱恩群岛标准时间", "Line Islands Standard Time");
            return hashTable;
        }
        /// <summary>
        /// Adds Japanese names, most ending in 標準時 and some written as a place followed by "(標準時)".
        /// It is defined last but called sixth, between the Brazilian and Italian tables. Only the
        /// call order in the builder matters.
        /// </summary>
        private static Hashtable AddJapanese(Hashtable hashTable)
        {
            // The space and the parentheses are part of the key. The same words written with
            // full-width parentheses or without the space have no entry.
            hashTable.Add("日付変更線 (標準時)", "Dateline Standard Time");
            hashTable.Add("アリューシャン標準時", "Aleutian Standard Time");
            hashTable.Add("ハワイ標準時", "Hawaiian Standard Time");
            hashTable.Add("マルキーズ標準時", "Marquesas Standard Time");
            hashTable.Add("アラスカ標準時", "Alaskan Standard Time");
            hashTable.Add("太平洋標準時 (メキシコ)", "Pacific Standard Time (Mexico)");
            // 太平洋標準時 is a prefix of the Traditional Chinese 太平洋標準時間, yet both coexist because the
            // table compares whole strings; each resolves to Pacific Standard Time.
            hashTable.Add("太平洋標準時", "Pacific Standard Time");
            hashTable.Add("米国 山地標準時", "US Mountain Standard Time");
            hashTable.Add("山地標準時 (メキシコ)", "Mountain Standard Time (Mexico)");
            hashTable.Add("山地標準時", "Mountain Standard Time");
            hashTable.Add("イースター島標準時", "Central America Standard Time");
            hashTable.Add("中部標準時 (メキシコ)", "Central Standard Time");
            hashTable.Add("カナダ中部標準時", "Easter Island Standard Time");
            hashTable.Add("中央アメリカ標準時", "Central Standard Time (Mexico)");
            hashTable.Add("中部標準時", "Canada Central Standard Time");
            hashTable.Add("米国 東部標準時", "SA Pacific Standard Time");
            hashTable.Add("東部標準時 (メキシコ)", "Eastern Standard Time (Mexico)");
            hashTable.Add("ハイチ標準時", FallbackTimeZone);
            hashTable.Add("キューバ標準時", "Haiti Standard Time");
            hashTable.Add("南アメリカ太平洋標準時", "Cuba Standard Time");
            hashTable.Add("東部標準時", "US Eastern Standard Time");
            hashTable.Add("パラグアイ標準時", "Paraguay Standard Time");
            hashTable.Add("ベネズエラ標準時", "Atlantic Standard Time");
            hashTable.Add("中央ブラジル標準時", "Venezuela Standard Time");
            hashTable.Add("太平洋南アメリカ標準時", "Central Brazilian Standard Time");
            hashTable.Add("南アメリカ西部標準時", "SA Western Standard Time");
            hashTable.Add("タークス・カイコス諸島標準時", "Pacific SA Standard Time");
            hashTable.Add("大西洋標準時", "Turks and Caicos Standard Time");
            hashTable.Add("ニューファンドランド標準時", "Newfoundland Standard Time");
            hashTable.Add("トカンチンス標準時", "Tocantins Standard Time");
            hashTable.Add("SA 東部標準時", "E. South America Standard Time");
            hashTable.Add("グリーンランド標準時", "SA Eastern Standard Time");
            hashTable.Add("バイア標準時", "Argentina Standard Time");
            hashTable.Add("サンピエール標準時", "Greenland Standard Time");
            hashTable.Add("アルゼンチン標準時", "Montevideo Standard Time");
            hashTable.Add("南アメリカ東部標準時", "Saint Pierre Standard Time");
            hashTable.Add("モンテビデオ標準時", "BaHia Standard Time");
            hashTable.Add("中央大西洋標準時", "UTC-02");
            hashTable.Add("アゾレス諸島標準時", "Azores Standard Time");
            hashTable.Add("カーボベルデ標準時", "Cabo Verde Standard Time");
            hashTable.Add("協定世界時", "Coordinated Universal Time");
            hashTable.Add("モロッコ標準時", "Morocco Standard Time");
            // The Latin letters and the space are part of this key; a name written "GMT標準時"
            // without the space does not match.
            hashTable.Add("GMT 標準時", "GMT Standard Time");
            hashTable.Add("グリニッジ標準時", "Greenwich Standard Time");
            hashTable.Add("西ヨーロッパ標準時", "W. Europe Standard Time");
            hashTable.Add("ナミビア標準時", "Central Europe Standard Time");
            hashTable.Add("中央ヨーロピアン標準時", "Romance Standard Time");
            hashTable.Add("ロマンス標準時", "Central European Standard Time");
            hashTable.Add("中央ヨーロッパ標準時", "W. Central Africa Standard Time");
            hashTable.Add("西中央アフリカ標準時", "Namibia Standard Time");
            hashTable.Add("GTB 標準時", "Jordan Standard Time");
            hashTable.Add("ヨルダン標準時", "GTB Standard Time");
            hashTable.Add("エルサレム標準時", "Middle East Standard Time");
            hashTable.Add("エジプト標準時", "Egypt Standard Time");
            hashTable.Add("ロシア時間 1 標準時", "E. Europe Standard Time");
            hashTable.Add("西岸・ガザ標準時", "Syria Standard Time");
            hashTable.Add("東ヨーロッパ標準時", "West Bank Gaza Standard Time");
            hashTable.Add("シリア標準時", "South Africa Standard Time");
            hashTable.Add("リビア標準時", "FLE Standard Time");
            hashTable.Add("南アフリカ標準時", "Jerusalem Standard Time");
            hashTable.Add("FLE 標準時", "Russia TZ 1 Standard Time");
            hashTable.Add("中東標準時", "Libya Standard Time");
            hashTable.Add("トルコ標準時", "Arabic Standard Time");
            hashTable.Add("アラブ標準時", "Turkey Standard Time");
            hashTable.Add("東アフリカ標準時", "Arab Standard Time");
            hashTable.Add("アラビック標準時", "Belarus Standard Time");
            hashTable.Add("ベラルーシ標準時", "Russia TZ 2 Standard Time");
            hashTable.Add("ロシア時間 2 標準時", "E. Africa Standard Time");
            hashTable.Add("イラン標準時", "Iran Standard Time");
            hashTable.Add("アストラハン標準時", "Arabian Standard Time");
            hashTable.Add("アラビア標準時", "Astrakhan Standard Time");
            hashTable.Add("ロシア時間 3 標準時", "Azerbaijan Standard Time");
            hashTable.Add("コーカサス標準時", "Russia TZ 3 Standard Time");
            hashTable.Add("グルジア標準時", "Mauritius Standard Time");
            hashTable.Add("アゼルバイジャン標準時", "Georgian Standard Time");
            hashTable.Add("モーリシャス標準時", "Caucasus Standard Time");
            hashTable.Add("アフガニスタン標準時", "Afghanistan Standard Time");
            hashTable.Add("西アジア標準時", "West Asia Standard Time");
            hashTable.Add("パキスタン標準時", "Russia TZ 4 Standard Time");
            hashTable.Add("ロシア時間 4 標準時", "Pakistan Standard Time");
            hashTable.Add("スリランカ標準時", "India Standard Time");
            hashTable.Add("インド標準時", "Sri Lanka Standard Time");
            hashTable.Add("ネパール標準時", "Nepal Standard Time");
            hashTable.Add("中央アジア標準時", "Bangladesh Standard Time");
            hashTable.Add("バングラデシュ標準時", "Omsk Standard Time");
            hashTable.Add("ミャンマー標準時", "Myanmar Standard Time");
            hashTable.Add("ロシア時間 6 標準時", "Altai Standard Time");
            hashTable.Add("トムスク標準時", "W. Mongolia Standard Time");
            hashTable.Add("アルタイ標準時", "Russia TZ 6 Standard Time");
            hashTable.Add("東南アジア標準時", "Novosibirsk Standard Time");
            hashTable.Add("西モンゴル標準時", "Tomsk Standard Time");
            hashTable.Add("ロシア時間 7 標準時", "CHina Standard Time");
            hashTable.Add("ウランバートル標準時", "Russia TZ 7 Standard Time");
            hashTable.Add("マレー半島標準時", "Malay Peninsula Standard Time");
            hashTable.Add("西オーストラリア標準時", "W. Australia Standard Time");
            hashTable.Add("中国 (標準時)", "Taipei Standard Time");
            hashTable.Add("台北 (標準時)", "Ulaanbaatar Standard Time");
            hashTable.Add("北朝鮮標準時", "North Korea Standard Time");
            hashTable.Add("オーストラリア中西部標準時", "Aus Central W. Standard Time");
            hashTable.Add("韓国 (標準時)", "Transbaikal Standard Time");
            hashTable.Add("ザバイカル標準時", "Tokyo Standard Time");
            hashTable.Add("ロシア時間 8 標準時", "Korea Standard Time");
            hashTable.Add("東京 (標準時)", "Russia TZ 8 Standard Time");
            // Two central Australian forms: the katakana name resolves to Cen. Australia, and the
            // "AUS 中央標準時" key on the next line resolves to AUS Central.
            hashTable.Add("中央オーストラリア標準時", "Cen. Australia Standard Time");
            hashTable.Add("AUS 中央標準時", "AUS Central Standard Time");
            hashTable.Add("ロシア時間 9 標準時", "E. Australia Standard Time");
            hashTable.Add("AUS 東部標準時", "AUS Eastern Standard Time");
            hashTable.Add("西太平洋 (標準時)", "West Pacific Standard Time");
            hashTable.Add("東オーストラリア標準時", "Tasmania Standard Time");
            hashTable.Add("タスマニア標準時", "Russia TZ 9 Standard Time");
            hashTable.Add("ロードハウ標準時", "Lord Howe Standard Time");
            hashTable.Add("サハリン標準時", "Bougainville Standard Time");
            hashTable.Add("中央太平洋 (標準時)", "Russia TZ 10 Standard Time");
            hashTable.Add("ロシア時間 10 標準時", "Magadan Standard Time");
            hashTable.Add("ノーフォーク標準時", "Norfolk Standard Time");
            hashTable.Add("ブーゲンビル標準時", "Sakhalin Standard Time");
            hashTable.Add("マガダン標準時", "Central Pacific Standard Time");
            hashTable.Add("ロシア時間 11 標準時", "Russia TZ 11 Standard Time");
            hashTable.Add("ニュージーランド標準時", "New Zealand Standard Time");
            hashTable.Add("フィジー標準時", "UTC+12");
            hashTable.Add("カムチャツカ標準時", "Fiji Standard Time");
            hashTable.Add("チャタム諸島標準時", "Chatham Islands Standard Time");
            hashTable.Add("サモア標準時", "Tonga Standard Time");
            hashTable.Add("トンガ標準時", "Samoa Standard Time");
            hashTable.Add("ライン諸島標準時", "Line Islands Standard Time");
            return hashTable;
        }

        /// <summary>
        /// Maps a ChromaQA's standard-time name to a TimeZoneInfo through TimeZoneIds. Worked
        /// trace: the name "Mitteleuropäische Zeit" finds "W. Europe Standard Time", which
        /// FindSystemTimeZoneById then resolves. A name not in the table, such as the same text
        /// with "ae" in place of "ä", finds nothing and ends with the Eastern Standard Time zone.
        /// Exceptions can escape only from the final fallback call, never from the lookup itself.
        /// </summary>
        public static TimeZoneInfo GetZone(ChromaQA myChromaQa)
        {
            // The try covers the first-time table build, the key lookup and the system lookup. A
            // duplicate key during the build, a null argument, a null name or an unknown ID
            // therefore all end at the fallback below instead of reaching the caller. The catch
            // accepts every exception type and records nothing.
            try
            {
                // Hashtable's indexer returns null for a missing key and throws
                // ArgumentNullException for a null key; a null myChromaQa throws
                // NullReferenceException before that. The stored value is an object, and the as
                // cast yields null for anything that is not a string. All of these cases lead to
                // the fallback.
                var zone = TimeZoneIds[myChromaQa.TimeZoneStandardName] as string;
                // An empty ID is treated like a missing one and goes to the fallback. No value
                // added by the language tables is empty.
                if (zone != null && !string.IsNullOrEmpty(zone))
                {
                    // Each call asks the system for the zone. An ID the system does not know
                    // raises TimeZoneNotFoundException, and damaged zone data raises
                    // InvalidTimeZoneException. The catch swallows both, so a table value that
                    // names no installed zone yields the fallback.
                    return TimeZoneInfo.FindSystemTimeZoneById(zone);
                }
            }
            catch
            {
            }
            // Reached when the name is missing, the value is null or empty, or anything above
            // threw. This call is outside the try: if the system has no zone with the
            // FallbackTimeZone ID, the exception goes to the caller.
            return TimeZoneInfo.FindSystemTimeZoneById(FallbackTimeZone);
        }

        /// <summary>
        /// Not marked [DataMember], so it is not serialized. On an instance produced by
        /// DataContractSerializer the initializer does not run, and the field starts null rather
        /// than empty.
        /// </summary>
        private string m_serverAddress = string.Empty;
        /// <summary>
        /// The default applies only to objects created with new. A deserialized instance gets
        /// whatever the payload held, or null if the payload has no Location member, because
        /// initializers are skipped.
        /// </summary>
        private string location = "LOCAL";
        private string baseApiUrl = "";

        /// <summary>
        /// Serialized through its getter, so the upper-cased form is what gets written. Setting
        /// "Local" stores "Local" but serializes "LOCAL", and a round trip returns "LOCAL".
        /// </summary>
        [DataMember]
        public string Location
        {
            // Upper-cases on every read using the current culture, so the result can vary with the
            // thread's culture: under a Turkish culture a lowercase i becomes İ rather than I. The
            // field itself keeps the original case. ToUpper is called directly on the field, so
            // the getter requires a non-null value.
            get { return location.ToUpper(); }
            // Stores the value unchanged, including null or mixed case; case is changed only in
            // the getter.
            set { location = value; }
        }

        /// <summary>
        /// Serialized as a nested member under the element name "Info"; a payload without it leaves
        /// the property null.
        /// </summary>
        [DataMember]
        public Info Info { get; set; }

        /// <summary>
        /// A payload without this member leaves it at 0.
        /// </summary>
        [DataMember]
        public int UserId { get; set; }

        /// <summary>
        /// DataContractSerializer writes a byte array as base64 text and reads it back into a new
        /// array. A null array stays null, and the bytes are not altered beyond that encoding.
        /// </summary>
        [DataMember]
        public byte[] Password { get; set; }

        /// <summary>
        /// A byte array like Password, serialized the same way as base64 text.
        /// </summary>
        [DataMember]
        public byte[] UserName { get; set; }

        /// <summary>
        /// The serialized element takes the property's name, "APIMode". A payload without it leaves
        /// the default value of its type.
        /// </summary>
        [DataMember]
        public APIMode APIMode { get; set; }

        /// <summary>
        /// A 64-bit value written as-is; a payload without this member leaves it at 0.
        /// </summary>
        [DataMember]
        public long Parms { get; set; }

        /// <summary>
        /// Unlike Location, the value is returned and serialized exactly as set, so any
        /// case-sensitive part of the address (for example a path or query) is preserved. A
        /// payload without this member leaves the field null, and the getter then returns null.
        /// </summary>
        [DataMember]
        public string BaseApiUrl
        {
            get { return baseApiUrl; }
            set { baseApiUrl = value; }
        }

        /// <summary>
        /// Not marked [DataMember], so it is not written when the object is serialized. A
        /// deserialized instance has false here until code sets it.
        /// </summary>
        public bool PopulateTimerData { get; set; }

        /// <summary>
        /// Stored and serialized as an uninterpreted string; nothing here parses it as a GUID. The
        /// empty default applies only to objects created with new, so a payload without this member
        /// yields null.
        /// </summary>
        [DataMember]
        public string AccountGUID { get; set; } = "";

        /// <summary>
        /// Captured once per object, when new runs, from the standard-time name the runtime reports
        /// for the local machine's zone. That name can be a localized display string, and GetZone
        /// matches it against the language tables. Deserialization skips the initializer, so on the
        /// receiving side the value is the sender's name. If the payload omitted it, the value is
        /// null and GetZone returns the fallback; a name found in no table also ends at the
        /// fallback.
        /// </summary>
        [DataMember]
        public string TimeZoneStandardName { get; set; } = System.TimeZone.CurrentTimeZone.StandardName;

        /// <summary>
        /// Defaults to 1 only for objects created with new. A payload without this member
        /// deserializes to 0, so code reading Version cannot tell a payload that omitted it from
        /// one that sent 0.
        /// </summary>
        [DataMember]
        public int Version { get; set; } = 1;
    }
}
