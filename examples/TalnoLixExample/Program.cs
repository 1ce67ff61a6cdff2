// The libraries' example: one TalnoLix scan for the licence key given, then the report history.
// Usage: mono TalnoLixExample.exe <licence key>
using System;
using System.Text.RegularExpressions;
using TalnoLix;

class Program
{
    static void Main(string[] args)
    {
        TalnoLixIntegration talnoLix = new TalnoLixIntegration();
        talnoLix.TalnoLixReportProgressUpdated += (task, progress) => Console.WriteLine("{0}: {1}%", task, progress);
        talnoLix.TalnoLixReportCreated += reportXml => Console.WriteLine(reportXml);
        talnoLix.TalnoLixReportCrashed += errorMsg => Console.WriteLine("Crashed: " + errorMsg);
        talnoLix.StartAndGetXMLFile(args[0]);

        string reports = talnoLix.GetReports(5, false);
        Console.WriteLine(reports);
        // The list is newest first; its paths carry '@' for '\'.
        Match newest = Regex.Match(reports, "Path: '([^']*)'");
        if (newest.Success)
        {
            Console.WriteLine(talnoLix.GetReportXml(newest.Groups[1].Value.Replace("@", "\\")));
        }
    }
}
