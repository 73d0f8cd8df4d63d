/*
 * Drives the app as a user would. Device.Launch starts it from MainActivity's assembly,
 * Device.Touch runs text commands such as pick, tap, type, check, ok and menu, and each check
 * reads the text Device.Screen renders. Every test points ANDROID_DEVICE at a new temp folder and
 * builds database folders in its sdcard, naming each SQLite file through MainActivity's private
 * GetDatabaseFileNameEnc by reflection. Tests run one at a time because the environment variable
 * belongs to the whole process and Device holds the running activity.
 */
using System;
using System.IO;
using System.Reflection;
using Android.Runtime;
using Android.Widget;
using Mobile_Tower_Cell_ID_Info;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The app's jobs, started and touched as the Device does, on device folders made here.
/// </summary>
public class AppTests : IDisposable
{
    /// <summary>
    /// These are spinner positions the tests pick, and also the circle and operator passed when
    /// naming files; position 10 shows as Karnataka and 13 as Vodafone.
    /// </summary>
    const int KA = 10, AP = 1, VODAFONE = 13, JIO = 16;

    readonly string device = Path.Combine(Path.GetTempPath(), "device-" + Guid.NewGuid());
    readonly string sdcard;

    public AppTests()
    {
        Environment.SetEnvironmentVariable("ANDROID_DEVICE", device);
        // Database folders go under sdcard in this device folder, where the launched app finds
        // them in these tests.
        sdcard = Path.Combine(device, "sdcard");
    }

    public void Dispose()
    {
        // Pooled SQLite connections may still hold database files open, which could stop the
        // recursive delete.
        SqliteConnection.ClearAllPools();
        Directory.Delete(device, true);
    }

    /// <summary>
    /// A database folder whose Checksum.txt gives the release, holding one file a (circle, operator).
    /// </summary>
    string Database(string folder, string release, params (int circle, int @operator)[] files)
    {
        var path = Path.Combine(sdcard, folder);
        Directory.CreateDirectory(path);
        // The first line is fixed, and each of the next four puts one release character after a
        // letter: 2403 gives x2, y4, z0 and w3.
        File.WriteAllText(Path.Combine(path, "Checksum.txt"), $"11213141\nx{release[0]}\ny{release[1]}\nz{release[2]}\nw{release[3]}\n");
        var getName = typeof(MainActivity).GetMethod("GetDatabaseFileNameEnc", BindingFlags.NonPublic | BindingFlags.Instance);
        // An ordinal compare of four digits orders releases by year, then month: 2403 and later
        // get a BIGINT Cid, and 2312 gets INT.
        var cid = string.CompareOrdinal(release, "2403") >= 0 ? "BIGINT" : "INT";
        foreach (var (circle, @operator) in files)
        {
            // The private method runs on a fresh MainActivity, so file names follow the app's own
            // rule for circle, operator and release.
            var name = (string)getName.Invoke(new MainActivity(), new object[] { circle, @operator, release });
            using var connection = new SqliteConnection("Data Source=" + Path.Combine(path, name));
            connection.Open();
            // Types 1 and 3 share LAC 1234 and show as 2G and 4G in the search test; the type 4
            // row with LAC 7 is the one the Jio test finds.
            using var command = new SqliteCommand($"CREATE TABLE Data (Type INT, Lac INT, Cid {cid}, Address TEXT, Lat DOUBLE, Long DOUBLE);" +
                "INSERT INTO Data VALUES (1, 1234, 56789, 'MG Road', 12.5, 77.25), (3, 1234, 56790, 'Fort', 0, 0), (4, 7, @jio, 'Hyderabad', 17.5, 78.5)", connection);
            // The Jio cell id is bound as a number, and the Jio test types it as hex 1a2b3c4.
            command.Parameters.AddWithValue("@jio", 0x1A2B3C4);
            command.ExecuteNonQuery();
        }
        return path;
    }

    /// <summary>
    /// Runs the commands in order and returns the screen after the last one only, so a check sees
    /// the final state.
    /// </summary>
    static string Touch(params string[] commands)
    {
        foreach (var command in commands)
            Device.Touch(command);
        return Device.Screen();
    }

    static string Launch()
    {
        // A second launch in the same test keeps the device folder, so what the app saved survives
        // for the restore tests.
        Device.Launch(typeof(MainActivity).Assembly);
        return Device.Screen();
    }

    [Fact]
    public void Launch_ShowsListsAndTheMissingFolder()
    {
        // With nothing saved, both lists start at position 0, Unknown, of 24 circles and 17
        // operators.
        var screen = Launch();
        Assert.Contains("spCircle: Unknown (0 of 24)", screen);
        Assert.Contains("spOperator: Unknown (0 of 17)", screen);
        Assert.Contains("'Cell ID Database' folder not found", screen);
    }

