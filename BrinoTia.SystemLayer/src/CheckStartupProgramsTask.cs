/*
 * Rates the startup list by how many entries are enabled, checked against two configured limits,
 * and lets the caller switch one entry on or off through the manager. Switching does not refresh
 * StartupPrograms or Status until Execute runs again.
 */
using System.Collections.Generic;
using System.Linq;
using BrinoTia.Infrastructure.Utilities;

namespace BrinoTia.SystemLayer
{
    /// <summary>
    /// Startup programs check, rated by how many are enabled.
    /// </summary>
    public class CheckStartupProgramsTask : Task
    {
        public List<StartupProgram> StartupPrograms { get; set; }

        public override void Execute()
        {
            StartupPrograms = BrinoTiaManager.GetStartupProgramList();
            Status = RateAtMost(StartupPrograms.Count(program => program.IsEnabled), TaskConfigKeys.STARTUP_PROGRAM_MIN_NUMBER, TaskConfigKeys.STARTUP_PROGRAM_MAX_NUMBER);
        }

        public void ChangeStatusOfStartupProgram(StartupProgram program, bool isEnabled)
        {
            BrinoTiaManager.ChangeStartupProgramStatus(program, isEnabled);
        }
    }
}
