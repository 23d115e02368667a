/*
 * Runs one test that inserts, reads, updates and deletes a document through the SampleRepository
 * repositories, in that order. Each helper opens its own SampleModelContainer, so a step sees only
 * what earlier steps committed. GetFirst, UpdateOne and DeleteFirst need at least one stored
 * document, which InsertNew provides. Each helper returns a bool that RepositoryTest asserts with
 * a message naming the step.
 */
using System;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using SampleRepository;

namespace SampleRepositoryTest
{
    [TestClass]
    public class SampleRepositoryTest
    {
        [TestInitialize()]
        public void InitTest() { }

        [TestMethod]
        public void RepositoryTest()
        {
            // The first failing assertion stops the test, so later steps never run against an
            // unprepared store.
            Assert.AreEqual(true, InsertNew(), "Error InsertNew()");
            Assert.AreEqual(true, GetFirst(), "Error GetFirst()");
            Assert.AreEqual(true, UpdateOne(), "Error UpdateOne()");
            Assert.AreEqual(true, DeleteFirst(), "Error DeleteFirst()");
        }

        public bool InsertNew()
        {
            using (SampleModelContainer context = new SampleModelContainer())
            {
                DocumentRepository repDoc = new DocumentRepository(context);
                DocumentItemRepository repDocItem = new DocumentItemRepository(context);

                Document doc = new Document();
                doc.DocumentDate = DateTime.Now;
                doc.Number = 1;
                doc.PartnerName = "Test Partner";

                DocumentItem item = new DocumentItem();
                item.ProductName = "Product 1";
                item.Price = 100;
                doc.DocumentItem.Add(item);

                DocumentItem item2 = new DocumentItem();
                item2.ProductName = "Product 2";
                item2.Price = 200;
                doc.DocumentItem.Add(item2);

                // Only the document is added; its two items reach the repository through the
                // document's DocumentItem collection.
                repDoc.Add(doc);
                int res = context.Commit();

                // Any nonzero result from Commit counts as success.
                return (0 != res);
            }
        }

        public bool GetFirst()
        {
            using (DocumentRepository repDoc = new DocumentRepository(new SampleModelContainer()))
            {
                Document doc = repDoc.All().FirstOrDefault();

                return (null != doc);
            }
        }

        public bool UpdateOne()
        {
            using (SampleModelContainer context = new SampleModelContainer())
            {
                DocumentRepository repDoc = new DocumentRepository(context);

                // On an empty store this yields null and the next line throws, so this step relies
                // on a document already existing.
                Document doc = repDoc.All().FirstOrDefault();
                string newPartner = String.Format("New Partner {0}", DateTime.Now);
                doc.PartnerName = newPartner;

                repDoc.Update(doc);
                context.Commit();

                // Re-reads through the same context, so the comparison checks the committed
                // change.
                doc = repDoc.All().FirstOrDefault();
                return (newPartner == doc.PartnerName);
            }
        }

        public bool DeleteFirst()
        {
            using (SampleModelContainer cont = new SampleModelContainer())
            {

                DocumentRepository repDoc = new DocumentRepository(cont);
                DocumentItemRepository repDocItem = new DocumentItemRepository(cont);

                int countAll = repDoc.All().Count();

                Document doc = repDoc.All().FirstOrDefault();
                // ToList takes a snapshot so items can be deleted while iterating, and the items
                // are removed before their parent document.
                doc.DocumentItem.ToList().ForEach(p => repDocItem.Delete(p));

                repDoc.Delete(doc);
                cont.Commit();

                // Succeeds when the count differs from the one taken before deleting.
                return (countAll != repDoc.All().Count());
            }
        }
    }
}