    [Fact]
    public void Launch_RestoresTheSavedChoiceAndPath()
    {
        // Only the nested folder is a database folder at first, so the search finds that one.
        Directory.CreateDirectory(Path.Combine(sdcard, "Cell ID Database"));
        Database("Cell ID Database/Cell ID Database", "2403", (KA, VODAFONE));
        // No dialog means the nested folder was found and accepted.
        Assert.DoesNotContain("dialog", Launch());
        // The next launch brings back what was chosen before this successful Next.
        Assert.Contains("== Enter Cell ID ==", Touch($"pick spCircle {KA}", $"pick spOperator {VODAFONE}", "tap btnNext"));

        // Now the first folder name holds a refused release: the saved path still wins.
        Database("Cell ID Database", "1812", (KA, VODAFONE));
        // Positions 10 and 13 come back, and Next still opens, so the refused 1812 folder is not
        // used.
        var screen = Launch();
        Assert.Contains("spCircle: Karnataka (10 of 24)", screen);
        Assert.Contains("spOperator: Vodafone (13 of 17)", screen);
        Assert.Contains("== Enter Cell ID ==", Touch("tap btnNext"));
    }

    [Fact]
    public void MccMnc_SwapsTheListsAndRestoresTheSavedNetwork()
    {
        Database("Cell ID Database", "2403", (AP, JIO));
        Launch();
        // Checking swaps the labels and lists: there are two MCCs, with 86 MNCs for 404 and 140
        // once 405, at position 1, is picked.
        var screen = Touch("check cbMccMnc");
        Assert.Contains("tvLabel1: Mobile Country Code (MCC)", screen);
        Assert.Contains("tvLabel2: Mobile Network Code (MNC)", screen);
        Assert.Contains("spCircle: 404 (0 of 2)", screen);
        Assert.Contains("spOperator: 1 (0 of 86)", screen);
        screen = Touch("pick spCircle 1");
        Assert.Contains("spOperator: 1 (0 of 140)", screen);

        // Unchecking brings back the circle and operator lists at position 0; the MCC and MNC
        // chosen are not carried over.
        screen = Touch("check cbMccMnc");
        Assert.Contains("tvLabel1: Circle", screen);
        Assert.Contains("spCircle: Unknown (0 of 24)", screen);
        Assert.Contains("spOperator: Unknown (0 of 17)", screen);

        // 405-854 is Andhra Pradesh Jio, at position 107 of 405's MNCs.
        Touch("check cbMccMnc", "pick spCircle 1", "pick spOperator 107");
        Assert.Contains("== Enter Cell ID ==", Touch("tap btnNext"));
        // The relaunch restores the checkbox and both positions: 1 for 405 and 107 for 854.
        screen = Launch();
        Assert.Contains("cbMccMnc: [x]", screen);
        Assert.Contains("spCircle: 405 (1 of 2)", screen);
        Assert.Contains("spOperator: 854 (107 of 140)", screen);
    }

    [Fact]
    public void Next_RefusesWhatCannotBeOpened()
    {
        var folder = Database("Cell ID Database", "2403", (AP, JIO));
        Launch();
        // Each dialog is closed with ok before the next command. An Unknown circle is refused
        // first, then an Unknown operator.
        Assert.Contains("Select Circle", Touch("tap btnNext"));
        Assert.Contains("Select Operator", Touch("ok", $"pick spCircle {KA}", "tap btnNext"));
        // Delhi has no BSNL.
        Assert.Contains("Invalid Circle, Operator or both.", Touch("ok", "pick spCircle 5", "pick spOperator 3", "tap btnNext"));
        // The folder holds only the Andhra Pradesh Jio file, so Karnataka Vodafone finds none,
        // whether picked by list or by MCC and MNC.
        Assert.Contains("Database file not found.", Touch("ok", $"pick spCircle {KA}", $"pick spOperator {VODAFONE}", "tap btnNext"));
        // 404-86, at position 73 of 404's MNCs, is Karnataka Vodafone.
        Assert.Contains("Database file not found.", Touch("ok", "check cbMccMnc", "pick spOperator 73", "tap btnNext"));

        // A Checksum.txt cut short makes the folder invalid; rewriting it for 1910 gets that
        // release refused, with the minimum named.
        File.WriteAllText(Path.Combine(folder, "Checksum.txt"), "11\nx\n");
        Assert.Contains("Selected database folder is invalid.", Touch("ok", "tap btnNext"));
        Database("Cell ID Database", "1910", (KA, VODAFONE));
        Assert.Contains("Use database of November 2019 or higher.", Touch("ok", "tap btnNext"));
    }

