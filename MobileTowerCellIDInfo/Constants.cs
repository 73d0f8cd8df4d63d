/*
 * Gathers shared constants in one static class: six integer positions, an application title, two
 * candidate database folder names and four short strings named as preference keys.
 */
namespace Mobile_Tower_Cell_ID_Info
{
    static class Constants
    {
        /// <summary>
        /// These values skip 1, 4, 5 and 6, so no constant here covers those positions.
        /// </summary>
        public const int ID_TYPE = 0;
        public const int ID_LAC = 2;
        public const int ID_CID = 3;
        public const int ID_ADDRESS = 7;
        public const int ID_LAT = 8;
        public const int ID_LONG = 9;

        public static readonly string APP_NAME = "Mobile Tower Cell-ID Info";
        /// <summary>
        /// The second entry nests the first folder inside itself, using a forward slash.
        /// </summary>
        public static readonly string[] DATABASE_FOLDER_NAMES = { "Cell ID Database", "Cell ID Database/Cell ID Database" };
        public static readonly string PREF_MCC_MNC = "isMccMnc";
        public static readonly string PREF_CIRCLE_MCC = "index1";
        public static readonly string PREF_OPERATOR_MNC = "index2";
        public static readonly string PREF_PATH = "path";
    }
}
