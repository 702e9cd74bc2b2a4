/*
 * Registers the service with Windows when the installer helper processes this assembly.
 * RunInstaller(true) lets the install tooling find this class, and the constructor adds a process
 * installer and a service installer to Installers.
 */
using System;
using System.Configuration.Install;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
namespace TextExtractorServiceHost
{
    [RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        #region Data Members
        private const String CLASS_NAME = "ProjectInstaller";
        log4net.ILog m_objLogFile = null;
        #endregion

        #region Constructor
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectInstaller()
        {
            this.m_objLogFile = log4net.LogManager.GetLogger(CLASS_NAME);
            try
            {
                ServiceProcessInstaller processInstaller = new ServiceProcessInstaller();
                ServiceInstaller serviceInstaller = new ServiceInstaller();
                // LocalSystem needs no credentials, which is why the user name and password are
                // cleared.
                processInstaller.Account = ServiceAccount.LocalSystem;
                processInstaller.Username = null;
                processInstaller.Password = null;
                serviceInstaller.DisplayName = "PrinoVexTextExtractorEmail";
                serviceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
                // The ServiceName set here must equal the one set in
                // TextExtractService.InitializeComponent, or the registered service and the
                // running one will not match.
                serviceInstaller.ServiceName = "PrinoVexTextExtractorServiceEmail";
                Installers.Add(processInstaller);
                Installers.Add(serviceInstaller);
            }
            catch (Exception exc)
            {
                this.m_objLogFile.Error("ProjectInstaller->ProjectInstaller ErrorMsg:'" + exc.Message + "'");
            }
        }
        #endregion
    }
}
