/*
 * document header entity whose line items hang off the virtual DocumentItem collection.
 */
namespace SampleRepository
{
    using System;
    using System.Collections.Generic;
    
    public partial class Document
    {
        public Document()
        {
            // starts empty so Add works without a null check.
            this.DocumentItem = new HashSet<DocumentItem>();
        }
    
        public int Id { get; set; }
        public System.DateTime DocumentDate { get; set; }
        public int Number { get; set; }
        public string PartnerName { get; set; }
    
        public virtual ICollection<DocumentItem> DocumentItem { get; set; }
    }
}
