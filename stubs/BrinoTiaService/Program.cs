// Stand-in for the BrinoTia web service, which cannot be reached from here: hosts the one operation
// the suite calls, GetConfigAndUpdateTestCounter, at http://localhost:8731/BrinoTiaService.
// Usage: mono BrinoTiaService.exe <TaskConfig.xml to serve>
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Xml.Linq;

[ServiceContract]
public interface IBrinoTiaService
{
    [OperationContract]
    string GetConfigAndUpdateTestCounter(string version, string licenseKey);
}

[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
public class BrinoTiaServiceStub : IBrinoTiaService
{
    private readonly string configFile;
    private readonly Dictionary<string, int> testCounters = new Dictionary<string, int>();

    public BrinoTiaServiceStub(string configFile)
    {
        this.configFile = configFile;
    }

    /// <summary>
    /// Counts a test run for the licence key; returns the served configuration when its version
    /// differs from the caller's, else "".
    /// </summary>
    public string GetConfigAndUpdateTestCounter(string version, string licenseKey)
    {
        lock (testCounters)
        {
            int count;
            testCounters.TryGetValue(licenseKey, out count);
            testCounters[licenseKey] = ++count;
            Console.WriteLine("Test runs for {0}: {1}", licenseKey, count);
        }
        string xml = File.ReadAllText(configFile);
        return XElement.Parse(xml).Element("version").Value == version ? "" : xml;
    }

    static void Main(string[] args)
    {
        ServiceHost host = new ServiceHost(new BrinoTiaServiceStub(args[0]), new Uri("http://localhost:8731/BrinoTiaService"));
        host.AddServiceEndpoint(typeof(IBrinoTiaService), new BasicHttpBinding(), "");
        host.Open();
        Console.WriteLine("Listening on http://localhost:8731/BrinoTiaService");
        Thread.Sleep(Timeout.Infinite);
    }
}
