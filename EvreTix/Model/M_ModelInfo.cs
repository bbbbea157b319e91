/*
 * Row of ZL_Model filled by B_Model.GetModelById. A missing model leaves ModelID 0.
 */
namespace EvreTix.Model
{
    public class M_ModelInfo
    {
        public int ModelID { get; set; }
        public string ModelName { get; set; }
        public string TableName { get; set; }
    }
}
