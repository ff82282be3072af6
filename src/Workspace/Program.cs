/*
 * Entry point: it prepares resources, enables visual styles, validates the Launcher type against
 * its license provider, then runs MainForm until that form closes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Resources;

namespace Workspace
{
    [LicenseProvider(typeof(x.LicenseKeyProvider))]

    static class Launcher
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main()
        {
            ResourceLoader.EnsureInitialized();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // This throws LicenseException when x.LicenseKeyProvider grants no valid license, so
            // MainForm opens only after the check passes.
            LicenseManager.Validate(typeof(Launcher));
            Application.Run(new MainForm());
        }


        /// <summary>
        /// This runs before Main, so EnsureInitialized is first called here and then again in Main.
        /// </summary>
        static Launcher()
        {
            ResourceLoader.EnsureInitialized();
            b.Bootstrap.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CanRun()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckLicense()
        {
            return true;
        }
    }
}
