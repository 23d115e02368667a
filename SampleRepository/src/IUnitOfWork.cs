namespace SampleRepository
{
    /// <summary>
    /// unit of work interface
    /// </summary>
    public interface IUnitOfWork
    {
        /// <summary>
        /// Commit entities to the database.
        /// </summary>
        int Commit();
    }
}
