/*
 * Holds one delivery record as plain settable properties, with no validation or behavior.
 */
namespace TestAppCSharp
{
    public class DeliveryModel
    {
        public string member_no { get; set; }
        public string member_name { get; set; }
        public string product_name { get; set; }
        /// <summary>
        /// Stored as a double with no range check, so zero or negative values are accepted.
        /// </summary>
        public double weighed_kgs { get; set; }
        public string factory { get; set; }
    }
}
