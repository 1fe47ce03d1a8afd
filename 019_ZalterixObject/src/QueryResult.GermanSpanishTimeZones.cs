/*
 * Fills a caller-supplied Hashtable with fixed lookup pairs that map German or Spanish time zone
 * display names to English zone names. Each method adds its whole list to the table it receives
 * and returns that same table, so the two can be chained on one instance. No German key repeats a
 * Spanish key: every Spanish key begins with "Hora" or "Horario" and no German key does. One
 * language can therefore sit beside the other in a single table. Calling either method twice on
 * the same table fails on its first key, because Hashtable.Add rejects a key it already holds.
 */
using System;
using System.Collections;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;

namespace Zalterix.Object
{
    public partial class QueryResult
    {
        /// <summary>
        /// Adds the German display names as keys and returns the same Hashtable it was given, not a
        /// copy, so later lookups on either reference see the new entries. A null argument fails on
        /// the first Add with a NullReferenceException. If the table already holds any of these
        /// keys, Add throws ArgumentException at that key: entries added before it stay in the
        /// table and the ones after it are never added. The order of the calls has no effect on
        /// lookups.
        /// </summary>
        private Hashtable AddGerman(Hashtable MyHashTable)
        {
            // Keys are compared exactly by the Hashtable's default string equality, which is
            // case-sensitive and counts every space and punctuation mark. A caller must pass the
            // display name exactly as written here. The indexer gives null for a name that is not
            // present, and values come back as object, so they need a cast to string.
            MyHashTable.Add("Datumsgrenze Normalzeit", "Dateline Standard Time");
            MyHashTable.Add("Aleuten Normalzeit", "Aleutian Standard Time");
            MyHashTable.Add("Hawaii Normalzeit", "Hawaiian Standard Time");
            MyHashTable.Add("Marquesas Normalzeit", "Marquesas Standard Time");
            MyHashTable.Add("Alaska Normalzeit", "Alaskan Standard Time");
            MyHashTable.Add("Pacific Normalzeit (Mexiko)", "Pacific Standard Time (Mexico)");
            MyHashTable.Add("Pacific Normalzeit", "Pacific Standard Time");
            MyHashTable.Add("Mountain Normalzeit (Arizona)", "US Mountain Standard Time");
            MyHashTable.Add("Mountain Normalzeit (Mexiko)", "Mountain Standard Time (Mexico)");
            MyHashTable.Add("Mountain Normalzeit", "Mountain Standard Time");
            MyHashTable.Add("Central Normalzeit", "Central Standard Time");
            MyHashTable.Add("Central Normalzeit (Mexiko)", "Central Standard Time (Mexico)");
            MyHashTable.Add("Mittelamerikanische Normalzeit", "Central America Standard Time");
            MyHashTable.Add("Osterinsel Normalzeit", "Easter Island Standard Time");
            MyHashTable.Add("Central Normalzeit (Kanada)", "Canada Central Standard Time");
            MyHashTable.Add("Westl. Südamerika Normalzeit", "SA Pacific Standard Time");
            MyHashTable.Add("Eastern Normalzeit (Mexiko)", "Eastern Standard Time (Mexico)");
            MyHashTable.Add("Eastern Normalzeit", "Eastern Standard Time");
            MyHashTable.Add("Haiti Normalzeit", "Haiti Standard Time");
            MyHashTable.Add("Kuba Normalzeit", "Cuba Standard Time");
            MyHashTable.Add("Eastern Normalzeit (Indiana)", "US Eastern Standard Time");
            MyHashTable.Add("Paraguay Normalzeit", "Paraguay Standard Time");
            MyHashTable.Add("Atlantic Normalzeit", "Atlantic Standard Time");
            MyHashTable.Add("Venezuela Normalzeit", "Venezuela Standard Time");
            MyHashTable.Add("Zentalbrasilianische Normalzeit", "Central Brazilian Standard Time");
            MyHashTable.Add("Mittl. Südamerika Normalzeit", "SA Western Standard Time");
            MyHashTable.Add("Chilenische Normalzeit", "Pacific SA Standard Time");
            // The abbreviated key "Normalz." must be matched as written. The full word
            // "Normalzeit" would not find this entry.
            MyHashTable.Add("Turks- u. Caicosinseln Normalz.", "Turks and Caicos Standard Time");
            MyHashTable.Add("Neufundland Normalzeit", "Newfoundland Standard Time");
            MyHashTable.Add("Tocantins Normalzeit", "Tocantins Standard Time");
            MyHashTable.Add("Östl. Südamerika Normalzeit", "E. South America Standard Time");
            MyHashTable.Add("Argentinien Normalzeit", "Argentina Standard Time");
            // The trailing two spaces make this key different from "Östl. Südamerika Normalzeit"
            // above, so both can be added without a duplicate-key exception. A caller who trims
            // the input gets "E. South America Standard Time" and can never reach "SA Eastern
            // Standard Time".
            MyHashTable.Add("Östl. Südamerika Normalzeit  ", "SA Eastern Standard Time");
            MyHashTable.Add("Grönland Normalzeit", "Greenland Standard Time");
            MyHashTable.Add("Montevideo Normalzeit", "Montevideo Standard Time");
            MyHashTable.Add("Bahia Normalzeit", "Bahia Standard Time");
            MyHashTable.Add("Saint-Pierre Normalzeit", "Saint Pierre Standard Time");
            MyHashTable.Add("Mittelatlantik Normalzeit", "Mid-Atlantic Standard Time");
            MyHashTable.Add("Azoren Normalzeit", "Azores Standard Time");
            MyHashTable.Add("Cabo Verde Normalzeit", "Cape Verde Standard Time");
            // The value here is just "UTC" and has no "Standard Time" suffix, so code that reads
            // these values must not assume that suffix.
            MyHashTable.Add("Koordinierte Weltzeit", "UTC");
            MyHashTable.Add("Marokko Normalzeit", "Morocco Standard Time");
            MyHashTable.Add("Westeuropäische Zeit", "GMT Standard Time");
            MyHashTable.Add("Westafrikanische Normalzeit", "Greenwich Standard Time");
            // Four keys share the text "Mitteleuropäische Zeit" and differ only in trailing
            // spaces: none, one, four and two. For example, the bare name returns "W. Europe
            // Standard Time", while the name with four trailing spaces returns "Romance Standard
            // Time". Without the padding, the second Add would throw ArgumentException.
            MyHashTable.Add("Mitteleuropäische Zeit", "W. Europe Standard Time");
            MyHashTable.Add("Mitteleuropäische Zeit ", "Central Europe Standard Time");
            MyHashTable.Add("Mitteleuropäische Zeit    ", "Romance Standard Time");
            MyHashTable.Add("Mitteleuropäische Zeit  ", "Central European Standard Time");
            MyHashTable.Add("West-Zentralafrika Normalzeit", "W. Central Africa Standard Time");
            MyHashTable.Add("Namibia Normalzeit", "Namibia Standard Time");
            MyHashTable.Add("Jordanien Normalzeit", "Jordan Standard Time");
            // The same padding scheme separates three "Osteuropäische Zeit" keys. With no space
            // the key maps to "GTB Standard Time", with one space to "E. Europe Standard Time"
            // (below), and with two spaces to "FLE Standard Time".
            MyHashTable.Add("Osteuropäische Zeit", "GTB Standard Time");
            MyHashTable.Add("Mittlerer Osten Normalzeit", "Middle East Standard Time");
            MyHashTable.Add("Osteuropäische Zeit ", "E. Europe Standard Time");
            MyHashTable.Add("Syrien Normalzeit", "Syria Standard Time");
            MyHashTable.Add("Westjordanland Gaza Normalzeit", "West Bank Standard Time");
            MyHashTable.Add("Südafrika Normalzeit", "South Africa Standard Time");
            MyHashTable.Add("Osteuropäische Zeit  ", "FLE Standard Time");
            MyHashTable.Add("Jerusalem Normalzeit", "Israel Standard Time");
            MyHashTable.Add("Ägypten Normalzeit", "Egypt Standard Time");
            // The "RTZ n" keys map a number to a named zone, and the pairing is fixed entry by
            // entry. For example, RTZ 1 gives "Kaliningrad Standard Time" and RTZ 3 gives "Russia
            // Time Zone 3". No number in the key can be used to build the value.
            MyHashTable.Add("RTZ 1 Normalzeit", "Kaliningrad Standard Time");
            MyHashTable.Add("Libyen Normalzeit", "Libya Standard Time");
            // Three "Arabische Normalzeit" keys are told apart by trailing spaces. With one space
            // the key maps to "Arabic Standard Time", with none to "Arab Standard Time", and with
            // two to "Arabian Standard Time".
            MyHashTable.Add("Arabische Normalzeit ", "Arabic Standard Time");
            MyHashTable.Add("Türkei Normalzeit", "Turkey Standard Time");
            MyHashTable.Add("Arabische Normalzeit", "Arab Standard Time");
            MyHashTable.Add("Belarus Normalzeit", "Belarus Standard Time");
            MyHashTable.Add("RTZ 2 Normalzeit", "Russian Standard Time");
            MyHashTable.Add("Ostafrikanische Normalzeit", "E. Africa Standard Time");
            MyHashTable.Add("Iran Normalzeit", "Iran Standard Time");
            MyHashTable.Add("Arabische Normalzeit  ", "Arabian Standard Time");
            MyHashTable.Add("Astrachan Normalzeit", "Astrakhan Standard Time");
            MyHashTable.Add("Aserbaidschan Normalzeit", "Azerbaijan Standard Time");
            MyHashTable.Add("Kaukasische Normalzeit", "Caucasus Standard Time");
            MyHashTable.Add("RTZ 3 Normalzeit", "Russia Time Zone 3");
            MyHashTable.Add("Mauritius Normalzeit", "Mauritius Standard Time");
            MyHashTable.Add("Georgische Normalzeit", "Georgian Standard Time");
            MyHashTable.Add("Afghanistan Normalzeit", "Afghanistan Standard Time");
            MyHashTable.Add("West Asien Normalzeit", "West Asia Standard Time");
            MyHashTable.Add("Pakistan Normalzeit", "Pakistan Standard Time");
            MyHashTable.Add("RTZ 4 Normalzeit", "Ekaterinburg Standard Time");
            MyHashTable.Add("Indien Normalzeit", "India Standard Time");
            MyHashTable.Add("Sri Lanka Normalzeit", "Sri Lanka Standard Time");
            MyHashTable.Add("Nepal Normalzeit", "Nepal Standard Time");
            MyHashTable.Add("Zentralasien Normalzeit", "Central Asia Standard Time");
            MyHashTable.Add("Bangladesch Normalzeit", "Bangladesh Standard Time");
            MyHashTable.Add("Myanmar Normalzeit", "Myanmar Standard Time");
            MyHashTable.Add("Südostasiatische Normalzeit", "SE Asia Standard Time");
            MyHashTable.Add("Altai Normalzeit", "Altai Standard Time");
            MyHashTable.Add("W. Mongolei Normalzeit", "W. Mongolia Standard Time");
            // The RTZ numbering here jumps from 4 to 6, so a lookup for "RTZ 5 Normalzeit" returns
            // null from the indexer.
            MyHashTable.Add("RTZ 6 Normalzeit", "North Asia Standard Time");
            // The key and value are the same English text here, so this name resolves even when
            // given untranslated.
            MyHashTable.Add("Novosibirsk Standard Time", "Novosibirsk Standard Time");
            MyHashTable.Add("Tomsk Normalzeit", "Tomsk Standard Time");
            MyHashTable.Add("RTZ 7 Normalzeit", "North Asia East Standard Time");
            MyHashTable.Add("Malaiische Halbinsel Normalzeit", "Singapore Standard Time");
            MyHashTable.Add("China Normalzeit", "China Standard Time");
            MyHashTable.Add("Westaustralische Normalzeit", "W. Australia Standard Time");
            MyHashTable.Add("Taipeh Normalzeit", "Taipei Standard Time");
            MyHashTable.Add("Ulan-Bator Normalzeit", "Ulaanbaatar Standard Time");
            MyHashTable.Add("Nordkoreanische Normalzeit", "North Korea Standard Time");
            MyHashTable.Add("Zentralaustralische Normalzeit", "Aus Central W. Standard Time");
            // This key uses "Standardzeit" rather than "Normalzeit", so it must be looked up with
            // that exact word.
            MyHashTable.Add("Transbaikal Standardzeit", "Transbaikal Standard Time");
            MyHashTable.Add("RTZ 8 Normalzeit", "Yakutsk Standard Time");
            MyHashTable.Add("Japanische Normalzeit", "Tokyo Standard Time");
            MyHashTable.Add("Koreanische Normalzeit", "Korea Standard Time");
            // The single trailing space separates this key from "Zentralaustralische Normalzeit"
            // above. Without the space, it maps to "Aus Central W. Standard Time"; with it, to
            // "Cen. Australia Standard Time".
            MyHashTable.Add("Zentralaustralische Normalzeit ", "Cen. Australia Standard Time");
            // This key carries one trailing space and has no unpadded partner. A caller who trims
            // "Ostaustralische Normalzeit " before the lookup gets null, not "E. Australia
            // Standard Time".
            MyHashTable.Add("Ostaustralische Normalzeit ", "E. Australia Standard Time");
            MyHashTable.Add("Westpazifische Normalzeit", "West Pacific Standard Time");
            MyHashTable.Add("Tasmanien Normalzeit", "Tasmania Standard Time");
            MyHashTable.Add("RTZ 9 Normalzeit", "Vladivostok Standard Time");
            MyHashTable.Add("Lord-Howe Normalzeit", "Lord Howe Standard Time");
            MyHashTable.Add("Bougainville Normalzeit", "Bougainville Standard Time");
            MyHashTable.Add("Magadan Normalzeit", "Magadan Standard Time");
            MyHashTable.Add("Norfolk Normalzeit", "Norfolk Standard Time");
            MyHashTable.Add("Sachalin Normalzeit", "Sakhalin Standard Time");
            MyHashTable.Add("Zentralpazifische Normalzeit", "Central Pacific Standard Time");
            MyHashTable.Add("RTZ 10 Normalzeit", "Russia Time Zone 10");
            MyHashTable.Add("RTZ 11 Normalzeit", "Russia Time Zone 11");
            MyHashTable.Add("Neuseeland Normalzeit", "New Zealand Standard Time");
            MyHashTable.Add("Fidschi Normalzeit", "Fiji Standard Time");
            MyHashTable.Add("Kamtschatka Normalzeit", "Kamchatka Standard Time");
            MyHashTable.Add("Chatham-Inseln Normalzeit", "Chatham Islands Standard Time");
            MyHashTable.Add("Tonga Normalzeit", "Tonga Standard Time");
            MyHashTable.Add("Samoa Normalzeit", "Samoa Standard Time");
            MyHashTable.Add("Linieninseln Normalzeit", "Line Islands Standard Time");
            // The returned reference is the argument itself, so a caller may ignore the return
            // value and keep using its own variable.
            return MyHashTable;
        }

