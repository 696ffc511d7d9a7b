/*
 * Runs one example against a SQLite database. It registers the SQLite configuration, applies
 * Schema.sql, and stores a product linked to a tag taken from the command line. It then reads
 * products back through ProductRepository, first by that tag and then by description. The
 * configuration is set before the context is created.
 */
using System;
using System.Data.Entity;
using System.IO;
using System.Linq;
using TestingEf.Data.Entities;
using TestingEf.Data.Repositories;
using TestingEf.Data.Stubs;

namespace TestingEf.Data.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            DbConfiguration.SetConfiguration(new SqliteConfiguration());
            using (var context = new MyAppContext())
            {
                context.Database.ExecuteSqlCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql")));
                // Expects name, description and tag name as the first three arguments; fewer throw
                // IndexOutOfRangeException.
                var tagName = args[2];
                var tag = context.Tags.FirstOrDefault(x => x.Name == tagName) ?? context.Tags.Add(new Tag { Id = Guid.NewGuid(), Name = tagName });
                var product = context.Products.Add(new Product { Id = Guid.NewGuid(), Name = args[0], Description = args[1] });
                context.ProductTags.Add(new ProductTag { Id = Guid.NewGuid(), Product = product, Tag = tag });
                // A tag that was found adds no row, so this prints 2 rather than 3.
                Console.WriteLine("Rows written: " + context.SaveChanges());

                var repository = new ProductRepository(context);
                foreach (var tagged in repository.GetProductsByTagName(tagName, true))
                {
                    Console.WriteLine("Tagged " + tagName + ": " + tagged.Name + " (" + string.Join(", ", tagged.ProductTags.Select(x => x.Tag.Name)) + ")");
                }
                Console.WriteLine("Described: " + string.Join(", ", repository.GetProductsWithDescriptions().Select(x => x.Name)));
            }
        }
    }
}
