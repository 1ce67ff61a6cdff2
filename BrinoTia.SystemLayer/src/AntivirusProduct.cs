/*
 * One antivirus product as the manager lists it, with its active state.
 */
namespace BrinoTia.SystemLayer
{
    public class AntivirusProduct
    {
        public string Name { get; set; }
        public bool IsActive { get; set; }
    }
}