        /// <summary>
        /// Adds the Spanish display names to the given table and returns that same table, following
        /// the same rules as the German method. A null table throws NullReferenceException. A key
        /// that is already present throws ArgumentException partway through and leaves the earlier
        /// entries in place. Because no Spanish key starts with anything but "Hora" or "Horario",
        /// this method can run on a table that already holds the German entries without a key
        /// collision.
        /// </summary>
        private Hashtable AddSpanish(Hashtable MyHashTable)
        {
            // Lookups must match these keys exactly, accents included. For example, "Hora estandar
            // de Alaska" without the accent returns null, while "Hora estándar de Alaska" returns
            // "Alaskan Standard Time".
            MyHashTable.Add("Hora estándar de línea de fecha", "Dateline Standard Time");
            MyHashTable.Add("Hora estándar de Hawai", "Hawaiian Standard Time");
            MyHashTable.Add("Hora estándar Islas Aleutianas", "Aleutian Standard Time");
            MyHashTable.Add("Hora estándar de Marquesas", "Marquesas Standard Time");
            MyHashTable.Add("Hora estándar de Alaska", "Alaskan Standard Time");
            MyHashTable.Add("Hora estándar Pacífico (México)", "Pacific Standard Time (Mexico)");
            MyHashTable.Add("Hora estándar del Pacífico", "Pacific Standard Time");
            MyHashTable.Add("Hora estándar Montañas, EE.UU.", "US Mountain Standard Time");
            MyHashTable.Add("Hora estándar Montañas (México)", "Mountain Standard Time (Mexico)");
            MyHashTable.Add("Hora estándar de las Montañas", "Mountain Standard Time");
            MyHashTable.Add("Hora estándar, América Central", "Central America Standard Time");
            MyHashTable.Add("Hora estándar central (México)", "Central Standard Time (Mexico)");
            MyHashTable.Add("Hora estándar del Centro", "Central Standard Time");
            MyHashTable.Add("Hora estándar Isla de Pascua", "Easter Island Standard Time");
            MyHashTable.Add("Hora estándar de Canadá central", "Canada Central Standard Time");
            // Several keys abbreviate "estándar" to "est." or "estánd." and add commas, so the
            // whole string, with its punctuation, is needed for a match.
            MyHashTable.Add("Hora est. Pacífico, Sudamérica", "SA Pacific Standard Time");
            MyHashTable.Add("Hora estándar del Este (México)", "Eastern Standard Time (Mexico)");
            // Some keys begin with "Horario" instead of "Hora". They are still separate exact
            // strings, and no prefix matching takes place.
            MyHashTable.Add("Horario estándar de Haití", "Haiti Standard Time");
            MyHashTable.Add("Hora estándar del Este", "Eastern Standard Time");
            MyHashTable.Add("Hora estándar del Este, EE.UU.", "US Eastern Standard Time");
            MyHashTable.Add("Hora estándar de Cuba", "Cuba Standard Time");
            MyHashTable.Add("Hora estándar de Paraguay", "Paraguay Standard Time");
            MyHashTable.Add("Hora estándar de Venezuela", "Venezuela Standard Time");
            MyHashTable.Add("Hora estándar de Brasil central", "Central Brazilian Standard Time");
            MyHashTable.Add("Hora estándar oeste, Sudamérica", "SA Western Standard Time");
            MyHashTable.Add("Hora estándar del Atlántico", "Atlantic Standard Time");
            // The value here has a capital "A" in "And", unlike the German entry for the same
            // zone. Any comparison of values across the two languages is therefore case-sensitive
            // unless the caller normalizes them.
            MyHashTable.Add("Hora est. Islas Turcas y Caicos", "Turks And Caicos Standard Time");
            MyHashTable.Add("Hora est. Sudamérica Pacífico", "Pacific SA Standard Time");
            MyHashTable.Add("Hora estándar de Terranova", "Newfoundland Standard Time");
            MyHashTable.Add("Horario estándar de Tocantins", "Tocantins Standard Time");
            MyHashTable.Add("Hora estándar Sudamérica este", "E. South America Standard Time");
            MyHashTable.Add("Hora estándar este, Sudamérica", "SA Eastern Standard Time");
            MyHashTable.Add("Hora estándar de Argentina", "Argentina Standard Time");
            MyHashTable.Add("Hora estándar de Groenlandia", "Greenland Standard Time");
            MyHashTable.Add("Hora estándar de Montevideo", "Montevideo Standard Time");
            MyHashTable.Add("Hora estándar de Bahía", "Bahia Standard Time");
            // The Hashtable only stores the value and does not check it against any zone list.
            MyHashTable.Add("Hora estándar de Saint-Pierre", "Saint Pierre Standard Time");
            MyHashTable.Add("Hora est. Atlántico Central", "Mid-Atlantic Standard Time");
            MyHashTable.Add("Hora estándar de las Azores", "Azores Standard Time");
            MyHashTable.Add("Hora estándar de Cabo Verde", "Cape Verde Standard Time");
            // As in the German list, the UTC entry maps to the bare "UTC" and not to a "Standard
            // Time" name.
            MyHashTable.Add("Hora universal coordinada", "UTC");
            MyHashTable.Add("Hora estándar de Marruecos", "Morocco Standard Time");
            // Each of these Europe and Africa keys is a separate, unpadded Spanish name. Unlike
            // the German list, this list needs no trailing spaces to keep neighboring keys
            // distinct.
            MyHashTable.Add("Hora estándar GMT", "GMT Standard Time");
            MyHashTable.Add("Hora estándar de Greenwich", "Greenwich Standard Time");
            MyHashTable.Add("Hora estándar Europa Occidental", "W. Europe Standard Time");
            MyHashTable.Add("Hora estándar Europa Central", "Central Europe Standard Time");
            MyHashTable.Add("Hora estándar romance", "Romance Standard Time");
            MyHashTable.Add("Hora estándar centroeuropea", "Central European Standard Time");
            MyHashTable.Add("Hora estándar de Namibia", "Namibia Standard Time");
            MyHashTable.Add("Hora est. África Central Occid.", "W. Central Africa Standard Time");
            MyHashTable.Add("Horario estándar de Jordania", "Jordan Standard Time");
            MyHashTable.Add("Hora estándar GTB", "GTB Standard Time");
            MyHashTable.Add("Horario est. del Medio Oriente", "Middle East Standard Time");
            MyHashTable.Add("Hora estándar Europa Oriental", "E. Europe Standard Time");
            MyHashTable.Add("Hora estándar de Siria", "Syria Standard Time");
            MyHashTable.Add("Hora estándar de Egipto", "Egypt Standard Time");
            MyHashTable.Add("Hora est. de Cisjordania y Gaza", "West Bank Standard Time");
            MyHashTable.Add("Hora estándar de Sudáfrica", "South Africa Standard Time");
            MyHashTable.Add("Hora estándar FLE", "FLE Standard Time");
            MyHashTable.Add("Hora estándar de Jerusalén", "Israel Standard Time");
            // The "Rusia TZ n" keys follow a fixed pairing per entry. For example, TZ 2 gives
            // "Russian Standard Time" and TZ 4 gives "Ekaterinburg Standard Time", and no TZ 5 key
            // exists.
            MyHashTable.Add("Hora estándar de Rusia TZ 1", "Kaliningrad Standard Time");
            MyHashTable.Add("Hora estándar en Libia", "Libya Standard Time");
            // Three near-identical Arabic names are distinct by their spelling alone. "arábica"
            // maps to "Arabic Standard Time", "árabe" to "Arab Standard Time", and "árabiga" to
            // "Arabian Standard Time".
            MyHashTable.Add("Hora estándar arábica", "Arabic Standard Time");
            MyHashTable.Add("Hora estándar de Turquía", "Turkey Standard Time");
            MyHashTable.Add("Hora estándar árabe", "Arab Standard Time");
            MyHashTable.Add("Hora estándar de Belarús", "Belarus Standard Time");
            MyHashTable.Add("Hora estándar de Rusia TZ 2", "Russian Standard Time");
            MyHashTable.Add("Hora estándar África del Este", "E. Africa Standard Time");
            MyHashTable.Add("Hora estándar de Irán", "Iran Standard Time");
            MyHashTable.Add("Hora estándar árabiga", "Arabian Standard Time");
            MyHashTable.Add("Horario estándar de Astrakhan", "Astrakhan Standard Time");
            MyHashTable.Add("Horario estándar de Azerbaiyán", "Azerbaijan Standard Time");
            MyHashTable.Add("Hora estándar del Cáucaso", "Caucasus Standard Time");
            MyHashTable.Add("Hora estándar de Rusia TZ 3", "Russia Time Zone 3");
            MyHashTable.Add("Hora estándar de Mauricio", "Mauritius Standard Time");
            MyHashTable.Add("Hora estándar de Georgia", "Georgian Standard Time");
            MyHashTable.Add("Hora estándar de Afganistán", "Afghanistan Standard Time");
            MyHashTable.Add("Hora estándar Asia Occidental", "West Asia Standard Time");
            MyHashTable.Add("Hora estándar de Rusia TZ 4", "Ekaterinburg Standard Time");
            MyHashTable.Add("Hora estándar de Pakistán", "Pakistan Standard Time");
            MyHashTable.Add("Hora estándar de India", "India Standard Time");
            MyHashTable.Add("Hora estándar de Sri Lanka", "Sri Lanka Standard Time");
            MyHashTable.Add("Hora estándar de Nepal", "Nepal Standard Time");
            MyHashTable.Add("Hora estándar de Asia Central", "Central Asia Standard Time");
            MyHashTable.Add("Hora estándar de Bangladesh", "Bangladesh Standard Time");
            MyHashTable.Add("Hora estándar de Myanmar", "Myanmar Standard Time");
            MyHashTable.Add("Hora estándar de Asia Sureste", "SE Asia Standard Time");
            MyHashTable.Add("Horario estándar de Altai", "Altai Standard Time");
            MyHashTable.Add("Hora est. Mongolia Occidental", "W. Mongolia Standard Time");
            MyHashTable.Add("Hora estándar de Rusia TZ 6", "North Asia Standard Time");
            MyHashTable.Add("Hora estándar de Tomsk", "Tomsk Standard Time");
            MyHashTable.Add("Hora estándar de Rusia TZ 7", "North Asia East Standard Time");
            MyHashTable.Add("Hora estándar Península Malaya", "Singapore Standard Time");
            // The capital "H" in "CHina" is part of the key. Because matching is case-sensitive,
            // "Hora estándar de China" returns null.
            MyHashTable.Add("Hora estándar de CHina", "China Standard Time");
            MyHashTable.Add("Hora est. Australia Occidental", "W. Australia Standard Time");
            MyHashTable.Add("Hora estándar de Taipei", "Taipei Standard Time");
            MyHashTable.Add("Hora estándar de Ulán Bator", "Ulaanbaatar Standard Time");
            MyHashTable.Add("Hora estándar Corea del Norte", "North Korea Standard Time");
            MyHashTable.Add("Hora est. centro-oeste de Aus.", "Aus Central W. Standard Time");
            MyHashTable.Add("Horario estándar de Transbaikal", "Transbaikal Standard Time");
            MyHashTable.Add("Hora estándar de Tokio", "Tokyo Standard Time");
            MyHashTable.Add("Hora estándar de Corea", "Korea Standard Time");
            MyHashTable.Add("Hora estándar de Rusia TZ 8", "Yakutsk Standard Time");
            // Four Australian keys map to four different values. This list has "AUS Central
            // Standard Time" and "AUS Eastern Standard Time", which never appear as German values,
            // so the set of reachable values depends on the language.
            MyHashTable.Add("Hora estánd., Australia Central", "Cen. Australia Standard Time");
            MyHashTable.Add("Hora estándar centro, Australia", "AUS Central Standard Time");
            MyHashTable.Add("Hora est., Australia Oriental", "E. Australia Standard Time");
            MyHashTable.Add("Hora estándar este, Australia", "AUS Eastern Standard Time");
            MyHashTable.Add("Hora est. Pacífico Occidental", "West Pacific Standard Time");
            MyHashTable.Add("Hora estándar de Tasmania", "Tasmania Standard Time");
            MyHashTable.Add("Hora estándar de Rusia TZ 9", "Vladivostok Standard Time");
            MyHashTable.Add("Hora estándar de Lord Howe", "Lord Howe Standard Time");
            // The keys do not follow numeric order, so TZ 10 comes before later zones. Order only
            // affects which key throws first if a duplicate is already present, not the lookup
            // results.
            MyHashTable.Add("Hora estándar de Rusia TZ 10", "Russia Time Zone 10");
            MyHashTable.Add("Hora estándar de Bougainville", "Bougainville Standard Time");
            MyHashTable.Add("Hora estándar de Norfolk", "Norfolk Standard Time");
            MyHashTable.Add("Hora estándar Pacífico Central", "Central Pacific Standard Time");
            MyHashTable.Add("Hora estándar de Magadán", "Magadan Standard Time");
            MyHashTable.Add("Hora estándar de Sajalín", "Sakhalin Standard Time");
            MyHashTable.Add("Hora estándar de Rusia TZ 11", "Russia Time Zone 11");
            MyHashTable.Add("Hora estándar de Nueva Zelanda", "New Zealand Standard Time");
            MyHashTable.Add("Hora estándar de Fiji", "Fiji Standard Time");
            MyHashTable.Add("Hora estándar de Kamchatka", "Kamchatka Standard Time");
            MyHashTable.Add("Hora estándar de Islas Chatham", "Chatham Islands Standard Time");
            MyHashTable.Add("Hora estándar de Tonga", "Tonga Standard Time");
            MyHashTable.Add("Hora estándar de Samoa", "Samoa Standard Time");
            MyHashTable.Add("Hora estándar Islas de la Línea", "Line Islands Standard Time");
            // The return is the same instance that was passed in, now holding both any earlier
            // entries and this list.
            return MyHashTable;
        }

    }
}
