using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;

namespace SampleRepository
{
    public class DocumentItemRepository : IDisposable
    {
        private DbContext _context;

        private DocumentItemRepository()
        {
        }

        /// <summary>
        /// create the repo with a unit of work
        /// </summary>
        public DocumentItemRepository(IUnitOfWork context)
        {
            if (context == null)
                throw new ArgumentNullException("context");
            // If the unit of work is not a DbContext, this leaves the field null and later calls
            // throw NullReferenceException.
            _context = context as DbContext;
        }

        /// <summary>
        /// get all items
        /// </summary>
        public IQueryable<DocumentItem> All()
        {
            // Deferred query; nothing runs until enumerated, and the context must still be open
            // then.
            return _context.Set<DocumentItem>().AsQueryable<DocumentItem>();
        }

        /// <summary>
        /// query by expression
        /// </summary>
        public IQueryable<DocumentItem> Where(System.Linq.Expressions.Expression<Func<DocumentItem, bool>> expression)
        {
            // The expression is translated to SQL, so it may only use members the provider can
            // translate.
            return _context.Set<DocumentItem>().Where(expression);
        }

        /// <summary>
        /// add an entity
        /// </summary>
        public void Add(DocumentItem entity)
        {
            // Only marks the item Added; nothing reaches the database until Commit.
            _context.Set<DocumentItem>().Add(entity);
        }
        
        /// <summary>
        /// delete an entity
        /// </summary>
        public void Delete(DocumentItem entity)
        {
            // The entity must be tracked by this same context, or Remove throws.
            _context.Set<DocumentItem>().Remove(entity);
        }
        
        /// <summary>
        /// update an entity
        /// </summary>
        public void Update(DocumentItem entity)
        {
            // Attaches the entity if detached and marks every property changed, so Commit writes
            // all columns.
            _context.Entry(entity).State = System.Data.Entity.EntityState.Modified;
        }

        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {
            // Disposes the shared context, which also ends it for every other repository using the
            // same unit of work.
            _context.Dispose();
        }
    }
}
