// Plain stand-in for the accounting program's executable (BraneliaAdm.exe, BraneliaFkt.exe,
// BraneliaFor.exe), which the add-on's RestoreDatabasePwd task starts with /PWDADM and judges by
// its exit code. The real program restores the database administrator's password in its own
// dialog; this one reports the request and exits 0. Any other command line is refused with exit
// code 1.
using System;

namespace AccountingProgram
{
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 1 && string.Compare(args[0], "/PWDADM", true) == 0)
            {
                Console.WriteLine("{0}: the database administrator's password was restored.", AppDomain.CurrentDomain.FriendlyName);
                return 0;
            }
            Console.Error.WriteLine("Usage: {0} /PWDADM", AppDomain.CurrentDomain.FriendlyName);
            return 1;
        }
    }
}
