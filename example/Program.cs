/*
 * Takes one document with two lines through add, list, update and delete. Both repositories share
 * a single container, so each Commit saves everything pending on it. The value each Commit returns
 * is printed. The listing step uses a separate container.
 */
using System;
using System.Linq;
using SampleRepository;

namespace SampleExample
{
    /// <summary>
    /// Adds, lists, changes and deletes a document through repositories that share one unit of work.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            using (SampleModelContainer context = new SampleModelContainer())
            {
                DocumentRepository repDoc = new DocumentRepository(context);
                DocumentItemRepository repDocItem = new DocumentItemRepository(context);

                Document doc = new Document { DocumentDate = DateTime.Now, Number = 1, PartnerName = "Example Partner" };
                // The lines are attached only through the document's collection, and repDocItem is
                // not called to add them.
                doc.DocumentItem.Add(new DocumentItem { ProductName = "Product 1", Quantity = 1, Price = 100 });
                doc.DocumentItem.Add(new DocumentItem { ProductName = "Product 2", Quantity = 2, Price = 200 });
                repDoc.Add(doc);
                Console.WriteLine("Add: Commit returned {0}", context.Commit());

                // A second container reads the documents afresh, so their lines are lazy-loaded.
                using (DocumentRepository reader = new DocumentRepository(new SampleModelContainer()))
                    foreach (Document d in reader.All().ToList())
                        Console.WriteLine("Document {0} of {1}: {2}", d.Id, d.PartnerName,
                            String.Join(", ", d.DocumentItem.Select(i => i.Quantity + " x " + i.ProductName)));

                doc.PartnerName = "Changed Partner";
                repDoc.Update(doc);
                Console.WriteLine("Update: Commit returned {0}", context.Commit());

                // ToList copies the lines first, so the loop does not enumerate a collection that
                // deleting may change.
                doc.DocumentItem.ToList().ForEach(repDocItem.Delete);
                repDoc.Delete(doc);
                Console.WriteLine("Delete: Commit returned {0}", context.Commit());
            }
        }
    }
}
