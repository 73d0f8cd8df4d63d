/*
 * Small Android helpers: a modal alert titled with a settable application name, a long toast, and
 * error or info log lines, all written under one fixed log tag.
 */
using System.IO;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace AndroidLib
{
    public static class MessageTools
    {
        private static readonly string Tag = "KC";
        private static string AppName = "Elrania Computers";

        public static void SetAppName(string s) => AppName = s;

        public static void ShowInfo(Context context, string s)
        {
            // The OK button's handler is empty, so tapping it just closes the dialog.
            using var builder = new AlertDialog.Builder(context).SetMessage(s).SetTitle(AppName).SetNeutralButton("OK", (i, j) => { });
            using var alertDialog = builder.Create();
            alertDialog.Show();
        }

        public static void ShowToast(Context context, string s) => Toast.MakeText(context, s, ToastLength.Long).Show();

        public static void LogError(string s) => Log.WriteLine(LogPriority.Error, Tag, s);
        public static void LogInfo(string s) => Log.WriteLine(LogPriority.Info, Tag, s);
    }
}
