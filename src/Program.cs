/*
 * Builds the service instance and, when started from an interactive session, installs or
 * uninstalls this executable as a Windows service according to the command-line argument.
 * Otherwise it hands the instance to the service control manager. Any exception is logged with
 * only its message and is not rethrown, so the process ends quietly.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Configuration.Install;

namespace TextExtractorServiceHost
{
    static class Program
    {
        #region Data Members
        private const String CLASS_NAME = "Program";
        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Main(string[] args)
        {
            log4net.ILog objLogFile = log4net.LogManager.GetLogger(Program.CLASS_NAME);
            try
            {
                // The instance is created before the branch, so its constructor (logger setup,
                // config read) also runs on the install and uninstall paths.
                ServiceBase[] ServicesToRun = { new TextExtractService() };

                if(Environment.UserInteractive)
                {
                    // Arguments are joined with no separator, so the flag must be the only
                    // argument: "--install x" becomes "--installx", which matches nothing, and no
                    // arguments give "", which falls to default.
                    switch (String.Concat(args))
                    {
                        case "--install":
                            ManagedInstallerClass.InstallHelper(new string[] { System.Reflection.Assembly.GetExecutingAssembly().Location });
                            break;
                        case "--uninstall":
                            // The "/u" switch makes the installer helper uninstall the assembly at
                            // this path instead of installing it.
                            ManagedInstallerClass.InstallHelper(new String[] { "/u", System.Reflection.Assembly.GetExecutingAssembly().Location });
                            break;
                        default:
                            //do nothing;
                            break;
                    }
                }
                else
                {
                    ServiceBase.Run(ServicesToRun);
                }

            }
            catch (Exception exc)
            {
                objLogFile.Error("Program->Main ErrorMsg:'" + exc.Message + "'");
            }
        }
    }
}
