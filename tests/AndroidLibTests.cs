/*
 * Checks the AndroidLib helpers: SqliteTools on throwaway SQLite files, PathInfo.Find on folders
 * made under mounts and primary storage, the parsers and lookups of Network, CircleOperator and
 * IntEx, and MessageTools through the text Device.Screen renders. Classes that touch the disk
 * clean up in Dispose, which xUnit calls after each test on its own instance, so every test starts
 * from fresh names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Runtime;
using AndroidLib;
using CDRLib.Shared;
using Mono.Data.Sqlite;
using Xunit;

/// <summary>
/// The rules that AndroidLib's calls rest on, grouped by class.
/// </summary>
public class SqliteToolsTests : IDisposable
{
    /// <summary>
    /// Each test instance gets a new Guid-named path; File.Delete in Dispose does not throw if
    /// Create was never called.
    /// </summary>
    readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

    public void Dispose() => File.Delete(file);

    /// <summary>
    /// Opening a SQLite connection creates the file if it is missing, and the string runs as one
    /// command, so tests chain statements with semicolons.
    /// </summary>
    void Create(string sql)
    {
        using var connection = new SqliteConnection("Data Source=" + file);
        connection.Open();
        using var command = new SqliteCommand(sql, connection);
        command.ExecuteNonQuery();
    }

    [Fact]
    public void MissingFile_FailsWithoutCreatingIt()
    {
        // For a missing file both calls give false and names stays null; passing also shows the
        // throwing action was never run.
        Assert.False(SqliteTools.GetTableNamesFromFile(file, out var names));
        Assert.Null(names);
        Assert.False(SqliteTools.FileAction(file, "Data", t => throw new Exception("no table")));
        Assert.False(File.Exists(file));
    }

    [Fact]
    public void TableNames_LeaveOutSqliteSequence_AndNameTablesEvenWithBracketsOrSelect()
    {
        // The quote, bracket and space test the name quoting, and the AUTOINCREMENT inserts make
        // SQLite add sqlite_sequence, which must not be listed.
        Create("CREATE TABLE \"Odd] [Name\" (Id INTEGER PRIMARY KEY AUTOINCREMENT); INSERT INTO \"Odd] [Name\" DEFAULT VALUES; INSERT INTO \"Odd] [Name\" DEFAULT VALUES");
        Assert.True(SqliteTools.GetTableNamesFromFile(file, out var names));
        Assert.Equal(new[] { "Odd] [Name" }, names);
        var rows = 0;
        Assert.True(SqliteTools.FileAction(file, names[0], t => rows = t.Rows.Count));
        Assert.Equal(2, rows);

        // A second table whose name begins with Select is still read, giving its one row.
        Create("CREATE TABLE Selections (Id INT); INSERT INTO Selections VALUES (1)");
        Assert.True(SqliteTools.FileAction(file, "Selections", t => rows = t.Rows.Count));
        Assert.Equal(1, rows);
    }

    [Fact]
    public void FileWithNoTables_CountsAsFailure()
    {
        Create("PRAGMA user_version = 1");
        Assert.False(SqliteTools.GetTableNamesFromFile(file, out var names));
        Assert.Empty(names);
    }
}

public class PathInfoTests : IDisposable
{
    readonly string name = "PathInfoTest-" + Guid.NewGuid();
    readonly List<string> made = new List<string>();

    /// <summary>
    /// The device variable is set before Device.Folder is read, and that folder is listed first so
    /// Dispose removes it last.
    /// </summary>
    public PathInfoTests()
    {
        Environment.SetEnvironmentVariable("ANDROID_DEVICE", Path.Combine(Path.GetTempPath(), "device-" + Guid.NewGuid()));
        made.Add(Device.Folder);
    }

    /// <summary>
    /// Records the mount only if this call creates it, so mounts that already existed are kept, and
    /// always records the new folder.
    /// </summary>
    string Folder(string mount, string folderName)
    {
        if (!Directory.Exists(mount))
            made.Add(mount);
        var path = Path.Combine(mount, folderName);
        made.Add(Directory.CreateDirectory(path).FullName);
        return path;
    }

    public void Dispose()
    {
        // Newest first, so a folder goes before its mount; the lazy Exists filter skips paths
        // already removed with a parent.
        foreach (var path in Enumerable.Reverse(made).Where(Directory.Exists))
            Directory.Delete(path, true);
    }

    [Fact]
    public void Find_TriesThePrimaryStorage_ThenEachNameOnEveryMount()
    {
        string[] names = { name + "A", name + "B" };
        // /mnt/emmc comes before /mnt/sdcard2 among the mounts, but the earlier name wins.
        Folder("/mnt/emmc", names[1]);
        var onCard = Folder("/mnt/sdcard2", names[0]);
        Assert.True(PathInfo.Find(names, p => true, out var path));
        Assert.Equal(onCard, path);

        // Primary storage wins even though it holds only the later name, so it is tried before the
        // name order on the mounts.
        var primary = Folder(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, names[1]);
        Assert.True(PathInfo.Find(names, p => true, out path));
        Assert.Equal(primary, path);

        // When the predicate refuses every candidate, Find gives false and an empty string, not
        // null.
        Assert.False(PathInfo.Find(names, p => false, out path));
        Assert.Equal("", path);
    }
}

public class NetworkTests
{
    /// <summary>
    /// Length counts the digits read: 404-86 uses 5. For 405854, the two digits 85 give no match,
    /// so 854 is read and 6 are used; 405254 stops at 25 after 5 digits.
    /// </summary>
    [Theory]
    [InlineData("40486", Circle.KA, Operator.VODAFONE, 5)]
    [InlineData("405854", Circle.AP, Operator.JIO, 6)]
    [InlineData("405254", Circle.AP, Operator.TATA, 5)]
    public void TryParse_ReadsTwoDigitMncsBeforeThreeDigitOnes(string code, int circle, int @operator, int length)
    {
        Assert.True(Network.TryParse(code, out var network, out var read));
        Assert.Equal((circle, @operator, length), (network.Circle, network.Operator, read));
    }

    /// <summary>
    /// Each gives a null network and length 0: 405 with 86 names no network, 310 is not Indian,
    /// four digits are too short, and null is refused.
    /// </summary>
    [Theory]
    [InlineData("40586")]
    [InlineData("31086")]
    [InlineData("4048")]
    [InlineData(null)]
    public void TryParse_RefusesWhatNamesNoIndianNetwork(string code)
    {
        Assert.False(Network.TryParse(code, out var network, out var length));
        Assert.Equal((null, 0), (network, length));
    }
}

public class CircleOperatorTests
{
    [Fact]
    public void Get_GivesOneInstanceAPair_NamedInFull()
    {
        // A repeated pair gets the same cached object and another operator a different one;
        // ToString joins the full names with a comma.
        var pair = CircleOperator.Get(Circle.MP, Operator.TATA);
        Assert.Same(pair, CircleOperator.Get(Circle.MP, Operator.TATA));
        Assert.NotEqual(pair, CircleOperator.Get(Circle.MP, Operator.JIO));
        Assert.Equal("Madhya Pradesh & Chhattisgarh, Tata Docomo", pair.ToString());
    }
}

public class IntExTests
{
    [Fact]
    public void Parse_ReadsDecimalAndHex_WholeOrSlice()
    {
        // The slice forms take a start and a length: 405854 from 3 for 3 is 854, and so is x405854
        // from 4 for 3.
        Assert.Equal(405, IntEx.Parse("405"));
        Assert.Equal(854, IntEx.Parse("405854", 3, 3));
        Assert.True(IntEx.TryParse("0", out var n) && n == 0);
        Assert.True(IntEx.TryParse("x405854", 4, 3, out n) && n == 854);
        // Hex takes either case; eight F digits fill all 32 bits and read as -1, and a zero-length
        // slice reads as 0, while a whole empty string fails below.
        Assert.True(IntEx.TryParseHex("1a2B", out n) && n == 0x1A2B);
        Assert.True(IntEx.TryParseHex("FFFFFFFF", out n) && n == -1);
        Assert.True(IntEx.TryParseHex("xFfz", 1, 2, out n) && n == 0xFF);
        Assert.True(IntEx.TryParseHex("x", 1, 0, out n) && n == 0);
    }

    [Fact]
    public void TryParse_FailsWithZero()
    {
        // A failure sets the out value to 0. The slice of 4-05 from 1 for 2 is -0, so a sign is
        // refused, and g is no hex digit in either case.
        Assert.False(IntEx.TryParse("40a", out var n));
        Assert.Equal(0, n);
        Assert.False(IntEx.TryParse("4-05", 1, 2, out n));
        Assert.Equal(0, n);
        Assert.False(IntEx.TryParseHex("", out n));
        Assert.False(IntEx.TryParseHex("1G", out n));
        Assert.Equal(0, n);
        Assert.False(IntEx.TryParseHex("1g", 0, 2, out n));
        Assert.Equal(0, n);
    }
}

public class MessageToolsTests
{
    [Fact]
    public void ShowInfo_TitlesItsDialogWithTheAppName()
    {
        AndroidLib.MessageTools.SetAppName("Tower Finder");
        AndroidLib.MessageTools.ShowInfo(new Context(), "Saved.");
        Assert.Contains("dialog: Tower Finder\n  Saved.\n  [OK]", Device.Screen());
    }
}
