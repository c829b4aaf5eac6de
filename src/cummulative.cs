using System.Collections.Generic;
using System.Linq;

namespace TestAppCSharp
{
    /// <summary>
    /// Each member's number, name and total kilograms delivered.
    /// </summary>
    public class cummulative : page
    {
        public cummulative()
            : base("Cumulative totals", () => MisGet<List<Form3.FarmerExample>>("/api/get_members.php")
                .Select(f => new { f.member_no, f.member_name, f.weighed_kgs }).ToList())
        {
        }
    }
}
