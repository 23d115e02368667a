/*
 * line item entity with product, quantity and price, linked back to its owning Document.
 */
namespace SampleRepository
{
    public partial class DocumentItem
    {
        public int Id { get; set; }
        public string ProductName { get; set; }
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
    
        public virtual Document Document { get; set; }
    }
}
