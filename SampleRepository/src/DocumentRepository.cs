using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;

namespace SampleRepository
{
    public class DocumentRepository : IDisposable
    {
        private DbContext _context;

        private DocumentRepository()
        {
        }

        /// <summary>
        /// create the repo with a unit of work
        /// </summary>
        public DocumentRepository(IUnitOfWork context)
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
        public IQueryable<Document> All()
        {
            // Deferred query; results must be enumerated before the context is disposed.
            return _context.Set<Document>().AsQueryable<Document>();
        }

        /// <summary>
        /// query by expression
        /// </summary>
        public IQueryable<Document> Where(System.Linq.Expressions.Expression<Func<Document, bool>> expression)
        {
            return _context.Set<Document>().Where(expression);
        }

        /// <summary>
        /// add an entity
        /// </summary>
        public void Add(Document entity)
        {
            // Marks the document and any attached new lines as Added until Commit.
            _context.Set<Document>().Add(entity);
        }

        /// <summary>
        /// delete an entity
        /// </summary>
        public void Delete(Document entity)
        {
            // The entity must be tracked by this context; its lines are not removed here.
            _context.Set<Document>().Remove(entity);
        }

        /// <summary>
        /// update an entity
        /// </summary>
        public void Update(Document entity)
        {
            // Attaches the entity if detached and marks all its properties changed for the next
            // Commit.
            _context.Entry(entity).State = System.Data.Entity.EntityState.Modified;
        }

        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {
            // Disposes the shared context, ending it for every repository that uses the same unit
            // of work.
            _context.Dispose();
        }
    }
}
