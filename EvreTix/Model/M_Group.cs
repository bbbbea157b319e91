/*
 * Member group row. A lookup with no match leaves GroupID 0.
 */
namespace EvreTix.Model
{
    public class M_Group
    {
        public int GroupID { get; set; }
        public string GroupName { get; set; }
    }
}
