// Plain stand-in for subinacl.exe as the installer calls it: "/file PATH /grant=SID=F" opens PATH to all users; Mono's registry keeps no access lists, so "/keyreg KEY" has nothing to grant.
using System;
using System.IO;
using Mono.Unix;

static class SubInAcl
{
    static int Main(string[] args)
    {
        if (args.Length != 3 || !args[2].StartsWith("/grant=") || !args[2].EndsWith("=F") || (args[0] != "/file" && args[0] != "/keyreg"))
        {
            Console.Error.WriteLine("usage: subinacl /file PATH | /keyreg KEY  /grant=SID=F");
            return 1;
        }
        string target = args[1].Replace('\\', Path.DirectorySeparatorChar), sid = args[2].Substring(7, args[2].Length - 9);
        if (args[0] == "/keyreg")
            Console.WriteLine(args[1] + ": no access list to change");
        else if (!File.Exists(target) && !Directory.Exists(target))
            Console.WriteLine(target + ": not found, skipped");
        else
        {
            // Full control: read and write for everyone, and entry into a folder
            UnixFileSystemInfo e = UnixFileSystemInfo.GetFileSystemEntry(target);
            e.FileAccessPermissions |= e.IsDirectory ? FileAccessPermissions.AllPermissions : FileAccessPermissions.DefaultPermissions;
            Console.WriteLine(target + ": full access for " + sid);
        }
        return 0;
    }
}
