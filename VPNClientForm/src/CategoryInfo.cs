/*
 * Holds a settable Name and Value string pair and has no logic.
 */
namespace VPNClientForm
{
    public class CategoryInfo
    {
        public string Name {get;set;}
        public string Value { get; set; }
        public CategoryInfo()
        {
        }
    }
}
