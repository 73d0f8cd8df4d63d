/*
 * Numbers Indian telecom circles 0..23 and operators 0..16, with parallel arrays of full,
 * abbreviated and Android display names indexed by those numbers. CircleOperator builds one
 * instance per circle/operator pair up front, so callers share instances and compare them by
 * reference. NetworkManager builds a table of MCC 404/405 network codes once, with dictionaries
 * keyed by MCC/MNC and by circle/operator. Network.TryParse reads the leading digits of a string
 * through IntEx and resolves them against that table. IntEx parses decimal and hex digits straight
 * from a string or a slice of it, without creating substrings.
 */
using System;

namespace CDRLib.Shared
{
    /// <summary>
    /// Circle codes run 0 to 23 and are indices into Circles, Abbreviations and CirclesAndroid, so
    /// all three arrays must keep this exact order and NUM_CIRCLES entries.
    /// </summary>
    public static class Circle
    {
        /// <summary>
        /// Zero is the code for an unknown circle and is also the circle of CircleOperator.Unknown.
        /// </summary>
        public const int UNKNOWN = 0;

        /// <summary>
        /// These numbers are stored as plain ints in Network.Circle and CircleOperator.Circle, so
        /// the values themselves, not just the names, must stay fixed.
        /// </summary>
        public const int AP = 1;
        public const int AS = 2;
        public const int BR = 3;
        public const int CH = 4;
        public const int DL = 5;
        public const int GJ = 6;
        public const int HR = 7;
        public const int HP = 8;
        public const int JK = 9;
        public const int KA = 10;
        public const int KL = 11;
        public const int KO = 12;
        public const int MP = 13;
        public const int MH = 14;
        public const int MU = 15;
        public const int NE = 16;
        public const int OR = 17;
        public const int PB = 18;
        public const int RJ = 19;
        public const int TN = 20;
        public const int UE = 21;
        public const int UW = 22;
        public const int WB = 23;

        /// <summary>
        /// There is no range check: a circle outside 0..23 throws IndexOutOfRangeException.
        /// </summary>
        public static string CircleName(int circle) => Circles[circle];
        /// <summary>
        /// Uses the same index with the shorter labels, for example 13 gives MP &amp; Chhattisgarh.
        /// </summary>
        public static string CircleNameAndroid(int circle) => CirclesAndroid[circle];

        /// <summary>
        /// Counts every code including UNKNOWN. CircleOperator sizes its cache from it, so a new
        /// circle needs this count raised and an entry added to each of the three name arrays.
        /// </summary>
        public const int NUM_CIRCLES = 24;

        /// <summary>
        /// Full names used by CircleOperator.ToString; entry i names circle code i.
        /// </summary>
        public static readonly string[] Circles =
        {
            /*UNKNOWN */ "Unknown",
            /*AP      */ "Andhra Pradesh",
            /*AS      */ "Assam",
            /*BR      */ "Bihar & Jharkhand",
            /*CH      */ "Chennai",
            /*DL      */ "Delhi",
            /*GJ      */ "Gujarat",
            /*HR      */ "Haryana",
            /*HP      */ "Himachal Pradesh",
            /*JK      */ "Jammu & Kashmir",
            /*KA      */ "Karnataka",
            /*KL      */ "Kerala",
            /*KO      */ "Kolkata",
            /*MP      */ "Madhya Pradesh & Chhattisgarh",
            /*MH      */ "Maharashtra",
            /*MU      */ "Mumbai",
            /*NE      */ "North East",
            /*OR      */ "Orissa",
            /*PB      */ "Punjab",
            /*RJ      */ "Rajasthan",
            /*TN      */ "Tamil Nadu",
            /*UE      */ "Uttar Pradesh (East)",
            /*UW      */ "Uttar Pradesh (West) & Uttarakhand",
            /*WB      */ "West Bengal",
        };

        /// <summary>
        /// Short codes in the same index order as the constants, for example index 13 is MP.
        /// </summary>
        public static readonly string[] Abbreviations =
        {
            "UNKNOWN",
            "AP",
            "AS",
            "BR",
            "CH",
            "DL",
            "GJ",
            "HR",
            "HP",
            "JK",
            "KA",
            "KL",
            "KO",
            "MP",
            "MH",
            "MU",
            "NE",
            "OR",
            "PB",
            "RJ",
            "TN",
            "UE",
            "UW",
            "WB",
        };

