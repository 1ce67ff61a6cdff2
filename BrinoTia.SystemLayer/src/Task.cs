using System.Globalization;
using System.Xml.Serialization;
using BrinoTia.Infrastructure.Utilities;

namespace BrinoTia.SystemLayer
{
    /// <summary>
    /// One check: Execute() asks the manager, keeps the findings in public properties and rates
    /// them into Status. The controller sets the manager and the success fields.
    /// </summary>
    public abstract class Task
    {
        protected Task()
        {
            Title = GetType().Name;
        }

        [XmlIgnore]
        public IBrinoTiaManager BrinoTiaManager { get; set; }

        public string Title { get; set; }

        public TaskStatus Status { get; set; }

        public bool IsSuccess { get; set; }

        public string ErrorMessage { get; set; }

        public abstract void Execute();

        /// <summary>
        /// A limit from the task configuration.
        /// </summary>
        protected static double Limit(string key)
        {
            return double.Parse(Helper.GetConfigValueForTasks(key), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// OK up to the first limit, Warning up to the second, Fatal above it.
        /// </summary>
        protected static TaskStatus RateAtMost(double value, string okLimitKey, string warningLimitKey)
        {
            if (value <= Limit(okLimitKey))
            {
                return TaskStatus.OK;
            }
            return value <= Limit(warningLimitKey) ? TaskStatus.Warning : TaskStatus.Fatal;
        }
    }
}
