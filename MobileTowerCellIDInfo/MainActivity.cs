/*
 * Two Android activities and a dialog helper let a user pick a mobile network and then look up
 * cell records in a local SQLite file for that network. MainActivity takes the network either as
 * circle and operator positions or as an MCC and MNC pair, then finds the database folder and
 * reads a release code from its Checksum.txt. From those values it derives an encoded file name,
 * stores the selection in the static Global fields and starts DataActivity. DataActivity depends
 * on those Global fields, so it must only be started after MainActivity has set them. It queries
 * the file by LAC, Cell ID or both and formats each matching row as text that can be copied or
 * shared.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidLib;
using CDRLib.Shared;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace Mobile_Tower_Cell_ID_Info
{
    /// <summary>
    /// Picks the network and database file, then hands off to DataActivity through Global.
    /// </summary>
    [Activity(Label = "Mobile Tower Cell-ID Info", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : Activity
    {
        CheckBox cbMccMnc;
        Spinner spCircle, spOperator;
        ArrayAdapter<string> CircleAdapter, OperatorAdapter;
        Button btnNext;
        /// <summary>
        /// Restored from preferences; true means the spinners were last left showing MCC and MNC
        /// lists.
        /// </summary>
        bool IsMccMnc;
        /// <summary>
        /// Saved spinner positions, not codes. OperatorMncIndex doubles as a pending-restore
        /// marker: -1 means nothing is left to apply.
        /// </summary>
        int CircleMccIndex, OperatorMncIndex;
        /// <summary>
        /// Empty means no folder known yet; IsDatabasePath rejects the empty string.
        /// </summary>
        string DatabasePath = "";
        const int Opt_Exit = 1;
        const int REQUEST_CODE_ASK_PERMISSIONS = 1;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            MessageTools.SetTitle(Constants.APP_NAME);
            SetContentView(Resource.Layout.main);

            // The returned array is discarded; the call only asks the platform to create the
            // app-specific external storage folders.
            GetExternalFilesDirs(null);

            Initialize();
        }

        /// <summary>
        /// Builds the circle/operator view first, restores the saved view and selections, then
        /// checks the database folder. Any exception closes the activity.
        /// </summary>
        private void Initialize()
        {
            try
            {
                // These two adapters are kept in fields so ShowCircleOperatorView can put them
                // back after the MCC/MNC lists replaced them.
                CircleAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, Circle.CirclesAndroid);
                OperatorAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, Operator.Operators);

                cbMccMnc = FindViewById<CheckBox>(Resource.Id.cbMccMnc);
                cbMccMnc.CheckedChange += cbMccMnc_CheckedChange;

                spCircle = FindViewById<Spinner>(Resource.Id.spCircle);
                spOperator = FindViewById<Spinner>(Resource.Id.spOperator);
                spCircle.Adapter = CircleAdapter;
                spOperator.Adapter = OperatorAdapter;

                btnNext = FindViewById<Button>(Resource.Id.btnNext);
                btnNext.Click += btnNext_Click;

                LoadPreferences();
                // Checking the box fires CheckedChange, which swaps in the MCC list, so
                // CircleMccIndex then selects an MCC. OperatorMncIndex stays set until OnMccSelected
                // has rebuilt the MNC list and applied it.
                if (IsMccMnc)
                {
                    cbMccMnc.Checked = true;
                    spCircle.SetSelection(CircleMccIndex);
                }
                else
                {
                    spCircle.SetSelection(CircleMccIndex);
                    spOperator.SetSelection(OperatorMncIndex);
                    // Clearing the marker here keeps a later switch to MCC mode from applying this
                    // operator position to an MNC list.
                    OperatorMncIndex = -1;
                }

                // A valid saved path skips the search. Otherwise PathInfo.Find looks for the
                // folder and overwrites DatabasePath.
                if (!IsDatabasePath(DatabasePath) && !PathInfo.Find(Constants.DATABASE_FOLDER_NAMES, IsDatabasePath, out DatabasePath))
                    ShowDatabaseError();
            }
            catch
            {
                // Any setup failure ends the activity rather than leaving half-wired controls on
                // screen.
                Finish();
                MoveTaskToBack(true);
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            menu.Add(0, Opt_Exit, 0, "Exit");
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Opt_Exit:
                    Finish();
                    MoveTaskToBack(true);
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        private void cbMccMnc_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            View(e.IsChecked);
        }

        private void View(bool isMccMncView)
        {
            if (isMccMncView)
                ShowMccMncView();
            else
                ShowCircleOperatorView();
        }

        /// <summary>
        /// Replaces both spinner contents: the first spinner gets the fixed codes 404 and 405, and
        /// the second is filled by OnMccSelected.
        /// </summary>
        private void ShowMccMncView()
        {
            FindViewById<TextView>(Resource.Id.tvLabel1).Text = "Mobile Country Code (MCC)";
            FindViewById<TextView>(Resource.Id.tvLabel2).Text = "Mobile Network Code (MNC)";

            spCircle.Adapter = new ArrayAdapter<int>(this, Android.Resource.Layout.SimpleSpinnerItem, new List<int> { 404, 405 });
            // Subscribed on every switch to this view and removed on every switch back, since the
            // checkbox alternates between the two states.
            spCircle.ItemSelected += OnMccSelected;
        }

        private void ShowCircleOperatorView()
        {
            FindViewById<TextView>(Resource.Id.tvLabel1).Text = "Circle";
            FindViewById<TextView>(Resource.Id.tvLabel2).Text = "Operator";
            // Unsubscribing first stops the restored circle adapter from triggering a rebuild of
            // the MNC list.
            spCircle.ItemSelected -= OnMccSelected;
            spCircle.Adapter = CircleAdapter;
            spOperator.Adapter = OperatorAdapter;
        }

        /// <summary>
        /// Collects, in NetworkManager order, every MNC whose network has the selected MCC. For
        /// example, with 405 selected, only networks with Mcc 405 contribute their Mnc.
        /// </summary>
        private void OnMccSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var mcc = (int)spCircle.SelectedItem;
            var lstMncs = new List<int>();

            for (int i = 0; i < NetworkManager.Networks.Count; i++)
            {
                var network = NetworkManager.Networks[i];
                if (network.Mcc == mcc)
                    lstMncs.Add(network.Mnc);
            }
            spOperator.Adapter = new ArrayAdapter<int>(this, Android.Resource.Layout.SimpleSpinnerItem, lstMncs);
            // OperatorMncIndex is not -1 only on the first MCC selection after launch, when it
            // restores the saved MNC position.
            if (OperatorMncIndex != -1)
            {
                spOperator.SetSelection(OperatorMncIndex);
                OperatorMncIndex = -1;
            }
        }

        /// <summary>
        /// Validates the folder and the selection, resolves the missing pair of codes, checks the
        /// release and the file, then fills Global and starts the lookup screen.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (!IsDatabasePath(DatabasePath))
            {
                ShowDatabaseError();
                return;
            }

            int mcc, mnc, circle, @operator;
            if (cbMccMnc.Checked)
            {
                mcc = (int)spCircle.SelectedItem;
                mnc = (int)spOperator.SelectedItem;
                // In MCC mode both spinners hold ints, so the casts match the adapters built in
                // ShowMccMncView and OnMccSelected.
                NetworkManager.TryGetValueFromMccMnc(mcc, mnc, out var network);
                circle = network.Circle;
                @operator = network.Operator;
            }
            else
            {
                circle = spCircle.SelectedItemPosition;
                @operator = spOperator.SelectedItemPosition;
                // Position 0 of either list is refused, so only positions 1 and up reach the
                // NetworkManager lookup.
                if (circle == 0)
                {
                    MessageTools.ShowInfo(this, "Select Circle");
                    return;
                }
                if (@operator == 0)
                {
                    MessageTools.ShowInfo(this, "Select Operator");
                    return;
                }

                if (NetworkManager.TryGetValueFromCircleOperator(circle, @operator, out var network))
                {
                    mcc = network.Mcc;
                    mnc = network.Mnc;
                }
                else
                {
                    MessageTools.ShowInfo(this, "Invalid Circle, Operator or both.");
                    return;
                }
            }

            // The release must parse as an integer and be at least 1911; a missing or unreadable
            // Checksum.txt fails the same way.
            if (TryGetRelease(out var strRelease) && int.TryParse(strRelease, out var release))
            {
                if (release < 1911)
                {
                    MessageTools.ShowInfo(this, "Use database of November 2019 or higher.");
                    return;
                }
            }
            else
            {
                MessageTools.ShowInfo(this, "Selected database folder is invalid.");
                return;
            }

            // The string form of the release is used here, so leading characters reach the file
            // name exactly as read.
            var fileName = Path.Combine(DatabasePath, GetDatabaseFileNameEnc(circle, @operator, strRelease));
            if (!File.Exists(fileName))
            {
                MessageTools.ShowInfo(this, "Database file not found.");
                return;
            }

            Global.Circle = Circle.CircleNameAndroid(circle);
            Global.Operator = Operator.OperatorNameAndroid(@operator);
            Global.Release = release;
            Global.FileName = fileName;
            // With MCC 404 and MNC 45 this gives "404-45-", which DataActivity puts before each
            // LAC and Cell ID.
            Global.CgiPrefix = string.Format("{0}-{1}-", mcc, mnc);
            SavePreferences();

            // Preferences are saved before leaving, so the next launch restores this selection and
            // path.
            var intent = new Intent(this, typeof(DataActivity)).AddFlags(ActivityFlags.NewTask);
            StartActivity(intent);
        }

        private void ShowDatabaseError()
        {
            string message = "'Cell ID Database' folder not found at following location...\r\n\r\n" +
                "'Android\\data\\com.tordavio.cellid'";
            MessageTools.ShowInfo(this, message);
        }

        /// <summary>
        /// The first line of Checksum.txt holds digit pairs; each pair picks a line and then a
        /// character in that line. For first line "21030412", the result is data[2][1], data[0][3],
        /// data[0][4], data[1][2].
        /// </summary>
        private bool TryGetRelease(out string release)
        {
            var path = Path.Combine(DatabasePath, "Checksum.txt");
            if (File.Exists(path))
            {
                try
                {
                    // A first line shorter than eight characters, a non-digit or an index past the
                    // file lands in the catch and yields false.
                    var data = File.ReadAllLines(path);
                    var checkDigits = data[0];

                    char[] chars = new char[4];
                    chars[0] = data[checkDigits[0] - '0'][checkDigits[1] - '0'];
                    chars[1] = data[checkDigits[2] - '0'][checkDigits[3] - '0'];
                    chars[2] = data[checkDigits[4] - '0'][checkDigits[5] - '0'];
                    chars[3] = data[checkDigits[6] - '0'][checkDigits[7] - '0'];

                    release = new string(chars);
                    return true;
                }
                catch { }                
            }
            // Failure always returns the empty string with false.
            release = "";
            return false;
        }

        /// <summary>
        /// Builds "circle(2 digits) operator(2 digits) GSM-value release", hashes it and turns the
        /// hash into eight characters plus ".db". Circle 3 and operator 7 start with "0307".
        /// </summary>
        private string GetDatabaseFileNameEnc(int circle, int @operator, string release)
        {
            var filename = string.Format("{0:D2}{1:D2}{2}{3}", circle, @operator, (int)NetworkType.GSM, release);
            // X8 always gives eight uppercase hex characters, also for negative hashes, where the
            // two's-complement bits are shown.
            var chars = GetHashCode(filename).ToString("X8").ToCharArray();

            // Adding 23 moves digit characters '0' to '9' onto 'G' to 'P'. Letters A to F stay as
            // they are, so the name has no digits.
            for (int i = 0; i < chars.Length; i++)
                if (chars[i] <= '9')
                    chars[i] += (char)23;

            return new string(chars) + ".db";
        }

        /// <summary>
        /// Characters alternate between two accumulators: even positions feed hash1, odd positions
        /// hash2. An odd-length string ends after updating hash1.
        /// </summary>
        int GetHashCode(string s)
        {
            int hash1 = 5381;
            int hash2 = 5381;
            int index = 0;

            while (index < s.Length)
            {
                // Shifting left by 5 and adding the value multiplies by 33; the character is then
                // XORed in. Overflow wraps in int arithmetic.
                hash1 = ((hash1 << 5) + hash1) ^ s[index++];
                if (index == s.Length)
                    break;
                hash2 = ((hash2 << 5) + hash2) ^ s[index++];
            }
            // The two halves are combined with a fixed multiplier; the file names depend on this
            // exact arithmetic, so any change breaks every lookup.
            return hash1 + (hash2 * 1566083941);
        }

        /// <summary>
        /// Reads nothing on a first run with an empty store, so the fields keep false, 0, 0 and "".
        /// OperatorMncIndex then stays 0, and the first MCC selection applies MNC position 0.
        /// </summary>
        private void LoadPreferences()
        {
            using (var prefs = Application.Context.GetSharedPreferences(Constants.APP_NAME, FileCreationMode.Private))
            {
                if (prefs.All != null && prefs.All.Count != 0)
                {
                    IsMccMnc = prefs.GetBoolean(Constants.PREF_MCC_MNC, false);
                    CircleMccIndex = prefs.GetInt(Constants.PREF_CIRCLE_MCC, 0);
                    OperatorMncIndex = prefs.GetInt(Constants.PREF_OPERATOR_MNC, 0);
                    DatabasePath = prefs.GetString(Constants.PREF_PATH, "");
                }
            }
        }

        private void SavePreferences()
        {
            using (var prefs = Application.Context.GetSharedPreferences(Constants.APP_NAME, FileCreationMode.Private))
            using (var prefsEditor = prefs.Edit())
            {
                prefsEditor.PutBoolean(Constants.PREF_MCC_MNC, cbMccMnc.Checked);
                // In MCC mode these are positions in the MCC and MNC lists, which Initialize
                // restores after re-checking the box.
                prefsEditor.PutInt(Constants.PREF_CIRCLE_MCC, spCircle.SelectedItemPosition);
                prefsEditor.PutInt(Constants.PREF_OPERATOR_MNC, spOperator.SelectedItemPosition);
                prefsEditor.PutString(Constants.PREF_PATH, DatabasePath);
                prefsEditor.Commit();
            }
        }

        /// <summary>
        /// A folder counts only if the path is non-empty, exists, has Checksum.txt and holds at
        /// least one .db file.
        /// </summary>
        private bool IsDatabasePath(string path)
        {
            try
            {
                return path != "" &&
                    Directory.Exists(path) &&
                    File.Exists(Path.Combine(path, "Checksum.txt")) &&
                    Directory.EnumerateFiles(path, "*.db").Any();
            }
            catch (Exception ex)
            {
                // Access errors are shown as a toast and treated as a missing folder.
                Toast.MakeText(this, ex.Message, ToastLength.Long).Show();
                return false;
            }
        }
    }
    /// <summary>
    /// Reads the Global values set by MainActivity before it was started.
    /// </summary>
    [Activity(Label = "Enter Cell ID", ScreenOrientation = ScreenOrientation.Portrait)]
    public class DataActivity : Activity
    {
        EditText txtLac, txtCid;
        TextView txtResult;
        /// <summary>
        /// Indexed by the Type column of each row, so type 1 appends " (2G)" and type 0 appends
        /// nothing.
        /// </summary>
        string[] CidTypes = new string[] { "", " (2G)", " (3G)", " (4G)", " (5G)" };
        const int Opt_Copy = 1;
        const int Opt_WhatsApp = 2;
        const int Opt_Share = 3;
        /// <summary>
        /// Is5G comes from a release of 2403 or higher. IsJio switches Cell ID entry to hex text
        /// with no LAC.
        /// </summary>
        bool Is5G, IsJio;
        /// <summary>
        /// Sentinel passed to GetData for a field left blank.
        /// </summary>
        const int NA = -1;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.data);

            txtLac = FindViewById<EditText>(Resource.Id.txtLac);
            txtCid = FindViewById<EditText>(Resource.Id.txtCid);
            txtResult = FindViewById<TextView>(Resource.Id.txtResult);
            FindViewById<Button>(Resource.Id.btnSearch).Click += btnSearch_Click;

            // Must run before searching, since it sets the Cell ID limit and the width of the Jio
            // output.
            Is5G = Global.Release >= 2403;
            IsJio = Global.Operator == "Jio";
            if (IsJio)
                txtCid.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagNoSuggestions;
        }

        /// <summary>
        /// LAC is disabled here for Jio, so a Jio search always runs on Cell ID alone.
        /// </summary>
        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);

            txtLac.Enabled = !IsJio;
            txtCid.RequestFocus();

            if (IsJio)
            {
                var s5G = Is5G ? "For 4G enter last 7 digits or\nFor 5G enter last 9 digits as Cell ID." :  "Enter last 7 digits as Cell ID.";
                MessageTools.ShowInfo(this, "JIO\n\n" + s5G);
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            menu.Add(0, Opt_Copy, 0, "Copy Details");
            menu.Add(0, Opt_WhatsApp, 0, "WhatsApp");
            menu.Add(0, Opt_Share, 0, "Share");

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Opt_Copy:
                    var clipboard = (ClipboardManager)GetSystemService(Context.ClipboardService);
                    clipboard.PrimaryClip = ClipData.NewPlainText("Cell ID Info", txtResult.Text);
                    MessageTools.ShowToastShort(this, "Details copied.");
                    return true;
                case Opt_WhatsApp:
                    // Sends the same text as Share, but the intent is limited to the package named
                    // here.
                    StartActivity(GetSendIntent().SetPackage("com.whatsapp"));
                    return true;
                case Opt_Share:
                    StartActivity(Intent.CreateChooser(GetSendIntent(), "Share"));
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Shares whatever txtResult shows now, including messages like "No records found."
        /// </summary>
        private Intent GetSendIntent() => new Intent(Intent.ActionSend).SetType("text/plain").PutExtra(Intent.ExtraText, txtResult.Text);

        /// <summary>
        /// Blank fields are allowed and become NA, but text that fails to parse or is out of range
        /// stops the search.
        /// </summary>
        private async void btnSearch_Click(object sender, EventArgs e)
        {
            ((Android.Views.InputMethods.InputMethodManager)GetSystemService(Context.InputMethodService)).HideSoftInputFromWindow(txtCid.WindowToken, 0);

            bool hasLac = int.TryParse(txtLac.Text, out int lac);
            if (hasLac)
            {
                // The LAC must fit 16 bits, 0 to 65535.
                if (lac < 0 || lac > 65535)
                {
                    MessageTools.ShowInfo(this, "Enter LAC between 0 to 65535.");
                    return;
                }
            }
            else if (!string.IsNullOrWhiteSpace(txtLac.Text))
            {
                MessageTools.ShowInfo(this, "Enter LAC between 0 to 65535.");
                return;
            }

            // Limits of 36 bits (68719476735, nine hex digits) with Is5G and 28 bits (268435455,
            // seven hex digits) otherwise, matching the Jio prompt in OnPostCreate.
            long max_CID = Is5G ? 0x000000FFFFFFFFF : 0x000000FFFFFFF;
            // Jio input is read as hex, so "1A2B3C4" is 27439044. Other operators use decimal.
            bool hasCid = IsJio ?
                long.TryParse(txtCid.Text, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out var cid) :
                long.TryParse(txtCid.Text, out cid);
            if (hasCid)
            {
                if (cid < 1 || cid > max_CID)
                {
                    MessageTools.ShowInfo(this, string.Format("Enter Cell ID between 1 to {0}.", max_CID));
                    return;
                }
            }
            else if (!string.IsNullOrWhiteSpace(txtCid.Text))
            {
                MessageTools.ShowInfo(this, string.Format("Enter Cell ID between 1 to {0}.", max_CID));
                return;
            }

            // At least one of the two fields must be present, since GetData's WHERE clause would
            // otherwise be empty.
            if (hasLac | hasCid)
            {
                var dialog = ProgressDialog.Show(this, "Please Wait...", "Loading...", true);
                // The query runs on a worker thread; after the await, the dialog is dismissed and
                // the text is set back on the UI thread.
                string result = await System.Threading.Tasks.Task.Run(() => GetData(hasLac ? lac : NA, hasCid ? cid : NA));
                dialog.Dismiss();
                txtResult.Text = result;
            }
            else
                MessageTools.ShowInfo(this, IsJio ? "Enter Cell ID." : "Enter LAC, Cell ID or both.");
        }

        /// <summary>
        /// Builds a WHERE clause from whichever values are not NA. With LAC 120 and CID 5001 it
        /// ends "[LAC] = 120 AND [CID] = 5001". Only numbers are inserted into the SQL.
        /// </summary>
        private string GetData(int lac, long cid)
        {
            string query = "SELECT Type, Lac, Cid, Address, Lat, Long FROM [Data] WHERE ";
            if (lac != NA)
                query += string.Format("[LAC] = {0}", lac);
            if (cid != NA)
            {
                if (lac != NA)
                    query += " AND ";
                query += string.Format("[CID] = {0}", cid);
            }

            // Load failure and an empty result return short messages in place of the formatted
            // report.
            if (!SqliteTools.GetTableFromFile(Global.FileName, query, out var data))
                return "Error loading database file.";

            if (data.Rows.Count == 0)
                return "No records found.";

            var sb = new System.Text.StringBuilder();
            sb.AppendFormat("Circle = {0}\nOperator = {1}\n\n", Global.Circle, Global.Operator);
            for (int i = 0; i < data.Rows.Count; i++)
            {
                var row = data.Rows[i];
                var type = (int)row[0];
                var rowLac = (int)row[1];
                // Is5G selects the CLR type used to unbox the Cid column; the unboxing throws if
                // the stored type differs.
                var rowCid = Is5G ? (long)row[2] : (int)row[2];

                // Jio rows show the Cell ID as zero-padded hex with no LAC, for example "404-45-"
                // then 7 or 9 hex digits. Other rows show prefix, LAC, "-", Cell ID and the type
                // suffix.
                if (IsJio)
                {
                    var s5G = Is5G ? "CGI: {0}{1:X9} (5G)\n\n" : "CGI: {0}{1:X7} (4G)\n\n";
                    sb.AppendFormat(s5G, Global.CgiPrefix, rowCid);
                }
                else
                    sb.AppendFormat("CGI: {0}{1}-{2}{3}\n\n", Global.CgiPrefix, rowLac, rowCid, CidTypes[type]);

                sb.AppendFormat("Address:\n{0}\n\n", row[3]);
                double lat = (double)row[4], lon = (double)row[5];

                // A latitude or longitude of exactly zero is treated as having no position, so no
                // map link is added.
                if (lat != 0 && lon != 0)
                    sb.AppendFormat("https://maps.google.com/maps?q={0},{1}\n\n", lat, lon);

                sb.Append("...\n\n");
            }
            return sb.ToString();
        }
    }
    /// <summary>
    /// Shared helpers for alert dialogs and toasts; every alert uses the static title.
    /// </summary>
    public static class MessageTools
    {
        /// <summary>
        /// Replaced by SetTitle in MainActivity.OnCreate, so later alerts use the app name.
        /// </summary>
        static string Title = "Elrania Computers";

        public static void SetTitle(string title)
        {
            Title = title;
        }

        public static void ShowInfo(Context context, string message)
        {
            // The OK handler does nothing itself; pressing the neutral button closes the dialog.
            using var alert = new AlertDialog.Builder(context)
                    .SetTitle(Title)
                    .SetMessage(message)
                    .SetNeutralButton("OK", (e, n) => { });
            using var dialog = alert.Create();
            dialog.Show();
        }

        public static void ShowToastShort(Context context, string text)
        {
            Toast.MakeText(context, text, ToastLength.Short).Show();
        }
        public static void ShowToastLong(Context context, string text)
        {
            Toast.MakeText(context, text, ToastLength.Long).Show();
        }
    }
}
