/*
 * Fills a grid page with the member list from get_members.php, read as Form3.MyFarmersArray rows.
 */
using System.Collections.Generic;

namespace TestAppCSharp
{
    /// <summary>
    /// The co-operative's farmers.
    /// </summary>
    public class farmers : page
    {
        public farmers()
            : base("Farmers", () => MisGet<List<Form3.MyFarmersArray>>("/api/get_members.php"))
        {
        }
    }
}
