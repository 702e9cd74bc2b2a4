/*
 * Runs as a Windows service that hosts a WCF ServiceHost for the extractor type. OnStart starts
 * StartHost on a new thread. StartHost creates and opens the host and stores it in the shared host
 * field, which OnStop later closes. If opening fails, the service stops itself.
 */
using System;
using System.ServiceModel;
using System.Threading;
using System.ComponentModel;
using Logger;
using System.Configuration;
using System.ServiceProcess;
using System.Runtime.CompilerServices;
namespace TextExtractorServiceHost
{
    public class TextExtractService : System.ServiceProcess.ServiceBase
    {
        #region Data Members

        private const String CLASS_NAME = "TextExtractService";
        /// <summary>
        /// Written by the StartHost thread and read by OnStop on the service thread. It stays null
        /// until StartHost reaches its assignment.
        /// </summary>
        ServiceHost host;
        String URI;
        private ExceptionLogger m_objLogFile = null;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region Constructor
        /// <summary>
        /// Default Constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TextExtractService()
        {
            this.m_objLogFile = new ExceptionLogger(TextExtractService.CLASS_NAME);
            InitializeComponent();
            // Read once at construction from the appSettings key "uri".
            this.URI = ConfigurationSettings.AppSettings["uri"];
        }
        #endregion
        #region Service Events
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnStart(string[] args)
        {
            // OnStart returns at once, so the service reports as started before the host is open.
            // Open failures surface only inside StartHost.
            new Thread(new ThreadStart(StartHost)).Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnStop()
        {
            try
            {
                // This covers a stop that comes before StartHost assigned the host, or after the
                // ServiceHost constructor threw.
                if (host != null)
                {
                    // A failing Close is logged below and not rethrown, so the stop still
                    // completes.
                    host.Close();
                }
            }
            catch (Exception exc)
            {
                this.m_objLogFile.LogError(TextExtractService.CLASS_NAME, "OnStop", exc);
            }
        }
        #endregion
        #region Member Function Used To Invoke Text Extractor Service
        [MethodImpl(MethodImplOptions.NoInlining)]
        void StartHost()
        {
            try
            {
                // No base addresses are passed, so the host's endpoints must come from the service
                // model configuration. WCF creates the service instances from the type.
                host = new ServiceHost(typeof(TextExtractorService.TextExtrator));
                host.Open();
            }
            catch (Exception exc)
            {
                // A failed open is logged and stops the service, so it does not report itself
                // as running while serving nothing.
                this.m_objLogFile.LogError(TextExtractService.CLASS_NAME, "StartHost", exc);
                this.Stop();
            }
        }
        #endregion
        #region Dispose Member Function
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "PrinoVexTextExtractorServiceEmail";
        }

        #endregion
    }
}
