/*
 * Two private helpers of the partial QueryResult class fill a Hashtable supplied by the caller
 * with Chinese time zone names as keys and English time zone strings as values. One helper covers
 * Traditional script and the other Simplified. Neither keeps state of its own. Each writes
 * straight into the table it is given and returns that same table, so calls can be chained. Any
 * key that is already in the table makes Add throw partway through. Lookups match keys exactly, so
 * spacing, punctuation and individual characters in a key decide whether a lookup hits.
 */
using System;
namespace Zalterix.Object
{
    public partial class QueryResult {
        /// <summary>
        /// Adds the Traditional-script pairs to MyHashTable in source order and returns it. A null
        /// table fails on the first Add with a NullReferenceException. The method runs in a single
        /// pass with no checks, so its only precondition is that none of its keys are present yet.
        /// </summary>
        private System.Collections.Hashtable AddChineseTraditional(System.Collections.Hashtable MyHashTable)
        {
            // Hashtable.Add throws ArgumentException when the key is already in the table, and the
            // pairs added before the throw stay in it. Calling this method twice on one table
            // therefore fails right here, leaving the first call's entries intact.
            MyHashTable.Add("國際換日線標準時間", "Dateline Standard Time");
            MyHashTable.Add("夏威夷標準時間", "Aleutian Standard Time");
            MyHashTable.Add("阿留申群島標準時間", "Hawaiian Standard Time");
            MyHashTable.Add("馬克沙斯群島標準時間", "Marquesas Standard Time");
            // Not every value has the "… Standard Time" form. This one and the later "UTC+12" are
            // offset-style strings, so code that reads the values cannot assume a common suffix or
            // pattern.
            MyHashTable.Add("阿拉斯加標準時間", "UTC-09");

            // The key includes an ASCII space before the opening parenthesis. With the default
            // comparer, a lookup for the same text without that space misses this entry. The
            // Simplified table writes its parenthesised keys without the space.
            MyHashTable.Add("太平洋標準時間 (墨西哥)", "Pacific Standard Time (Mexico)");
            // This key and the parenthesised one above are separate entries. Lookup compares whole
            // strings, not prefixes, so the shorter key never shadows the longer one.
            MyHashTable.Add("太平洋標準時間", "Pacific Standard Time");

            MyHashTable.Add("美國山區標準時間", "US Mountain Standard Time");
            MyHashTable.Add("美加山區標準時間", "Mountain Standard Time");
            MyHashTable.Add("山區標準時間 (墨西哥)", "Mountain Standard Time (Mexico)");

            // Blank lines only group the source. A Hashtable does not enumerate in insertion
            // order, so the grouping has no effect on how entries come out when iterated.
            MyHashTable.Add("中美洲標準時間", "Central America Standard Time");

            MyHashTable.Add("美加中部標準時間", "Central Standard Time");
            MyHashTable.Add("伊斯特島標準時間", "Easter Island Standard Time");
            MyHashTable.Add("中部標準時間 (墨西哥)", "Central Standard Time (Mexico)");
            MyHashTable.Add("加拿大中部標準時間", "Canada Central Standard Time");

            MyHashTable.Add("美洲東部標準時間 (墨西哥)", "SA Pacific Standard Time");
            MyHashTable.Add("美東標準時間", "Eastern Standard Time (Mexico)");
            MyHashTable.Add("古巴標準時間", "Eastern Standard Time");
            MyHashTable.Add("美加東部標準時間", "Haiti Standard Time");

            MyHashTable.Add("南美洲太平洋標準時間", "Cuba Standard Time");
            MyHashTable.Add("海地標準時間", "US Eastern Standard Time");
            MyHashTable.Add("巴拉圭標準時間", "Paraguay Standard Time");

            MyHashTable.Add("南美洲西部標準時間", "Atlantic Standard Time");
            MyHashTable.Add("委內瑞拉標準時間", "Venezuela Standard Time");
            MyHashTable.Add("巴西中部標準時間", "Central Brazilian Standard Time");
            MyHashTable.Add("土克斯及開科斯標準時間", "SA Western Standard Time");
            MyHashTable.Add("大西洋標準時間", "Pacific SA Standard Time");
            MyHashTable.Add("太平洋 SA 標準時間", "Turks and Caicos Standard Time");

            MyHashTable.Add("紐芬蘭標準時間", "Newfoundland Standard Time");

            MyHashTable.Add("東南美洲標準時間", "Tocantins Standard Time");
            MyHashTable.Add("阿根廷標準時間", "E. South America Standard Time");

            MyHashTable.Add("格陵蘭標準時間", "SA Eastern Standard Time");

            MyHashTable.Add("聖皮爾標準時間", "Argentina Standard Time");
            MyHashTable.Add("蒙特維多標準時間", "Greenland Standard Time");
            MyHashTable.Add("巴伊亞標準時間", "Montevideo Standard Time");
            MyHashTable.Add("南美洲東部標準時間", "Saint Pierre Standard Time");
            MyHashTable.Add("托坎廷斯標準時間", "BaHia Standard Time");

            MyHashTable.Add("大西洋中部標準時間", "Mid-Atlantic Standard Time");

            MyHashTable.Add("亞速爾標準時間", "Azores Standard Time");
            MyHashTable.Add("維德角標準時間", "Cabo Verde Standard Time");
            // The second character here is 准, not the 準 used in the other keys of this method.
            // Because matching is by exact string, only input with that same character finds this
            // entry.
            MyHashTable.Add("國際標准時間", "Coordinated Universal Time");

            MyHashTable.Add("摩洛哥標準時間", "Morocco Standard Time");

            MyHashTable.Add("格林威治標準時間", "GMT Standard Time");
            // ASCII letters and a half-width space sit inside this key. Default Hashtable equality
            // is ordinal string comparison, so full-width letters or a missing space would not
            // match.
            MyHashTable.Add("GMT 標準時間", "Greenwich Standard Time");
            MyHashTable.Add("中西非標準時間", "W. Europe Standard Time");
            MyHashTable.Add("歐洲中部標準時間", "Central Europe Standard Time");
            MyHashTable.Add("羅馬標準時間", "Romance Standard Time");
            MyHashTable.Add("納米比亞標準時間", "Central European Standard Time");
            MyHashTable.Add("中歐標準時間", "W. Central Africa Standard Time");
            MyHashTable.Add("西歐標準時間", "Namibia Standard Time");
            MyHashTable.Add("約旦河西岸加薩標準時間", "Jordan Standard Time");
            // These keys mix ASCII "TZ", a number and spaces with Chinese text. "TZ 1" and "TZ 10"
            // are distinct keys because equality is whole-string and not numeric; for example, a
            // lookup for "俄羅斯 TZ 1 標準時間" never returns the TZ 10 entry.
            MyHashTable.Add("俄羅斯 TZ 1 標準時間", "GTB Standard Time");
            MyHashTable.Add("南非標準時間", "Middle East Standard Time");
            MyHashTable.Add("敘利亞標準時間", "Egypt Standard Time");
            MyHashTable.Add("東歐標準時間", "E. Europe Standard Time");
            MyHashTable.Add("約旦標準時間", "Syria Standard Time");
            MyHashTable.Add("利比亞標準時間", "West Bank Gaza Standard Time");
            MyHashTable.Add("耶路撒冷標準時間", "South Africa Standard Time");
            MyHashTable.Add("中東標準時間", "FLE Standard Time");
            MyHashTable.Add("FLE 標準時間", "Jerusalem Standard Time");
            MyHashTable.Add("埃及標準時間", "Russia TZ 1 Standard Time");

            MyHashTable.Add("GTB 標準時間", "Libya Standard Time");
            MyHashTable.Add("土耳其標準時間", "Arabic Standard Time");
            MyHashTable.Add("東非標準時間", "Turkey Standard Time");

            MyHashTable.Add("伊拉克標準時間", "Arab Standard Time");
            MyHashTable.Add("白俄羅斯標準時間", "Belarus Standard Time");
            MyHashTable.Add("沙烏地阿拉伯標準時間", "Russia TZ 2 Standard Time");
            MyHashTable.Add("俄羅斯 TZ 2 標準時間", "E. Africa Standard Time");

            MyHashTable.Add("伊朗標準時間", "Iran Standard Time");
            MyHashTable.Add("俄羅斯 TZ 3 標準時間", "Arabian Standard Time");
            MyHashTable.Add("亞塞拜然標準時間", "Astrakhan Standard Time");
            MyHashTable.Add("喬治亞標準時間", "Azerbaijan Standard Time");
            MyHashTable.Add("高加索標準時間", "Russia TZ 3 Standard Time");
            MyHashTable.Add("模里西斯標準時間", "Mauritius Standard Time");
            MyHashTable.Add("阿拉伯標準時間", "Georgian Standard Time");
            MyHashTable.Add("阿斯特拉罕標準時間", "Caucasus Standard Time");

            MyHashTable.Add("阿富汗標準時間", "Afghanistan Standard Time");
            MyHashTable.Add("俄羅斯 TZ 4 標準時間", "West Asia Standard Time");
            MyHashTable.Add("巴基斯坦標準時間", "Russia TZ 4 Standard Time");
            MyHashTable.Add("西亞標準時間", "Pakistan Standard Time");
            MyHashTable.Add("斯里蘭卡標準時間", "India Standard Time");
            MyHashTable.Add("印度標準時間", "Sri Lanka Standard Time");
            MyHashTable.Add("尼泊爾標準時間", "Nepal Standard Time");
            MyHashTable.Add("孟加拉標準時間", "Bangladesh Standard Time");
            MyHashTable.Add("中亞標準時間", "Omsk Standard Time");
            MyHashTable.Add("緬甸標準時間", "Myanmar Standard Time");
            MyHashTable.Add("俄羅斯 TZ 6 標準時間", "Altai Standard Time");

            MyHashTable.Add("蒙古西部標準時間", "W. Mongolia Standard Time");
            MyHashTable.Add("阿爾泰標準時間", "Russia TZ 6 Standard Time");
            MyHashTable.Add("托木斯克標準時間", "Novosibirsk Standard Time");
            MyHashTable.Add("東南亞標準時間", "Tomsk Standard Time");

            // Values are stored exactly as written, casing included. Any later comparison against
            // these values has to use the same spelling and case to succeed.
            MyHashTable.Add("俄羅斯 TZ 7 標準時間", "CHina Standard Time");
            MyHashTable.Add("澳洲西部標準時間", "Russia TZ 7 Standard Time");
            MyHashTable.Add("中國標準時間", "Malay Peninsula Standard Time");
            MyHashTable.Add("台北標準時間", "W. Australia Standard Time");
            MyHashTable.Add("馬來半島標準時間", "Taipei Standard Time");
            MyHashTable.Add("庫倫標準時間", "Ulaanbaatar Standard Time");

            MyHashTable.Add("北韓標準時間", "North Korea Standard Time");
            MyHashTable.Add("澳洲中西部標準時間", "Aus Central W. Standard Time");

            MyHashTable.Add("俄羅斯 TZ 8 標準時間", "Transbaikal Standard Time");
            MyHashTable.Add("東京標準時間", "Tokyo Standard Time");
            MyHashTable.Add("外貝加爾標準時間", "Korea Standard Time");
            MyHashTable.Add("韓國標準時間", "Russia TZ 8 Standard Time");
            MyHashTable.Add("中澳洲標準時間", "Cen. Australia Standard Time");
            MyHashTable.Add("澳洲中部標準時間", "AUS Central Standard Time");

            MyHashTable.Add("澳洲東部標準時間", "E. Australia Standard Time");
            MyHashTable.Add("東澳洲標準時間", "AUS Eastern Standard Time");

            MyHashTable.Add("俄羅斯 TZ 9 標準時間", "West Pacific Standard Time");
            MyHashTable.Add("西太平洋標準時間", "Tasmania Standard Time");
            MyHashTable.Add("塔斯馬尼亞標準時間", "Russia TZ 9 Standard Time");
            MyHashTable.Add("羅豪標準時間", "Lord Howe Standard Time");

            MyHashTable.Add("俄羅斯 TZ 10 標準時間", "Bougainville Standard Time");
            MyHashTable.Add("布干維爾標準時間", "Russia TZ 10 Standard Time");
            MyHashTable.Add("庫頁島標準時間", "Magadan Standard Time");
            MyHashTable.Add("太平洋中部標準時間", "Norfolk Standard Time");
            MyHashTable.Add("諾福克標準時間", "Sakhalin Standard Time");
            MyHashTable.Add("馬加丹標準時間", "Central Pacific Standard Time");

            // The missing space after the comma is only source formatting; it does not affect the
            // stored key or value.
            MyHashTable.Add("紐西蘭標準時間","New Zealand Standard Time");
            // This is the second offset-style value in this method. Together with "UTC-09", it
            // means values cannot be split on a fixed word such as "Standard".
            MyHashTable.Add("勘察加標準時間","UTC+12");
            MyHashTable.Add("斐濟標準時間", "Fiji Standard Time");
            MyHashTable.Add("俄羅斯 TZ 11 標準時間", "Kamchatka Standard Time");

            MyHashTable.Add("查塔姆群島標準時間", "Chatham Islands Standard Time");
            MyHashTable.Add("東加標準時間", "Tonga Standard Time");
            MyHashTable.Add("薩摩亞標準時間", "Samoa Standard Time");

            // The last insertion. If every Add succeeded, the table now holds all pairs of this
            // method plus whatever it held before the call.
            MyHashTable.Add("來因群島標準時間", "Line Islands Standard Time");
            // Returns the instance it received, already changed, not a copy. The caller's original
            // reference and the returned value refer to the same entries.
            return MyHashTable;
        }
        /// <summary>
        /// Adds the Simplified-script pairs to MyHashTable the same way and returns it. Its keys
        /// are separate strings from the Traditional ones, and its values are assigned per key in
        /// this method alone, so a lookup result depends on which method filled the table.
        /// </summary>
        private System.Collections.Hashtable AddChineseSimplified(System.Collections.Hashtable MyHashTable)
        {
            // The duplicate rule from the Traditional method holds here too. A second call on the
            // same table throws ArgumentException at this first Add.
            MyHashTable.Add("国际日期变更线标准时间", "Dateline Standard Time");
            MyHashTable.Add("夏威夷标准时间", "Aleutian Standard Time");
            MyHashTable.Add("阿留申群岛标准时间", "Hawaiian Standard Time");
            MyHashTable.Add("马克萨斯群岛标准时间", "Marquesas Standard Time");
            MyHashTable.Add("阿拉斯加标准时间", "UTC-09");
            // There is no space before the parenthesis here. Input has to match this exact
            // spacing, which differs from the Traditional key for the same kind of name.
            MyHashTable.Add("太平洋标准时间(墨西哥)", "Pacific Standard Time (Mexico)");
            MyHashTable.Add("太平洋标准时间", "Pacific Standard Time");

            MyHashTable.Add("美国山地标准时间", "US Mountain Standard Time");
            // The parenthesised key and the plain one on the next line differ only by the suffix.
            // Both exist side by side because lookup compares whole strings.
            MyHashTable.Add("山地标准时间(墨西哥)", "Mountain Standard Time (Mexico)");
            MyHashTable.Add("山地标准时间", "Mountain Standard Time");

            MyHashTable.Add("中美洲标准时间", "Central America Standard Time");
            MyHashTable.Add("中部标准时间", "Central Standard Time");
            MyHashTable.Add("复活节岛标准时间", "Easter Island Standard Time");

            // These two entries, together with "中部标准时间" above, are three separate keys sharing a
            // stem. Removing the parenthesised suffix from one would duplicate another and make
            // that Add throw.
            MyHashTable.Add("中部标准时间(墨西哥)", "Central Standard Time (Mexico)");
            MyHashTable.Add("加拿大中部标准时间", "Canada Central Standard Time");
            MyHashTable.Add("东部标准时间", "SA Pacific Standard Time");
            MyHashTable.Add("东部标准时间(墨西哥)", "Eastern Standard Time (Mexico)");
            MyHashTable.Add("美国东部标准时间", "Eastern Standard Time");
            MyHashTable.Add("古巴标准时间", "Haiti Standard Time");

            MyHashTable.Add("南美洲太平洋标准时间", "Cuba Standard Time");
            MyHashTable.Add("海地标准时间", "US Eastern Standard Time");
            MyHashTable.Add("南美洲西部标准时间", "Paraguay Standard Time");

            MyHashTable.Add("巴拉圭标准时间", "Atlantic Standard Time");
            MyHashTable.Add("委内瑞拉标准时间", "Venezuela Standard Time");
            MyHashTable.Add("太平洋南美洲标准时间", "Central Brazilian Standard Time");
            MyHashTable.Add("大西洋标准时间", "SA Western Standard Time");
            MyHashTable.Add("巴西中部标准时间", "Pacific SA Standard Time");

            MyHashTable.Add("特克斯和凯科斯群岛标准时间", "Turks and Caicos Standard Time");
            MyHashTable.Add("纽芬兰标准时间", "Newfoundland Standard Time");

            MyHashTable.Add("南美洲东部标准时间", "Tocantins Standard Time");
            MyHashTable.Add("圣皮埃尔标准时间", "E. South America Standard Time");

            MyHashTable.Add("东部南美洲标准时间", "SA Eastern Standard Time");
            MyHashTable.Add("阿根廷标准时间", "Argentina Standard Time");
            MyHashTable.Add("格陵兰标准时间", "Greenland Standard Time");

            MyHashTable.Add("巴伊亚标准时间", "Montevideo Standard Time");
            MyHashTable.Add("蒙得维的亚标准时间", "Saint Pierre Standard Time");
            MyHashTable.Add("托坎廷斯标准时间", "BaHia Standard Time");

            // The value is the offset-style string "UTC-02". Callers reading values from a table
            // filled by this method get that text for this key.
            MyHashTable.Add("中大西洋标准时间", "UTC-02");

            MyHashTable.Add("亚速尔群岛标准时间", "Azores Standard Time");
            MyHashTable.Add("佛得角标准时间", "Cabo Verde Standard Time");
            // This key does not end in 标准时间 like most others. Code that builds lookup keys by
            // appending that ending would never reach this entry.
            MyHashTable.Add("协调世界时", "Coordinated Universal Time");

            MyHashTable.Add("摩洛哥标准时间", "Morocco Standard Time");

            MyHashTable.Add("格林威治标准时间", "GMT Standard Time");
            MyHashTable.Add("GMT 标准时间", "Greenwich Standard Time");
            MyHashTable.Add("中非西部标准时间", "W. Europe Standard Time");
            MyHashTable.Add("罗马标准时间", "Central Europe Standard Time");
            MyHashTable.Add("纳米比亚标准时间", "Romance Standard Time");
            // This key and the next differ by a single character, 的. That one character is what
            // lets both be added without a duplicate-key exception.
            MyHashTable.Add("中欧的标准时间", "Central European Standard Time");
            MyHashTable.Add("中欧标准时间", "W. Central Africa Standard Time");
            MyHashTable.Add("西欧标准时间", "Namibia Standard Time");
            MyHashTable.Add("西岸加沙标准时间", "Jordan Standard Time");
            MyHashTable.Add("俄罗斯 TZ 1 标准时间", "GTB Standard Time");
            MyHashTable.Add("南非标准时间", "Middle East Standard Time");
            MyHashTable.Add("东欧标准时间", "Egypt Standard Time");
            MyHashTable.Add("叙利亚标准时间", "E. Europe Standard Time");
            MyHashTable.Add("约旦标准时间", "Syria Standard Time");
            MyHashTable.Add("埃及标准时间", "West Bank Gaza Standard Time");
            MyHashTable.Add("利比亚标准时间", "South Africa Standard Time");
            MyHashTable.Add("耶路撒冷标准时间", "FLE Standard Time");
            MyHashTable.Add("中东标准时间", "Jerusalem Standard Time");
            MyHashTable.Add("FLE 标准时间", "Russia TZ 1 Standard Time");
            MyHashTable.Add("GTB 标准时间", "Libya Standard Time");
            MyHashTable.Add("土耳其标准时间", "Arabic Standard Time");
            MyHashTable.Add("东非标准时间", "Turkey Standard Time");
            // The ASCII words in parentheses keep this key apart from the one two lines below and
            // from 阿拉伯半岛标准时间. Without them, the two parenthesised keys would become equal and the
            // later Add would throw.
            MyHashTable.Add("阿拉伯 (Arabic) 标准时间", "Arab Standard Time");
            MyHashTable.Add("白俄罗斯标准时间", "Belarus Standard Time");
            MyHashTable.Add("阿拉伯 (Arab) 标准时间", "Russia TZ 2 Standard Time");
            MyHashTable.Add("俄罗斯 TZ 2 标准时间", "E. Africa Standard Time");
            MyHashTable.Add("伊朗标准时间", "Iran Standard Time");
            MyHashTable.Add("俄罗斯 TZ 3 标准时间", "Arabian Standard Time");
            MyHashTable.Add("高加索标准时间", "Astrakhan Standard Time");
            MyHashTable.Add("阿塞拜疆标准时间", "Azerbaijan Standard Time");
            MyHashTable.Add("格鲁吉亚标准时间", "Russia TZ 3 Standard Time");
            MyHashTable.Add("毛里求斯标准时间", "Mauritius Standard Time");
            MyHashTable.Add("阿拉伯半岛标准时间", "Georgian Standard Time");
            MyHashTable.Add("阿斯特拉罕标准时间", "Caucasus Standard Time");
            MyHashTable.Add("阿富汗标准时间", "Afghanistan Standard Time");
            MyHashTable.Add("巴基斯坦标准时间", "West Asia Standard Time");
            MyHashTable.Add("俄罗斯 TZ 4 标准时间", "Russia TZ 4 Standard Time");
            MyHashTable.Add("西亚标准时间", "Pakistan Standard Time");
            MyHashTable.Add("斯里兰卡标准时间", "India Standard Time");
            MyHashTable.Add("印度标准时间", "Sri Lanka Standard Time");
            MyHashTable.Add("尼泊尔标准时间", "Nepal Standard Time");
            MyHashTable.Add("孟加拉国标准时间", "Bangladesh Standard Time");
            MyHashTable.Add("中亚标准时间", "Omsk Standard Time");
            MyHashTable.Add("缅甸标准时间", "Myanmar Standard Time");
            MyHashTable.Add("俄罗斯 TZ 6 标准时间", "Altai Standard Time");
            MyHashTable.Add("阿尔泰标准时间", "W. Mongolia Standard Time");
            MyHashTable.Add("托木斯克标准时间", "Russia TZ 6 Standard Time");
            MyHashTable.Add("东南亚标准时间", "Novosibirsk Standard Time");
            MyHashTable.Add("西蒙古标准时间", "Tomsk Standard Time");
            MyHashTable.Add("乌兰巴托标准时间", "CHina Standard Time");
            MyHashTable.Add("俄罗斯 TZ 7 标准时间", "Russia TZ 7 Standard Time");
            MyHashTable.Add("中国标准时间", "Malay Peninsula Standard Time");
            MyHashTable.Add("台北标准时间", "W. Australia Standard Time");
            MyHashTable.Add("马来西亚半岛标准时间", "Taipei Standard Time");
            MyHashTable.Add("澳大利亚西部标准时间", "Ulaanbaatar Standard Time");
            MyHashTable.Add("朝鲜标准时间", "North Korea Standard Time");
            MyHashTable.Add("澳大利亚中西部标准时间", "Aus Central W. Standard Time");
            MyHashTable.Add("东京标准时间", "Transbaikal Standard Time");
            MyHashTable.Add("外贝加尔标准时间", "Tokyo Standard Time");
            MyHashTable.Add("俄罗斯 TZ 8 标准时间", "Korea Standard Time");
            MyHashTable.Add("韩国标准时间", "Russia TZ 8 Standard Time");
            MyHashTable.Add("澳大利亚中部标准时间", "Cen. Australia Standard Time");
            // This key and 澳大利亚中部标准时间 use the same words in a different order. They are different
            // strings, so each has its own entry and value.
            MyHashTable.Add("中部澳大利亚标准时间", "AUS Central Standard Time");
            MyHashTable.Add("太平洋西部标准时间", "E. Australia Standard Time");
            MyHashTable.Add("澳大利亚东部标准时间", "AUS Eastern Standard Time");
            // The same word-order difference separates this key from 澳大利亚东部标准时间 on the previous
            // line. Both must be spelled exactly to be found.
            MyHashTable.Add("东部澳大利亚标准时间", "West Pacific Standard Time");
            MyHashTable.Add("俄罗斯 TZ 9 标准时间", "Tasmania Standard Time");
            MyHashTable.Add("塔斯马尼亚岛标准时间", "Russia TZ 9 Standard Time");
            MyHashTable.Add("豪勋爵岛标准时间", "Lord Howe Standard Time");
            MyHashTable.Add("俄罗斯 TZ 10 标准时间", "Bougainville Standard Time");
            MyHashTable.Add("布干维尔岛标准时间", "Russia TZ 10 Standard Time");
            MyHashTable.Add("太平洋中部标准时间", "Magadan Standard Time");
            MyHashTable.Add("萨哈林标准时间", "Norfolk Standard Time");
            MyHashTable.Add("诺福克岛标准时间", "Sakhalin Standard Time");
            MyHashTable.Add("马加丹标准时间", "Central Pacific Standard Time");
            MyHashTable.Add("新西兰标准时间", "New Zealand Standard Time");
            // Another offset-style value. As in the Traditional method, "UTC+12" does not follow
            // the "… Standard Time" pattern.
            MyHashTable.Add("堪察加标准时间", "UTC+12");
            MyHashTable.Add("斐济标准时间", "Fiji Standard Time");
            MyHashTable.Add("俄罗斯 TZ 11 标准时间", "Kamchatka Standard Time");
            MyHashTable.Add("查塔姆群岛标准时间", "Chatham Islands Standard Time");
            MyHashTable.Add("汤加标准时间", "Tonga Standard Time");
            MyHashTable.Add("萨摩亚群岛标准时间", "Samoa Standard Time");
            // The final insertion. An exception on any earlier line means this and the later
            // entries are never added, while the earlier ones remain.
            MyHashTable.Add("莱恩群岛标准时间", "Line Islands Standard Time");
            // As in the Traditional helper, this returns the caller's own table, now holding the
            // Simplified pairs as well.
            return MyHashTable;
        }
    }
}
