namespace EvreTix.BLL
{
    /// <summary>
    /// 库存: 订单页只创建它, 不调用任何成员
    /// </summary>
    public class B_Stock
    {
    }
}
