using System.Collections.Generic;

namespace TestAppCSharp
{
    /// <summary>
    /// Every delivery the MIS web service holds.
    /// </summary>
    public class deliveries : page
    {
        public deliveries()
            : base("Deliveries", () => MisGet<List<DeliveryModel>>("/api/get_deliveries_pellerix.php"))
        {
        }
    }
}
