// Stand-in of Android, not Android itself: the device's launcher and touchscreen. It starts the
// app's MainLauncher activity, then reads one command a line from standard input (tap ID,
// type ID TEXT, pick ID POSITION, check ID, menu TITLE, ok, back, quit) and prints the screen
// after each.
using System;
using System.Reflection;
using Android.Runtime;

static class Program
{
    static int Main()
    {
        try
        {
            Device.Launch(Assembly.Load("MobileTowerCellIDInfo"));
            Console.Write(Device.Screen());
            for (string line; Device.Current != null && (line = Console.ReadLine()) != null && line.Trim() != "quit";)
            {
                if (line.Trim() == "")
                    continue;
                Console.WriteLine("> " + line);
                try
                {
                    Device.Touch(line);
                }
                catch (ArgumentException e)
                {
                    Console.WriteLine(e.Message);
                }
                Console.Write(Device.Screen());
            }
            return 0;
        }
        catch (Exception e)
        {
            Console.WriteLine("The app has stopped: " + e);
            return 1;
        }
    }
}
