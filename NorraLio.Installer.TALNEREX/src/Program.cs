using System;
using NorraLio.Installer.Common;

namespace NorraLio.Installer.TALNEREX
{
    static class Program
    {
        /// <summary>
        /// The setup's start: the language dialog, then the wizard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            CommonInstallerStarter.StartInstaller(typeof(MainTalnerex));
        }
    }
}
