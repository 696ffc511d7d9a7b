/*
 * Abstracts the data context as three entity sets plus SaveChanges, so repositories can take any
 * implementation.
 */
using System;
using System.Data.Entity;

namespace TestingEf.Data.Entities
{
    public interface IMyAppContext: IDisposable
    {
        IDbSet<Product> Products { get; }
        IDbSet<ProductTag> ProductTags { get; }
        IDbSet<Tag> Tags { get; }
        int SaveChanges();
    }
}
