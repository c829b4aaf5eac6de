namespace TestAppCSharp
{
    /// <summary>
    /// One delivery row as get_deliveries_pellerix.php sends it. Properties stand in the grid's
    /// column order and keep snake_case, so JSON keys match them exactly.
    /// </summary>
    public class Users
    {
        public string id { get; set; }
        public string member_no { get; set; }
        public string member_name { get; set; }
        public string product_name { get; set; }
        public string weighed_kgs { get; set; }
        public string staff { get; set; }
        public string phone { get; set; }
        public string date { get; set; }
        public string factory { get; set; }
        public string voucher_no { get; set; }
        public string status { get; set; }
    }
}
