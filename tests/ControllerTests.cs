using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrinoTia.Controller;
using BrinoTia.SystemLayer;
using log4net;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// TaskSelectionController's public calls, as a caller uses them.
    /// </summary>
    public class ControllerTests : SandboxTest
    {
        private readonly TaskSelectionController controller = new TaskSelectionController(LogManager.GetLogger(typeof(ControllerTests)));

        private static List<Task> AllTasks()
        {
            return new List<Task> { new OSSystemInfoTask(), new AntivirusTask(), new CheckTempFileTask(), new CheckStartupProgramsTask(), new CheckHardDiskTask(), new VirtualMemoryTask(), new SystemBackupTask() };
        }

        [Fact]
        public void ExecuteSelectedTaskRunsAndRatesEveryTask()
        {
            List<TaskProgressEventArgs> events = new List<TaskProgressEventArgs>();
            controller.TaskStarted += (sender, e) => events.Add(e);
            List<Task> tasks = AllTasks();

            Assert.Equal("", controller.ExecuteSelectedTask(tasks));

            Assert.Equal(tasks, events.Select(e => e.Task));
            Assert.Equal(1f, events.Last().Progress);
            Assert.All(tasks, task => Assert.True(task.IsSuccess && task.Status != TaskStatus.None && task.Status != TaskStatus.Aborted));
        }

        [Fact]
        public void AFailingTaskIsAbortedAndTheOthersStillRun()
        {
            List<Task> tasks = AllTasks();
            Directory.Delete(Temp, true);
            string errors;
            try
            {
                errors = controller.ExecuteSelectedTask(tasks);
            }
            finally
            {
                Directory.CreateDirectory(Temp);
            }

            Task failed = tasks.OfType<CheckTempFileTask>().Single();
            Assert.Equal(TaskStatus.Aborted, failed.Status);
            Assert.False(failed.IsSuccess);
            Assert.Equal("TASK EXECUTION FAILED", failed.ErrorMessage);
            Assert.StartsWith("Error occurred while executing CheckTempFileTask: ", errors);
            Assert.Single(errors.Split('\n'), line => line.Length > 0);
            Assert.All(tasks.Where(task => task != failed), task => Assert.True(task.IsSuccess));
        }

        [Fact]
        public void DeleteTemporaryFilesDeletesAndCountsThem()
        {
            WriteFile(Temp, "a.tmp", 10);
            WriteFile(Path.Combine(Temp, "sub"), "b.tmp", 10);

            Assert.Equal(2, controller.DeleteTemporaryFiles());

            Assert.Empty(Directory.GetFiles(Temp, "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void ChangeStartupProgramStatusDisablesAndEnablesAProgram()
        {
            SetValue(Registry.CurrentUser, RUN_KEY, "Updater", "updater.exe");
            SetValue(Registry.LocalMachine, RUN_KEY, "Updater", "updater.exe");
            IBrinoTiaManager manager = new WindowsBrinoTiaManager();
            StartupProgram machineUpdater = manager.GetStartupProgramList().Single(program => program.Hive == Registry.LocalMachine.Name);

            controller.ChangeStartupProgramStatus(machineUpdater, false);
            Assert.Equal(new[] { true, false }, manager.GetStartupProgramList().Select(program => program.IsEnabled));

            controller.ChangeStartupProgramStatus(machineUpdater, true);
            Assert.All(manager.GetStartupProgramList(), program => Assert.True(program.IsEnabled));
        }
    }
}
