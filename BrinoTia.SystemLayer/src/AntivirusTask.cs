using System.Collections.Generic;
using BrinoTia.Infrastructure.Utilities;

namespace BrinoTia.SystemLayer
{
    /// <summary>
    /// Security check: no antivirus product is Fatal, more than the configured counter a Warning.
    /// </summary>
    public class AntivirusTask : Task
    {
        public List<AntivirusProduct> AntivirusProducts { get; set; }

        public override void Execute()
        {
            AntivirusProducts = BrinoTiaManager.GetAllAntivirusProducts();
            if (AntivirusProducts.Count == 0)
            {
                Status = TaskStatus.Fatal;
            }
            else
            {
                Status = AntivirusProducts.Count > Limit(TaskConfigKeys.ANTIVIRUS_TASK_CONFIG_KEY) ? TaskStatus.Warning : TaskStatus.OK;
            }
        }
    }
}
