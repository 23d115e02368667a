/*
 * Exercises DocumentRepository and DocumentItemRepository against a real SampleModelContainer.
 * Both repositories share one container as the unit of work, so nothing is saved until Commit.
 * Most tests create rows, commit them, check them through Where or All, and then delete them
 * again. The last two tests cover the contract around the context itself: a null context is
 * refused, and disposing a repository ends the container it was given.
 */
using System;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using SampleRepository;

namespace SampleRepositoryTest
{
    [TestClass]
    public class RepositoryOperationsTest
    {
        [TestMethod]
        public void WhereTest()
        {
            using (SampleModelContainer context = new SampleModelContainer())
            {
                DocumentRepository repDoc = new DocumentRepository(context);
                // The Guid makes the partner name unique to this run, so rows left behind by
                // earlier runs can never match the StartsWith filter.
                string partner = String.Format("Where Partner {0}", Guid.NewGuid());
                Document doc = new Document { DocumentDate = DateTime.Now, Number = 2, PartnerName = partner };
                repDoc.Add(doc);
                context.Commit();

                // Single throws when no document or more than one document matches.
                Assert.AreEqual(doc, repDoc.Where(d => d.PartnerName.StartsWith(partner)).Single());
                Assert.AreEqual(0, repDoc.Where(d => d.PartnerName == partner + " none").Count());

                repDoc.Delete(doc);
                context.Commit();
            }
        }

        [TestMethod]
        public void DocumentItemTest()
        {
            using (SampleModelContainer context = new SampleModelContainer())
            {
                DocumentRepository repDoc = new DocumentRepository(context);
                DocumentItemRepository repDocItem = new DocumentItemRepository(context);
                Document doc = new Document { DocumentDate = DateTime.Now, Number = 3 };
                repDoc.Add(doc);
                context.Commit();

                DocumentItem item = new DocumentItem { ProductName = "Line", Price = 10, Document = doc };
                repDocItem.Add(item);
                context.Commit();

                // Updated through another container, where the line is not tracked yet.
                item.Quantity = 5;
                using (SampleModelContainer other = new SampleModelContainer())
                {
                    new DocumentItemRepository(other).Update(item);
                    other.Commit();
                }
                // A count of 1 shows that the Quantity set through the other container was stored,
                // even though this container added the line.
                Assert.AreEqual(1, repDocItem.Where(i => i.Id == item.Id && i.Quantity == 5).Count());

                repDocItem.Delete(item);
                repDoc.Delete(doc);
                // The line and its document are both removed in this single Commit.
                context.Commit();
                Assert.AreEqual(0, repDocItem.Where(i => i.Id == item.Id).Count());
            }
        }

        [TestMethod]
        public void ItemWithoutDocumentTest()
        {
            using (SampleModelContainer context = new SampleModelContainer())
            {
                DocumentItemRepository repDocItem = new DocumentItemRepository(context);
                // The count is taken before the add, so the later check can compare against the
                // state before the failed save.
                int countAll = repDocItem.All().Count();
                repDocItem.Add(new DocumentItem { ProductName = "Orphan Line" });

                // A line with no Document must fail on Commit with exactly DbUpdateException, not
                // a subclass of it.
                Assert.ThrowsExactly<DbUpdateException>(() => context.Commit());
                // An unchanged count shows that the rejected line never reached the store.
                Assert.AreEqual(countAll, repDocItem.All().Count());
            }
        }

        [TestMethod]
        public void NoUnitOfWorkTest()
        {
            // Each repository must reject a null context, and the exception must name the
            // "context" parameter.
            Assert.AreEqual("context", Assert.ThrowsExactly<ArgumentNullException>(() => new DocumentRepository(null)).ParamName);
            Assert.AreEqual("context", Assert.ThrowsExactly<ArgumentNullException>(() => new DocumentItemRepository(null)).ParamName);
        }

        [TestMethod]
        public void DisposeEndsSharedContextTest()
        {
            // There is no using block here, because the test disposes the container through a
            // repository.
            SampleModelContainer context = new SampleModelContainer();
            DocumentItemRepository repDocItem = new DocumentItemRepository(context);
            new DocumentRepository(context).Dispose();

            // The item repository shares the container, so its query fails once the document
            // repository's Dispose has ended that container.
            Assert.ThrowsExactly<InvalidOperationException>(() => repDocItem.All().Count());
        }
    }
}