        /// <summary>
        /// Shortened names for Android display, in the same order as Circles; only MP, UE and UW
        /// differ from the full names.
        /// </summary>
        public static readonly string[] CirclesAndroid =
        {
            /*UNKNOWN */ "Unknown",
            /*AP      */ "Andhra Pradesh",
            /*AS      */ "Assam",
            /*BR      */ "Bihar & Jharkhand",
            /*CH      */ "Chennai",
            /*DL      */ "Delhi",
            /*GJ      */ "Gujarat",
            /*HR      */ "Haryana",
            /*HP      */ "Himachal Pradesh",
            /*JK      */ "Jammu & Kashmir",
            /*KA      */ "Karnataka",
            /*KL      */ "Kerala",
            /*KO      */ "Kolkata",
            /*MP      */ "MP & Chhattisgarh",
            /*MH      */ "Maharashtra",
            /*MU      */ "Mumbai",
            /*NE      */ "North East",
            /*OR      */ "Orissa",
            /*PB      */ "Punjab",
            /*RJ      */ "Rajasthan",
            /*TN      */ "Tamil Nadu",
            /*UE      */ "UP (East)",
            /*UW      */ "UP (West) & Uttarakhand",
            /*WB      */ "West Bengal",
        };
    }

    /// <summary>
    /// An interned circle/operator pair. Get hands back the one instance built for each pair, so
    /// equality is reference identity and the hash is the pair's cache slot.
    /// </summary>
    public class CircleOperator : IEquatable<CircleOperator>
    {
        /// <summary>
        /// A flat table of NUM_CIRCLES * NUM_OPERATORS = 24 * 17 = 408 instances, indexed by circle
        /// * 17 + operator.
        /// </summary>
        private static readonly CircleOperator[] cache;

        /// <summary>
        /// Slot 0, which is circle UNKNOWN with operator UNKNOWN.
        /// </summary>
        public static readonly CircleOperator Unknown;

        /// <summary>
        /// Circle code, 0..23, one of the Circle constants.
        /// </summary>
        public readonly int Circle;
        /// <summary>
        /// Operator code, 0..16, one of the Operator constants.
        /// </summary>
        public readonly int Operator;

        /// <summary>
        /// Precomputed display text, for example "Delhi, Airtel" for circle 5 and operator 2.
        /// </summary>
        private readonly string s;
        /// <summary>
        /// Unique per pair, 0..407, so distinct pairs never share a hash code.
        /// </summary>
        private readonly int hash;

        static CircleOperator()
        {
            cache = new CircleOperator[CDRLib.Shared.Circle.NUM_CIRCLES * CDRLib.Shared.Operator.NUM_OPERATORS];
            // Filling in circle-major order makes the running counter equal circle * NUM_OPERATORS
            // + operator, the same formula Get uses; for example circle 1, operator 2 lands in
            // slot 19.
            var hash = 0;
            for (var c = 0; c < CDRLib.Shared.Circle.NUM_CIRCLES; ++c)
            {
                for (var o = 0; o < CDRLib.Shared.Operator.NUM_OPERATORS; ++o)
                {
                    // The counter becomes the instance's hash, so circle 23, operator 16 gets 407,
                    // the last slot.
                    cache[hash] = new CircleOperator(c, o, hash);
                    ++hash;
                }
            }
            // Get(0, 0) returns this same instance.
            Unknown = cache[0];
        }
        private CircleOperator(int circle, int @operator, int hash)
        {
            Circle = circle;
            Operator = @operator;
            // Reads Circle.Circles and Operator.Operators, so those arrays need at least
            // NUM_CIRCLES and NUM_OPERATORS entries or the static constructor throws.
            s = $"{CDRLib.Shared.Circle.Circles[circle]}, {CDRLib.Shared.Operator.Operators[@operator]}";
            this.hash = hash;
        }

        /// <summary>
        /// There is no range check. An out-of-range code either throws or, because the index is
        /// flattened, returns another pair: Get(0, 17) gives the instance for circle 1, operator 0.
        /// </summary>
        public static CircleOperator Get(int circle, int @operator) => cache[circle * CDRLib.Shared.Operator.NUM_OPERATORS + @operator];

        /// <summary>
        /// Reference equality is enough because the private constructor is called only from the
        /// static constructor, so each pair has exactly one instance.
        /// </summary>
        public bool Equals(CircleOperator other) => ReferenceEquals(this, other);
        public override bool Equals(object obj) => ReferenceEquals(this, obj);
        public override string ToString() => s;
        public override int GetHashCode() => hash;
    }

    /// <summary>
    /// Digit parsers over a whole string or a slice of it. The Parse forms skip validation, while
    /// the TryParse forms reject any non-digit and leave result at 0.
    /// </summary>
    public static class IntEx
    {
        /// <summary>
        /// Assumes every character is 0-9; any other character is folded in as its offset from '0',
        /// so "1a" gives 10 + 49 = 59. An empty string yields 0, and no overflow check is made
        /// here.
        /// </summary>
        public static int Parse(string s)
        {
            var result = 0;
            for (int i = 0, n = s.Length; i < n; ++i)
            {
                // Each step multiplies by 10 and adds the digit, so "404" goes 4, 40, 404.
                result = result * 10 + (s[i] - '0');
            }
            return result;
        }

