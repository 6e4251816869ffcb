/*
 * Plain data holder for one outstanding-orders report row. CustomerId is a string here, unlike the
 * int ids elsewhere. Laundry_Count is the only nullable count; every other count is a plain int.
 */
namespace Common
{
    public class rptOutstandingOrders_Items_Result
    {
        public string CustomerId { get; set; }
        public string Pre_List_Number { get; set; }
        public string Item_Description { get; set; }
        public string Size { get; set; }
        public int Customer_Count { get; set; }
        public int? Laundry_Count { get; set; }
        public int Clean_Delivery { get; set; }
        public int Stain_Delivery { get; set; }
        public int Returned_Undone { get; set; }
        public int Outstanding_Items { get; set; }
    }
}