    [Fact]
    public void Search_ChecksTheFieldsAndShowsTheTower()
    {
        Database("Cell ID Database", "2312", (KA, VODAFONE));
        Launch();
        Touch($"pick spCircle {KA}", $"pick spOperator {VODAFONE}", "tap btnNext");
        // Both fields empty are refused first; then 65536, one over the LAC range, and 12a, not a
        // number, get the same message.
        Assert.Contains("Enter LAC, Cell ID or both.", Touch("tap btnSearch"));
        Assert.Contains("Enter LAC between 0 to 65535.", Touch("ok", "type txtLac 65536", "tap btnSearch"));
        Assert.Contains("Enter LAC between 0 to 65535.", Touch("ok", "type txtLac 12a", "tap btnSearch"));
        // Typing nothing clears a field. The Cell ID must be 1 to 2^28-1, so 268435456 and 0 are
        // both refused.
        Assert.Contains("Enter Cell ID between 1 to 268435455.", Touch("ok", "type txtLac", "type txtCid 268435456", "tap btnSearch"));
        Assert.Contains("Enter Cell ID between 1 to 268435455.", Touch("ok", "type txtCid 0", "tap btnSearch"));

        // A LAC alone lists every row with that LAC, each as a CGI of MCC, MNC, LAC and Cell ID,
        // with its network type and address.
        var screen = Touch("ok", "type txtLac 1234", "type txtCid", "tap btnSearch");
        Assert.Contains("Circle = Karnataka\n  Operator = Vodafone", screen);
        Assert.Contains("CGI: 404-86-1234-56789 (2G)\n  \n  Address:\n  MG Road\n  \n  https://maps.google.com/maps?q=12.5,77.25", screen);
        Assert.Contains("CGI: 404-86-1234-56790 (4G)\n  \n  Address:\n  Fort\n  \n  ...", screen);
        // A Cell ID alone matches only that cell; once LAC 1 is added, no row matches both.
        screen = Touch("type txtLac", "type txtCid 56790", "tap btnSearch");
        Assert.Contains("56790", screen);
        Assert.DoesNotContain("56789", screen);
        Assert.Contains("txtResult: No records found.", Touch("type txtLac 1", "tap btnSearch"));
    }

    /// <summary>
    /// Jio ids are typed in hex with the LAC field disabled. The 2312 database takes 7 digits, so
    /// hex 10000000, which is 268435456, is one over 0xFFFFFFF; the 2403 database takes 9, so hex
    /// 1000000000, which is 68719476736, is one over 2^36-1.
    /// </summary>
    [Theory]
    [InlineData("2312", "Enter last 7 digits as Cell ID.", "10000000", "Enter Cell ID between 1 to 268435455.")]
    [InlineData("2403", "For 5G enter last 9 digits as Cell ID.", "1000000000", "Enter Cell ID between 1 to 68719476735.")]
    public void Search_TakesJioCellIdsInHex(string release, string hint, string tooLong, string refused)
    {
        Database("Cell ID Database", release, (AP, JIO));
        Launch();
        var screen = Touch($"pick spCircle {AP}", $"pick spOperator {JIO}", "tap btnNext");
        Assert.Contains("txtLac:  (disabled)", screen);
        Assert.Contains(hint, screen);
        Assert.Contains(refused, Touch("ok", "type txtCid " + tooLong, "tap btnSearch"));
        // With the LAC disabled, an empty Cell ID gets its own message.
        Assert.Contains("Enter Cell ID.", Touch("ok", "type txtCid", "tap btnSearch"));
        screen = Touch("ok", "type txtCid 1a2b3c4", "tap btnSearch");
        // The 2403 database shows the id padded to 9 hex digits as 5G, the 2312 one shows it
        // unpadded as 4G, and neither shows a LAC.
        Assert.Contains(release == "2403" ? "CGI: 405-854-001A2B3C4 (5G)" : "CGI: 405-854-1A2B3C4 (4G)", screen);
    }

    [Fact]
    public void Menu_HandsOnTheResult()
    {
        Database("Cell ID Database", "2403", (KA, VODAFONE));
        Launch();
        Touch($"pick spCircle {KA}", $"pick spOperator {VODAFONE}", "tap btnNext", "type txtCid 56789", "tap btnSearch");
        // The result is read from the running activity, since the screen indents its lines.
        var result = Device.Current.FindViewById<TextView>(Resource.Id.txtResult).Text;
        Assert.Contains("404-86-1234-56789", result);
        // The screen indents every later line of a value like its first, and a nested intent extra
        // sits two spaces deeper.
        string Shown(string indent) => result.Replace("\n", "\n" + indent);

        // Copy Details puts the whole result on the clipboard and shows a toast. WhatsApp sends it
        // as plain text to that package, and Share wraps the same SEND in a chooser titled Share.
        var screen = Touch("menu Copy Details");
        Assert.Contains("clipboard: " + Shown("  "), screen);
        Assert.Contains("toast: Details copied.", screen);
        Assert.Contains("handed on: android.intent.action.SEND to com.whatsapp as text/plain\n" +
            "  android.intent.extra.TEXT: " + Shown("  "), Touch("menu WhatsApp"));
        Assert.Contains("handed on: android.intent.action.CHOOSER\n  android.intent.extra.TITLE: Share\n" +
            "  android.intent.extra.INTENT: android.intent.action.SEND as text/plain\n" +
            "    android.intent.extra.TEXT: " + Shown("    "), Touch("menu Share"));
    }

    [Fact]
    public void Exit_ClosesTheApp()
    {
        Launch();
        // With no database, the launch leaves the missing-folder dialog open, so ok closes it
        // before the menu.
        Assert.Contains("(home screen: the app is closed)", Touch("ok", "menu Exit"));
        Assert.Null(Device.Current);
    }
}
