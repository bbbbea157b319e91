/*
 * Plain data holder for a named flower entry with a class ID and a numeric type.
 */
namespace EvreTix.Model
{
    public class M_S_Flolar
    {
        public int ID { get; set; }
        public string Flo_Name { get; set; }
        public int Flo_ClassId { get; set; }
        public int Flo_Type { get; set; }
    }
}