        /// <summary>
        /// Reads length characters from startIndex, using startIndex as the cursor and i as the end
        /// bound. For example, Parse("40486", 3, 2) reads '8' and '6' and returns 86; a zero length
        /// returns 0.
        /// </summary>
        public static int Parse(string s, int startIndex, int length)
        {
            var result = 0;
            // The caller must keep startIndex..startIndex + length inside s, or the indexer
            // throws.
            for (int i = startIndex + length; startIndex < i; ++startIndex)
            {
                result = result * 10 + (s[startIndex] - '0');
            }
            return result;
        }

        /// <summary>
        /// An empty string succeeds with result 0 because the loop never runs. A non-digit anywhere
        /// resets result to 0 and returns false, so "12x" fails.
        /// </summary>
        public static bool TryParse(string s, out int result)
        {
            result = 0;
            for (int i = 0, n = s.Length; i < n; ++i)
            {
                var c = s[i];
                // Only ASCII 0-9 count; signs, spaces and other Unicode digits fail.
                if (c >= '0' && c <= '9')
                    result = result * 10 + (c - '0');
                else
                {
                    result = 0;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the same checks as TryParse over a range. Network.TryParse uses it to read the
        /// MCC from characters 0-2 and the MNC from 3-4 or 3-5, so "405854" with (3, 3) gives 854.
        /// A zero length succeeds with 0.
        /// </summary>
        public static bool TryParse(string s, int startIndex, int length, out int result)
        {
            result = 0;
            for (int i = startIndex + length; startIndex < i; ++startIndex)
            {
                var c = s[startIndex];
                if (c >= '0' && c <= '9')
                    result = result * 10 + (c - '0');
                else
                {
                    result = 0;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Unlike the decimal TryParse, an empty string fails here. Each digit shifts the total
        /// left 4 bits; 'A'..'F' subtract 55 and 'a'..'f' subtract 87 to give 10..15, so "1F" is (1
        /// &lt;&lt; 4) + 15 = 31.
        /// </summary>
        public static bool TryParseHex(string s, out int result)
        {
            result = 0;
            if (s.Length == 0)
                return false;

            for (int i = 0, n = s.Length; i < n; ++i)
            {
                var c = s[i];
                // A left shift by 4 followed by an add is result * 16 + digit.
                if (c >= '0' && c <= '9')
                    result = (result << 4) + (c - '0');
                else if (c >= 'A' && c <= 'F')
                    result = (result << 4) + (c - 55);
                else if (c >= 'a' && c <= 'f')
                    result = (result << 4) + (c - 87);
                else
                {
                    result = 0;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Range form of TryParseHex; unlike the whole-string form, a zero length succeeds with
        /// result 0.
        /// </summary>
        public static bool TryParseHex(string s, int startIndex, int length, out int result)
        {
            result = 0;
            for (int i = startIndex + length; startIndex < i; ++startIndex)
            {
                var c = s[startIndex];
                if (c >= '0' && c <= '9')
                    result = (result << 4) + (c - '0');
                else if (c >= 'A' && c <= 'F')
                    result = (result << 4) + (c - 55);
                else if (c >= 'a' && c <= 'f')
                    result = (result << 4) + (c - 87);
                else
                {
                    result = 0;
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Three-valued network kind, with UNKNOWN as 0, the default for an unset field.
    /// </summary>
    public enum NetworkType
    {
        UNKNOWN,
        CDMA,
        GSM,
    }

    /// <summary>
    /// One row of the MCC/MNC table: a mobile country code and network code paired with the Circle
    /// and Operator codes from this file.
    /// </summary>
    public class Network
    {
        /// <summary>
        /// The MNC is held as a number, so leading zeros vanish: the code "07" and the table's 7
        /// are the same key.
        /// </summary>
        public readonly int Mcc, Mnc;
        /// <summary>
        /// Codes from Circle and Operator; NetworkManager indexes rows by this pair as well as by
        /// MCC/MNC.
        /// </summary>
        public readonly int Circle, Operator;

        public Network(int mcc, int mnc, int circle, int @operator)
        {
            Mcc = mcc;
            Mnc = mnc;
            Circle = circle;
            Operator = @operator;
        }

        /// <summary>
        /// Convenience form that discards how many characters matched.
        /// </summary>
        public static bool TryParse(string s, out Network network) => TryParse(s, out network, out _);
        /// <summary>
        /// Recognises only MCC 404 and 405. Two MNC digits are tried first; for 405 only, if that
        /// five-digit code is missing, three MNC digits are tried. For example, "405854..." misses
        /// 405/85 and then matches 405/854 (AP, Jio) with length 6. Input may continue past the
        /// code, and length says where it ends.
        /// </summary>
        public static bool TryParse(string s, out Network network, out int length)
        {
            // Starting the outputs at null and 0 means every false return leaves them that way.
            network = null;
            length = 0;
            // Five characters is the shortest code: three MCC digits plus two MNC digits.
            if (s == null || s.Length < 5)
                return false;

            // For 404 only two-digit MNCs are looked up, so "40401..." stops at length 5 with
            // Haryana, Vodafone.
            if (IntEx.TryParse(s, 0, 3, out var mcc) && (mcc == 404 || mcc == 405)
                && IntEx.TryParse(s, 3, 2, out var mnc))
            {
                // A two-digit hit is returned without trying three digits, so a three-digit 405
                // code is reachable only if its first two MNC digits are not themselves a 405
                // entry.
                if (NetworkManager.TryGetValueFromMccMnc(mcc, mnc, out network))
                {
                    length = 5;
                    return true;
                }
                else if (mcc == 405 && s.Length > 5 && IntEx.TryParse(s, 3, 3, out mnc)
                    && NetworkManager.TryGetValueFromMccMnc(mcc, mnc, out network))
                {
                    length = 6;
                    return true;
                }
            }
            // Reached for any other MCC, a non-digit where the MCC or MNC is read, or a code not
            // in the table.
            return false;
        }
    }
    /// <summary>
    /// Static lookup tables over one hard-coded list; all of them are built once, in the static
    /// constructor, before any lookup.
    /// </summary>
    public static class NetworkManager
    {
        /// <summary>
        /// MCC 404 rows come first, then 405, each in ascending MNC order.
        /// </summary>
        public static readonly System.Collections.Generic.List<Network> Networks;

        /// <summary>
        /// Keyed by mcc * 1000 + mnc, so 405/854 becomes 405854. The factor 1000 keeps three-digit
        /// MNCs from colliding with the next MCC.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<int, Network> DictMccMnc;
        /// <summary>
        /// The reverse of DictMccMnc: finds the table row for a circle and operator pair.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<int, Network> DictCircleOperator;

        static NetworkManager()
        {
            // Initial capacity only; the list grows if more rows are added.
            Networks = new System.Collections.Generic.List<Network>(226) {
                /* #(Mcc)(Mnc), circle( operator) */
                new Network(404,  1, Circle.HR, Operator.VODAFONE),
                new Network(404,  2, Circle.PB, Operator.AIRTEL),
                new Network(404,  3, Circle.HP, Operator.AIRTEL),
                new Network(404,  4, Circle.DL, Operator.IDEA),
                new Network(404,  5, Circle.GJ, Operator.VODAFONE),
                new Network(404,  7, Circle.AP, Operator.IDEA),
                new Network(404,  9, Circle.AS, Operator.RELIANCE),
                new Network(404, 10, Circle.DL, Operator.AIRTEL),
                new Network(404, 11, Circle.DL, Operator.VODAFONE),
                new Network(404, 12, Circle.HR, Operator.IDEA),
                new Network(404, 13, Circle.AP, Operator.VODAFONE),
                new Network(404, 14, Circle.PB, Operator.IDEA),
                new Network(404, 15, Circle.UE, Operator.VODAFONE),
                new Network(404, 16, Circle.NE, Operator.AIRTEL),
                new Network(404, 17, Circle.WB, Operator.AIRCEL),
                new Network(404, 18, Circle.HP, Operator.RELIANCE),
                new Network(404, 19, Circle.KL, Operator.IDEA),
                new Network(404, 20, Circle.MU, Operator.VODAFONE),
                new Network(404, 21, Circle.MU, Operator.LOOP),
                new Network(404, 22, Circle.MH, Operator.IDEA),
                new Network(404, 24, Circle.GJ, Operator.IDEA),
                new Network(404, 25, Circle.BR, Operator.AIRCEL),
                new Network(404, 27, Circle.MH, Operator.VODAFONE),
                new Network(404, 28, Circle.OR, Operator.AIRCEL),
                new Network(404, 29, Circle.AS, Operator.AIRCEL),
                new Network(404, 30, Circle.KO, Operator.VODAFONE),
                new Network(404, 31, Circle.KO, Operator.AIRTEL),
                new Network(404, 33, Circle.NE, Operator.AIRCEL),
                new Network(404, 34, Circle.HR, Operator.BSNL),
                new Network(404, 35, Circle.HP, Operator.AIRCEL),
                new Network(404, 36, Circle.BR, Operator.RELIANCE),
                new Network(404, 37, Circle.JK, Operator.AIRCEL),
                new Network(404, 38, Circle.AS, Operator.BSNL),
                new Network(404, 40, Circle.CH, Operator.AIRTEL),
                new Network(404, 41, Circle.CH, Operator.AIRCEL),
                new Network(404, 42, Circle.TN, Operator.AIRCEL),
                new Network(404, 43, Circle.TN, Operator.VODAFONE),
                new Network(404, 44, Circle.KA, Operator.IDEA),
                new Network(404, 45, Circle.KA, Operator.AIRTEL),
                new Network(404, 46, Circle.KL, Operator.VODAFONE),
                new Network(404, 49, Circle.AP, Operator.AIRTEL),
                new Network(404, 50, Circle.NE, Operator.RELIANCE),
                new Network(404, 51, Circle.HP, Operator.BSNL),
                new Network(404, 52, Circle.OR, Operator.RELIANCE),
                new Network(404, 53, Circle.PB, Operator.BSNL),
                new Network(404, 54, Circle.UW, Operator.BSNL),
                new Network(404, 55, Circle.UE, Operator.BSNL),
                new Network(404, 56, Circle.UW, Operator.IDEA),
                new Network(404, 57, Circle.GJ, Operator.BSNL),
                new Network(404, 58, Circle.MP, Operator.BSNL),
                new Network(404, 59, Circle.RJ, Operator.BSNL),
                new Network(404, 60, Circle.RJ, Operator.VODAFONE),
                new Network(404, 62, Circle.JK, Operator.BSNL),
                new Network(404, 64, Circle.CH, Operator.BSNL),
                new Network(404, 66, Circle.MH, Operator.BSNL),
                new Network(404, 67, Circle.MP, Operator.RELIANCE),
                new Network(404, 68, Circle.DL, Operator.MTNL),
                new Network(404, 69, Circle.MU, Operator.MTNL),
                new Network(404, 70, Circle.RJ, Operator.AIRTEL),
                new Network(404, 71, Circle.KA, Operator.BSNL),
                new Network(404, 72, Circle.KL, Operator.BSNL),
                new Network(404, 73, Circle.AP, Operator.BSNL),
                new Network(404, 74, Circle.WB, Operator.BSNL),
                new Network(404, 75, Circle.BR, Operator.BSNL),
                new Network(404, 76, Circle.OR, Operator.BSNL),
                new Network(404, 77, Circle.NE, Operator.BSNL),
                new Network(404, 78, Circle.MP, Operator.IDEA),
                new Network(404, 80, Circle.TN, Operator.BSNL),
                new Network(404, 81, Circle.KO, Operator.BSNL),
                new Network(404, 82, Circle.HP, Operator.IDEA),
                new Network(404, 83, Circle.KO, Operator.RELIANCE),
                new Network(404, 84, Circle.CH, Operator.VODAFONE),
                new Network(404, 85, Circle.WB, Operator.RELIANCE),
                new Network(404, 86, Circle.KA, Operator.VODAFONE),
                new Network(404, 87, Circle.RJ, Operator.IDEA),
                new Network(404, 88, Circle.PB, Operator.VODAFONE),
                new Network(404, 89, Circle.UE, Operator.IDEA),
                new Network(404, 90, Circle.MH, Operator.AIRTEL),
                new Network(404, 91, Circle.KO, Operator.AIRCEL),
                new Network(404, 92, Circle.MU, Operator.AIRTEL),
                new Network(404, 93, Circle.MP, Operator.AIRTEL),
                new Network(404, 94, Circle.TN, Operator.AIRTEL),
                new Network(404, 95, Circle.KL, Operator.AIRTEL),
                new Network(404, 96, Circle.HR, Operator.AIRTEL),
                new Network(404, 97, Circle.UW, Operator.AIRTEL),
                new Network(404, 98, Circle.GJ, Operator.AIRTEL),

                /* #(Mcc)(Mnc), circle( operator) */
                new Network(405,  1, Circle.AP, Operator.RELIANCE),
                new Network(405,  5, Circle.DL, Operator.RELIANCE),
                new Network(405,  6, Circle.GJ, Operator.RELIANCE),
                new Network(405,  7, Circle.HR, Operator.RELIANCE),
                new Network(405,  9, Circle.JK, Operator.RELIANCE),
                new Network(405, 10, Circle.KA, Operator.RELIANCE),
                new Network(405, 11, Circle.KL, Operator.RELIANCE),
                new Network(405, 13, Circle.MH, Operator.RELIANCE),
                new Network(405, 15, Circle.MU, Operator.RELIANCE),
                new Network(405, 18, Circle.PB, Operator.RELIANCE),
                new Network(405, 19, Circle.RJ, Operator.RELIANCE),
                new Network(405, 20, Circle.TN, Operator.RELIANCE),
                new Network(405, 21, Circle.UE, Operator.RELIANCE),
                new Network(405, 22, Circle.UW, Operator.RELIANCE),
                new Network(405, 24, Circle.PB, Operator.PING),
                new Network(405, 25, Circle.AP, Operator.TATA),
                new Network(405, 26, Circle.AS, Operator.TATA),
                new Network(405, 27, Circle.BR, Operator.TATA),
                new Network(405, 28, Circle.CH, Operator.TATA),
                new Network(405, 29, Circle.DL, Operator.TATA),
                new Network(405, 30, Circle.GJ, Operator.TATA),
                new Network(405, 31, Circle.HR, Operator.TATA),
                new Network(405, 32, Circle.HP, Operator.TATA),
                new Network(405, 33, Circle.JK, Operator.TATA),
                new Network(405, 34, Circle.KA, Operator.TATA),
                new Network(405, 35, Circle.KL, Operator.TATA),
                new Network(405, 36, Circle.KO, Operator.TATA),
                new Network(405, 37, Circle.MH, Operator.TATA),
                new Network(405, 38, Circle.MP, Operator.TATA),
                new Network(405, 39, Circle.MU, Operator.TATA),
                new Network(405, 40, Circle.NE, Operator.TATA),
                new Network(405, 41, Circle.OR, Operator.TATA),
                new Network(405, 42, Circle.PB, Operator.TATA),
                new Network(405, 43, Circle.RJ, Operator.TATA),
                new Network(405, 44, Circle.TN, Operator.TATA),
                new Network(405, 45, Circle.UE, Operator.TATA),
                new Network(405, 46, Circle.UW, Operator.TATA),
                new Network(405, 47, Circle.WB, Operator.TATA),
                new Network(405, 51, Circle.WB, Operator.AIRTEL),
                new Network(405, 52, Circle.BR, Operator.AIRTEL),
                new Network(405, 53, Circle.OR, Operator.AIRTEL),
                new Network(405, 54, Circle.UE, Operator.AIRTEL),
                new Network(405, 55, Circle.JK, Operator.AIRTEL),
                new Network(405, 56, Circle.AS, Operator.AIRTEL),
                new Network(405, 66, Circle.UW, Operator.VODAFONE),
                new Network(405, 67, Circle.WB, Operator.VODAFONE),
                new Network(405, 70, Circle.BR, Operator.IDEA),
                new Network(405, 750, Circle.JK, Operator.VODAFONE),
                new Network(405, 751, Circle.AS, Operator.VODAFONE),
                new Network(405, 752, Circle.BR, Operator.VODAFONE),
                new Network(405, 753, Circle.OR, Operator.VODAFONE),
                new Network(405, 754, Circle.HP, Operator.VODAFONE),
                new Network(405, 755, Circle.NE, Operator.VODAFONE),
                new Network(405, 756, Circle.MP, Operator.VODAFONE),
                new Network(405, 799, Circle.MU, Operator.IDEA),
                new Network(405, 800, Circle.DL, Operator.AIRCEL),
                new Network(405, 801, Circle.AP, Operator.AIRCEL),
                new Network(405, 802, Circle.GJ, Operator.AIRCEL),
                new Network(405, 803, Circle.KA, Operator.AIRCEL),
                new Network(405, 804, Circle.MH, Operator.AIRCEL),
                new Network(405, 805, Circle.MU, Operator.AIRCEL),
                new Network(405, 806, Circle.RJ, Operator.AIRCEL),
                new Network(405, 807, Circle.HR, Operator.AIRCEL),
                new Network(405, 808, Circle.MP, Operator.AIRCEL),
                new Network(405, 809, Circle.KL, Operator.AIRCEL),
                new Network(405, 810, Circle.UE, Operator.AIRCEL),
                new Network(405, 811, Circle.UW, Operator.AIRCEL),
                new Network(405, 812, Circle.PB, Operator.AIRCEL),
                new Network(405, 813, Circle.HR, Operator.UNINOR),
                new Network(405, 814, Circle.HP, Operator.UNINOR),
                new Network(405, 815, Circle.JK, Operator.UNINOR),
                new Network(405, 816, Circle.PB, Operator.UNINOR),
                new Network(405, 817, Circle.RJ, Operator.UNINOR),
                new Network(405, 818, Circle.UW, Operator.UNINOR),
                new Network(405, 819, Circle.AP, Operator.UNINOR),
                new Network(405, 820, Circle.KA, Operator.UNINOR),
                new Network(405, 821, Circle.KL, Operator.UNINOR),
                new Network(405, 822, Circle.KO, Operator.UNINOR),
                new Network(405, 823, Circle.AP, Operator.VIDEOCON),
                new Network(405, 824, Circle.AS, Operator.VIDEOCON),
                new Network(405, 825, Circle.BR, Operator.VIDEOCON),
                new Network(405, 826, Circle.DL, Operator.VIDEOCON),
                new Network(405, 827, Circle.GJ, Operator.VIDEOCON),
                new Network(405, 828, Circle.HR, Operator.VIDEOCON),
                new Network(405, 829, Circle.HP, Operator.VIDEOCON),
                new Network(405, 830, Circle.JK, Operator.VIDEOCON),
                new Network(405, 831, Circle.KA, Operator.VIDEOCON),
                new Network(405, 832, Circle.KL, Operator.VIDEOCON),
                new Network(405, 833, Circle.KO, Operator.VIDEOCON),
                new Network(405, 834, Circle.MP, Operator.VIDEOCON),
                new Network(405, 835, Circle.MH, Operator.VIDEOCON),
                new Network(405, 836, Circle.MU, Operator.VIDEOCON),
                new Network(405, 837, Circle.NE, Operator.VIDEOCON),
                new Network(405, 838, Circle.OR, Operator.VIDEOCON),
                new Network(405, 839, Circle.RJ, Operator.VIDEOCON),
                new Network(405, 840, Circle.WB, Operator.JIO),
                new Network(405, 841, Circle.UE, Operator.VIDEOCON),
                new Network(405, 842, Circle.UW, Operator.VIDEOCON),
                new Network(405, 843, Circle.WB, Operator.VIDEOCON),
                new Network(405, 844, Circle.DL, Operator.UNINOR),
                new Network(405, 845, Circle.AS, Operator.IDEA),
                new Network(405, 846, Circle.JK, Operator.IDEA),
                new Network(405, 848, Circle.KO, Operator.IDEA),
                new Network(405, 849, Circle.NE, Operator.IDEA),
                new Network(405, 850, Circle.OR, Operator.IDEA),
                new Network(405, 852, Circle.TN, Operator.IDEA),
                new Network(405, 853, Circle.WB, Operator.IDEA),
                new Network(405, 854, Circle.AP, Operator.JIO),
                new Network(405, 855, Circle.AS, Operator.JIO),
                new Network(405, 856, Circle.BR, Operator.JIO),
                new Network(405, 857, Circle.GJ, Operator.JIO),
                new Network(405, 858, Circle.HR, Operator.JIO),
                new Network(405, 859, Circle.HP, Operator.JIO),
                new Network(405, 860, Circle.JK, Operator.JIO),
                new Network(405, 861, Circle.KA, Operator.JIO),
                new Network(405, 862, Circle.KL, Operator.JIO),
                new Network(405, 863, Circle.MP, Operator.JIO),
                new Network(405, 864, Circle.MH, Operator.JIO),
                new Network(405, 865, Circle.NE, Operator.JIO),
                new Network(405, 866, Circle.OR, Operator.JIO),
                new Network(405, 867, Circle.PB, Operator.JIO),
                new Network(405, 868, Circle.RJ, Operator.JIO),
                new Network(405, 869, Circle.TN, Operator.JIO),
                new Network(405, 870, Circle.UW, Operator.JIO),
                new Network(405, 871, Circle.UE, Operator.JIO),
                new Network(405, 872, Circle.DL, Operator.JIO),
                new Network(405, 873, Circle.KO, Operator.JIO),
                new Network(405, 874, Circle.MU, Operator.JIO),
                new Network(405, 875, Circle.AS, Operator.UNINOR),
                new Network(405, 876, Circle.BR, Operator.UNINOR),
                new Network(405, 877, Circle.NE, Operator.UNINOR),
                new Network(405, 878, Circle.OR, Operator.UNINOR),
                new Network(405, 879, Circle.UE, Operator.UNINOR),
                new Network(405, 880, Circle.WB, Operator.UNINOR),
                new Network(405, 925, Circle.TN, Operator.UNINOR),
                new Network(405, 926, Circle.MU, Operator.UNINOR),
                new Network(405, 927, Circle.GJ, Operator.UNINOR),
                new Network(405, 928, Circle.MP, Operator.UNINOR),
                new Network(405, 929, Circle.MH, Operator.UNINOR),
                new Network(405, 932, Circle.PB, Operator.VIDEOCON),
            };
            // ToDictionary throws on a repeated key, so two rows with the same MCC and MNC would
            // fail static construction and make every later NetworkManager access throw.
            DictMccMnc = System.Linq.Enumerable.ToDictionary(Networks, n => n.Mcc * 1000 + n.Mnc);
            // Key is circle * 100 + operator, safe while operators stay below 100. Each circle
            // holds an operator under one code only: a duplicate pair in the list (a 404 and a 405
            // entry for the same circle and operator, say) makes this throw during static
            // construction.
            DictCircleOperator = System.Linq.Enumerable.ToDictionary(Networks, n => n.Circle * 100 + n.Operator);
        }

        /// <summary>
        /// Used by Network.TryParse with the MCC and MNC as separate numbers, so (404, 10) finds
        /// Delhi, Airtel.
        /// </summary>
        public static bool TryGetValueFromMccMnc(int mcc, int mnc, out Network network) => DictMccMnc.TryGetValue(mcc * 1000 + mnc, out network);
        /// <summary>
        /// For example, (Circle.DL, Operator.AIRTEL) is key 502 and returns the 404/10 row; a pair
        /// with no row gives false and null.
        /// </summary>
        public static bool TryGetValueFromCircleOperator(int circle, int @operator, out Network network) => DictCircleOperator.TryGetValue(circle * 100 + @operator, out network);
    }

    /// <summary>
    /// Operator codes 0 to 16 index Operators, Abbreviations and OperatorsAndroid, so all three
    /// arrays must keep this order and NUM_OPERATORS entries.
    /// </summary>
    public static class Operator
    {
        public const int UNKNOWN = 0;

        public const int AIRCEL = 1;
        public const int AIRTEL = 2;
        public const int BSNL = 3;
        public const int IDEA = 4;
        public const int LOOP = 5;
        public const int MTNL = 6;
        /// <summary>
        /// MTS, ETISALAT and STEL have no row in NetworkManager's table, so lookups by circle and
        /// operator find nothing for them.
        /// </summary>
        public const int MTS = 7;
        public const int PING = 8;
        public const int RELIANCE = 9;
        public const int TATA = 10;
        public const int UNINOR = 11;
        public const int VIDEOCON = 12;
        public const int VODAFONE = 13;
        public const int ETISALAT = 14;
        public const int STEL = 15;
        public const int JIO = 16;

        /// <summary>
        /// Plain array lookups with no range check, so codes outside 0..16 throw.
        /// OperatorNameAndroid gives the shorter labels, so TATA (10) returns Tata rather than Tata
        /// Docomo.
        /// </summary>
        public static string OperatorName(int @operator) => Operators[@operator];
        public static string OperatorNameAndroid(int @operator) => OperatorsAndroid[@operator];

        /// <summary>
        /// Also sets the stride of CircleOperator's cache, so adding an operator changes every
        /// pair's hash and slot.
        /// </summary>
        public const int NUM_OPERATORS = 17;

        /// <summary>
        /// Full names, used by CircleOperator.ToString.
        /// </summary>
        public static readonly string[] Operators =
        {
            /*UNKNOWN   */ "Unknown",
            /*AIRCEL    */ "Aircel",
            /*AIRTEL    */ "Airtel",
            /*BSNL      */ "BSNL",
            /*IDEA      */ "Idea",
            /*LOOP      */ "Loop",
            /*MTNL      */ "MTNL",
            /*MTS       */ "MTS",
            /*PING      */ "Ping Mobile",
            /*RELIANCE  */ "Reliance",
            /*TATA      */ "Tata Docomo",
            /*UNINOR    */ "Uninor",
            /*VIDEOCON  */ "Videocon",
            /*VODAFONE  */ "Vodafone",
            /*ETISALAT  */ "Etisalat",
            /*STEL      */ "STel",
            /*JIO       */ "Jio",
        };

        /// <summary>
        /// Upper-case tokens without spaces; PING and TATA spell out the full brand, unlike their
        /// constant names.
        /// </summary>
        public static readonly string[] Abbreviations =
        {
            /*UNKNOWN   */"UNKNOWN",
            /*AIRCEL    */"AIRCEL",
            /*AIRTEL    */"AIRTEL",
            /*BSNL      */"BSNL",
            /*IDEA      */"IDEA",
            /*LOOP      */"LOOP",
            /*MTNL      */"MTNL",
            /*MTS       */"MTS",
            /*PING      */"PINGMOBILE",
            /*RELIANCE  */"RELIANCE",
            /*TATA      */"TATADOCOMO",
            /*UNINOR    */"UNINOR",
            /*VIDEOCON  */"VIDEOCON",
            /*VODAFONE  */"VODAFONE",
            /*ETISALAT  */"ETISALAT",
            /*STEL      */"STEL",
            /*JIO       */"JIO",
        };

        /// <summary>
        /// Only PING and TATA differ from Operators; each is shortened to one word.
        /// </summary>
        public static readonly string[] OperatorsAndroid =
        {
            /*UNKNOWN   */ "Unknown",
            /*AIRCEL    */ "Aircel",
            /*AIRTEL    */ "Airtel",
            /*BSNL      */ "BSNL",
            /*IDEA      */ "Idea",
            /*LOOP      */ "Loop",
            /*MTNL      */ "MTNL",
            /*MTS       */ "MTS",
            /*PING      */ "Ping",
            /*RELIANCE  */ "Reliance",
            /*TATA      */ "Tata",
            /*UNINOR    */ "Uninor",
            /*VIDEOCON  */ "Videocon",
            /*VODAFONE  */ "Vodafone",
            /*ETISALAT  */ "Etisalat",
            /*STEL      */ "STel",
            /*JIO       */ "Jio",
        };
    }
}
