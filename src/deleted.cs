/*
 * Shows in a read-only grid page only the deliveries whose status is exactly "Canceled", filtered
 * here from the full delivery list.
 */
using System.Collections.Generic;
using System.Linq;

namespace TestAppCSharp
{
    /// <summary>
    /// The deliveries that were cancelled.
    /// </summary>
    public class deleted : page
    {
        public deleted()
            : base("Cancelled deliveries", () => MisGet<List<Users>>("/api/get_deliveries_pellerix.php")
                .Where(u => u.status == "Canceled").ToList())
        {
        }
    }
}
