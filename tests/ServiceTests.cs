/*
 * xUnit tests run the Windows service in process. OnStart and OnStop are invoked by reflection,
 * clients reach the service through a ChannelFactory at the "uri" app setting, and one test reads
 * the log4net file after a failed extraction. An installer test checks the installer's account,
 * start type and service name.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceProcess;
using System.Threading;
using TextExtractorService;
using TextExtractorServiceHost;
using Xunit;

public class ServiceTests
{
    static void Call(ServiceBase objService, String strEvent, params Object[] args)
    {
        // OnStart and OnStop are protected on ServiceBase, so they are looked up as non-public
        // instance methods and invoked with args.
        typeof(ServiceBase).GetMethod(strEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(objService, args);
    }

    [Fact]
    public void StartedServiceExtractsTextThenStops()
    {
        String strFile = Path.GetTempFileName();
        File.WriteAllText(strFile, "some text");
        TextExtractService objService = new TextExtractService();
        // The cast keeps the empty String[] as one argument; without it, params would take the
        // array as the whole argument list.
        Call(objService, "OnStart", (Object)new String[0]);
        ChannelFactory<ITextExtrator> objFactory = new ChannelFactory<ITextExtrator>(new BasicHttpBinding(), ConfigurationManager.AppSettings["uri"]);
        String strText = null;
        // Retries up to 50 times, 200 ms apart (about 10 s), while the host is not yet listening;
        // any reply, even an empty one, ends the loop.
        for (int i = 0; strText == null && i < 50; i++)
        {
            try { strText = objFactory.CreateChannel().ExtractText(strFile); }
            catch (CommunicationException) { Thread.Sleep(200); }
        }
        Call(objService, "OnStop");
        Assert.Equal("some text", strText);
    }

    [Fact]
    public void FailedOpenStopsTheService()
    {
        HttpListener objListener = new HttpListener();
        objListener.Prefixes.Add(ConfigurationManager.AppSettings["uri"] + "/");
        // Holding the URI prefix makes the service host's open fail; the loop then waits for its
        // private host field to reach Closed.
        objListener.Start();
        TextExtractService objService = new TextExtractService();
        Call(objService, "OnStart", (Object)new String[0]);
        FieldInfo objHost = typeof(TextExtractService).GetField("host", BindingFlags.NonPublic | BindingFlags.Instance);
        for (int i = 0; (objHost.GetValue(objService) as ServiceHost)?.State != CommunicationState.Closed && i < 50; i++)
        {
            Thread.Sleep(200);
        }
        objListener.Close();
        Assert.Equal(CommunicationState.Closed, ((ServiceHost)objHost.GetValue(objService)).State);
    }

    [Fact]
    public void MissingFileGivesEmptyTextAndLogsError()
    {
        Assert.Equal("", new TextExtrator().ExtractText("/no/such/file"));
        // ReadWrite sharing lets the log be read while log4net may still have it open for writing.
        using (StreamReader objReader = new StreamReader(new FileStream(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TextExtractorServiceHost.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
        {
            Assert.Contains("TextExtrator - TextExtrator->ExtractText ErrorMsg:'", objReader.ReadToEnd());
        }
    }
}

public class InstallerTests
{
    [Fact]
    public void InstallerRegistersTheNameTheServiceRunsUnder()
    {
        ProjectInstaller objInstaller = new ProjectInstaller();
        ServiceProcessInstaller objProcessInstaller = Assert.IsType<ServiceProcessInstaller>(objInstaller.Installers[0]);
        ServiceInstaller objService = Assert.IsType<ServiceInstaller>(objInstaller.Installers[1]);
        Assert.Equal(ServiceAccount.LocalSystem, objProcessInstaller.Account);
        Assert.Equal(ServiceStartMode.Automatic, objService.StartType);
        Assert.Equal(new TextExtractService().ServiceName, objService.ServiceName);
    }
}
