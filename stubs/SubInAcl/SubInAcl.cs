// Plain stand-in for subinacl.exe as the installer calls it: "/file PATH /grant=SID=F" opens PATH to all users, "=W" lets all
// users add files to a folder but replace none of another's (the sticky bit); Mono's registry keeps no access lists, so "/keyreg KEY" has nothing to grant.
using System;
using System.IO;
using Mono.Unix;

static class SubInAcl
{
    static int Main(string[] args)
    {
        if (args.Length != 3 || !args[2].StartsWith("/grant=") || "FWR".IndexOf(args[2][args[2].Length - 1]) < 0 || (args[0] != "/file" && args[0] != "/keyreg"))
        {
            Console.Error.WriteLine("usage: subinacl /file PATH | /keyreg KEY  /grant=SID=F|W|R");
            return 1;
        }
        string target = args[1].Replace('\\', Path.DirectorySeparatorChar), sid = args[2].Substring(7, args[2].Length - 9);
        if (args[0] == "/keyreg")
            Console.WriteLine(args[1] + ": no access list to change");
        else if (!File.Exists(target) && !Directory.Exists(target))
            Console.WriteLine(target + ": not found, skipped");
        else if (args[2].EndsWith("=W"))
        {
            UnixFileSystemInfo e = UnixFileSystemInfo.GetFileSystemEntry(target);
            e.Protection |= Mono.Unix.Native.FilePermissions.ACCESSPERMS | Mono.Unix.Native.FilePermissions.S_ISVTX;
            Console.WriteLine(target + ": write access for " + sid);
        }
        else if (args[2].EndsWith("=F"))
        {
            // Full control: read and write for everyone, and entry into a folder
            UnixFileSystemInfo e = UnixFileSystemInfo.GetFileSystemEntry(target);
            e.FileAccessPermissions |= e.IsDirectory ? FileAccessPermissions.AllPermissions : FileAccessPermissions.DefaultPermissions;
            Console.WriteLine(target + ": full access for " + sid);
        }
        return 0;
    }
}
