/*
 * Finds an existing folder by name. It looks first under the device's primary external storage
 * directory, then under a fixed list of alternative SD card mount points. It returns the first
 * directory that exists and also passes a test supplied by the caller.
 */
using System;
using System.IO;

namespace AndroidLib
{
    public static class PathInfo
    {
        /// <summary>
        /// These are the candidate mount roots, tried in this order for each folder name, so their
        /// order decides which match wins when several exist.
        /// </summary>
        private static readonly string[] ExternalStorage = {
            "/storage/sdcard",
            "/storage/sdcard1",
            "/storage/sdcard1/Android/data",
            "/storage/external_SD",
            "/storage/extSdCard",
            "/data/sdext2",
            "/ext_card",
            "/FAT",
            "/FAT/storage/extSdCard",
            "/HWUserData",
            "/LocalDisk",
            "/mnt/emmc",
            "/mnt/emmc/mnt/extSdCard",
            "/mnt/ext_card",
            "/mnt/ext_sd",
            "/mnt/ext_sdcard",
            "/mnt/ext_sdcard/Removable/SD",
            "/mnt/extern_sd",
            "/mnt/external_sd",
            "/mnt/external_sdcard",
            "/mnt/external1",
            "/mnt/extsd",
            "/mnt/extsd/mnt/sdcard/extStorages/SdCard",
            "/mnt/extSdCard",
            "/mnt/flash",
            "/mnt/flash/LocalDisk/sdcard/sd",
            "/mnt/nand",
            "/mnt/nand/mnt/extern_sd",
            "/mnt/sdcard/_ExternalSD",
            "/mnt/sdcard/_ExternalSD/HWUserData",
            "/mnt/sdcard/Android/data",
            "/mnt/sdcard/ext_sd",
            "/mnt/sdcard/ext_sd/data/sdext2",
            "/mnt/sdcard/external_sd",
            "/mnt/sdcard/external_sdcard",
            "/mnt/sdcard/extStorages/SdCard",
            "/mnt/sdcard/removable_sdcard",
            "/mnt/sdcard/SD_CARD",
            "/mnt/sdcard/sdcard1",
            "/mnt/sdcard/sdcard2",
            "/mnt/sdcard/tflash",
            "/mnt/sdcard2",
            "/mnt/sdcard2/Removable/MicroSD",
            "/mnt/sdcard-ext",
            "/Removable/MicroSD",
            "/Removable/SD",
            "/Removable/SD/OMN",
            "/sdcard/external_sd",
            "/sdcard/sd",
            "/sdcard1",
        }; //https://stackoverflow.com/questions/15084765/need-to-write-file-to-sd-card-path

        /// <summary>
        /// Folder names are tried in array order. The first combined path that exists and satisfies
        /// the predicate is returned. When nothing matches, it returns false with path set to an
        /// empty string, so an empty folderNames array always yields false.
        /// </summary>
        public static bool Find(string[] folderNames, Func<string, bool> predicate, out string path)
        {
            for (int i = 0; i < folderNames.Length; i++)
            {
                var p = System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, folderNames[i]);
                if (Directory.Exists(p) && predicate(p))
                {
                    path = p;
                    return true;
                }
            }
            // The second pass is name-major: every mount root is tried for the first name before
            // the second name is tried. For example, names {A, B} check /storage/sdcard/A, then
            // /storage/sdcard1/A and so on, before any B path.
            for (int i = 0; i < folderNames.Length; i++)
                for (int j = 0; j < ExternalStorage.Length; j++)
                {
                    var p = System.IO.Path.Combine(ExternalStorage[j], folderNames[i]);
                    if (Directory.Exists(p) && predicate(p))
                    {
                        path = p;
                        return true;
                    }
                }
            path = "";
            return false;
        }
    }
}
