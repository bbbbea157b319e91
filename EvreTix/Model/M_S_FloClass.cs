/*
 * Plain data holder pairing a numeric ID with a class name.
 */
namespace EvreTix.Model
{
    public class M_S_FloClass
    {
        public int ID { get; set; }
        public string ClassName { get; set; }
    }
}
