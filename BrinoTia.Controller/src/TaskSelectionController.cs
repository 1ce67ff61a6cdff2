using System;
using System.Collections.Generic;
using BrinoTia.SystemLayer;
using BrinoTia.Infrastructure.Utilities.Logging;
using log4net;

namespace BrinoTia.Controller
{
    /// <summary>
    /// Runs the selected tasks in order against one manager for the OS. It keeps going when a task
    /// fails and reports progress after each task.
    /// </summary>
    public class TaskSelectionController
    {
        /// <summary>
        /// Event registered by UI classes to track the task progress
        /// </summary>
        public event EventHandler<TaskProgressEventArgs> TaskStarted;

        /// <summary>
        /// Method to raise the event which indicates the progress of a Task
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnTaskProgressStarted(TaskProgressEventArgs e)
        {
            // Copying the delegate to a local first means a subscriber removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            EventHandler<TaskProgressEventArgs> handler = TaskStarted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Logger to be used by other classes
        /// </summary>
        protected static ILog _Log;

        /// <summary>
        /// Method initializes the _Log member
        /// </summary>
        /// <param name="log"></param>
        public TaskSelectionController(ILog log)
        {
            // _Log is static, so every new controller replaces the logger that all instances use.
            _Log = log;
        }

        /// <summary>
        /// Executes the selected task.
        /// </summary>
        /// <param name="taskList">Tasks to execute</param>
        public string ExecuteSelectedTask(List<Task> taskList)
        {
            // Counts finished tasks, failed ones included, so the progress bar still reaches 1
            // when some tasks fail.
            int tasksCompleted = 0;
            string detailedErrMsg = string.Empty;
            List<Task> taskCompleted = new List<Task>();

            //Getting the brinotia manager for the task to perform. This manager will contain all the logic to be executed.
            IBrinoTiaManager brinoTiaManager = GetSystemTestManager(BrinoTiaUtil.OS_VERSION);

            // A task that throws is marked aborted and recorded, and the loop moves on, so one
            // failure does not stop the tasks after it.
            foreach (Task task in taskList)
            {
                try
                {
                    //Setting the root brinotia manager to the current task to be executed
                    task.BrinoTiaManager = brinoTiaManager;

                    //Log statement which states that a particular task execution has been started
                    LogTaskStartedInfo(task);

                    // The elapsed time uses wall-clock DateTime.Now, so a change to the system
                    // clock during a task skews the logged duration.
                    DateTime dtStart = DateTime.Now;
                 
                    //Execute the task
                    task.Execute();
                    DateTime dtEnd = DateTime.Now;
                  
                    //Log to know time elapsed for brinotia to execute a task
                    LogExceptionHelper.LogInfo("Time Elapsed :"+(dtEnd - dtStart).ToString());
                    //Log statement which states the end of task execution
                    LogTaskEndInfo(task);

                    //if task execution was a success then setting flag to true
                    task.IsSuccess = true;

                    //Adding the task which was successfully completed
                    taskCompleted.Add(task);
                }
                catch(Exception exc)
                {
                    //if exception occured while task execution then setting flag to false.
                    task.Status = TaskStatus.Aborted;
                    // The UI gets a generic message; the exception text goes only into the
                    // returned string and the log.
                    task.IsSuccess = false;

                    task.ErrorMessage = "TASK EXECUTION FAILED";

                    // Each failure adds one line, e.g. two failures give two "\n"-terminated
                    // lines. The result is empty when every task succeeds.
                    detailedErrMsg += string.Format("Error occurred while executing {0}: {1}\n", task.Title, exc.Message);
                    LogExceptionHelper.LogException(exc);
                }
                finally
                {
                    //raise an event which indicates the progress of task execution so that the load bar on UI can increment one step
                    RaiseTaskFinishEvent(task, ++tasksCompleted, taskList.Count);
                }
            }

            // An empty list raises no events and returns an empty string.
            return detailedErrMsg;
        }

        /// <summary>
        /// Computes the percentage of progress completed so that the loading bar on UI page is incremented accordingly.
        /// It also raises an event to UI which notifies the completion of task.
        /// </summary>
        /// <param name="task"></param>
        /// <param name="tasksCompleted"></param>
        /// <param name="totalTask"></param>
        private void RaiseTaskFinishEvent(Task task, int tasksCompleted, float totalTask)
        {
            // A handler that throws is logged and swallowed here, so a UI fault cannot change the
            // task's success state or stop the loop.
            try
            {
                //Construcing a event argument object to be passed to UI page so that UI can track the progress up task execution.
                TaskProgressEventArgs eventArgs = new TaskProgressEventArgs();

                //Computing progress
                float progress = tasksCompleted / totalTask;

                //Setting all the data 
                eventArgs.Task = task;
                // totalTask is a float, so the division is not integer division: 1 of 3 finished
                // gives 0.333…, not 0.
                eventArgs.Progress = progress;
                OnTaskProgressStarted(eventArgs);
            }
            catch (Exception exc)
            {
                LogExceptionHelper.LogException(exc);
            }
        }

        /// <summary>
        /// Delete the temporary files
        /// </summary>
        /// <returns>Number of files deleted</returns>
        public int DeleteTemporaryFiles()
        {
            // Uses a new task object with its own manager and does not depend on any earlier
            // ExecuteSelectedTask run.
            CheckTempFileTask tempTask = new CheckTempFileTask();
            tempTask.BrinoTiaManager = GetSystemTestManager(BrinoTiaUtil.OS_VERSION);

            return tempTask.DeleteTemporaryFiles();
        }

        /// <summary>
        /// Changes the status of startup program
        /// </summary>
        /// <param name="program"></param>
        public void ChangeStartupProgramStatus(StartupProgram program, bool isEnabled)
        {
            CheckStartupProgramsTask spTask = new CheckStartupProgramsTask();
            spTask.BrinoTiaManager = GetSystemTestManager(BrinoTiaUtil.OS_VERSION);
            spTask.ChangeStatusOfStartupProgram(program, isEnabled);
        }

        /// <summary>
        /// Method receives os type and gives back a brinotia manager based on paramter value
        /// </summary>
        /// <param name="osVersion"></param>
        /// <returns></returns>
        private IBrinoTiaManager GetSystemTestManager(string osVersion)
        {
            // Only "Windows" is matched, and the match is case-sensitive; any other value returns
            // null, which is then assigned as the tasks' manager.
            switch (osVersion)
            {
                case "Windows":
                    {
                        return new WindowsBrinoTiaManager();
                    }
            }

            return null;
        }

        /// <summary>
        /// Method which logs the task execution start
        /// Param names are self explanatory
        /// </summary>
        /// <param name="task"></param>
        private void LogTaskStartedInfo(Task task)
        {
            // Task types not listed below log nothing, and this must stay in step with
            // LogTaskEndInfo.
            if (task is SystemBackupTask)
            {
                _Log.Info("System Backup task started..");
            }
            else if (task is AntivirusTask)
            {
                _Log.Info("Security Check task started..");
            }
            else if (task is CheckStartupProgramsTask)
            {
                _Log.Info("Startup Program check task started..");
            }
            else if (task is CheckTempFileTask)
            {
                _Log.Info("Temporary File Check task started..");
            }
            else if (task is CheckHardDiskTask)
            {
                _Log.Info("Hard Disk Check Task started..");
            }
            else if (task is VirtualMemoryTask)
            {
                _Log.Info("Virtual Memory Check task started..");
            }
            else if (task is OSSystemInfoTask)
            {
                _Log.Info("System Information Check task started...");
            }
        }

        /// <summary>
        /// Method which logs the task execution end
        /// Param names are self explanatory
        /// </summary>
        /// <param name="task"></param>
        private void LogTaskEndInfo(Task task)
        {
            if (task is SystemBackupTask)
            {
                _Log.Info("System Backup task ended..");
            }
            else if (task is AntivirusTask)
            {
                _Log.Info("Security Check task ended..");
            }
            else if (task is CheckStartupProgramsTask)
            {
                _Log.Info("Startup Program check task ended..");
            }
            else if (task is CheckTempFileTask)
            {
                _Log.Info("Temporary File Check task ended..");
            }
            else if (task is CheckHardDiskTask)
            {
                _Log.Info("Hard Disk Check Task ended..");
            }
            else if (task is VirtualMemoryTask)
            {
                _Log.Info("Virtual Memory Check task ended..");
            }
            else if (task is OSSystemInfoTask)
            {
                _Log.Info("System Information Check task ended...");
            }
        }
    }
}
