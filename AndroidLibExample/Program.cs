// AndroidLib example: a SQLite file's tables with the row count of each, and the network that a
// code of MCC and MNC digits names.
using System;
using AndroidLib;
using CDRLib.Shared;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.WriteLine("Usage: mono AndroidLibExample.exe FILE MCCMNC");
            return 2;
        }

        var file = args[0];
        if (SqliteTools.GetTableNamesFromFile(file, out var tableNames))
        {
            foreach (var name in tableNames)
                SqliteTools.FileAction(file, name, table => Console.WriteLine($"{name}: {table.Rows.Count} rows"));
        }
        else
            Console.WriteLine(tableNames == null ? $"{file}: not found, or not a SQLite database." : $"{file}: no tables.");

        var code = args[1];
        if (Network.TryParse(code, out var network))
            Console.WriteLine($"{code}: {CircleOperator.Get(network.Circle, network.Operator)}");
        else
            Console.WriteLine($"{code}: no network has this code.");
        return 0;
    }
}
