/*
 * Checks ProductRepository and the context's saving and eager loading against a real SQLite file,
 * plus one check against a mocked in-memory set. Each test instance gets its own temporary
 * database file, and the constructor applies Schema.sql to it. The static constructor installs the
 * SQLite configuration once before that. The database tests seed the same three products and two
 * tags through AddProducts. The first two then query in a fresh context, so results come from the
 * database rather than from tracked entities.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Moq;
using TestingEf.Data.Entities;
using TestingEf.Data.Repositories;
using TestingEf.Data.Stubs;
using Xunit;

namespace TestingEf.Data.Tests
{
    public class ProductRepositoryTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own empty temporary
        /// file, which SQLite opens as a new database.
        /// </summary>
        private readonly string _connectionString = "Data Source=" + Path.GetTempFileName();

        static ProductRepositoryTests()
        {
            // EF rejects a new configuration once a context has used the current one, so this runs
            // before any instance exists.
            DbConfiguration.SetConfiguration(new SqliteConfiguration());
        }

        public ProductRepositoryTests()
        {
            using (var context = new MyAppContext(_connectionString))
            {
                context.Database.ExecuteSqlCommand(File.ReadAllText("Schema.sql"));
            }
        }

        // Apple is tagged fruit and red, Carrot red; Carrot's description is empty, Stone's null.
        private static int AddProducts(IMyAppContext context)
        {
            var apple = context.Products.Add(new Product { Id = Guid.NewGuid(), Name = "Apple", Description = "Red fruit" });
            var carrot = context.Products.Add(new Product { Id = Guid.NewGuid(), Name = "Carrot", Description = "" });
            context.Products.Add(new Product { Id = Guid.NewGuid(), Name = "Stone" });
            var fruit = context.Tags.Add(new Tag { Id = Guid.NewGuid(), Name = "fruit" });
            var red = context.Tags.Add(new Tag { Id = Guid.NewGuid(), Name = "red" });
            context.ProductTags.Add(new ProductTag { Id = Guid.NewGuid(), Product = apple, Tag = fruit });
            context.ProductTags.Add(new ProductTag { Id = Guid.NewGuid(), Product = apple, Tag = red });
            context.ProductTags.Add(new ProductTag { Id = Guid.NewGuid(), Product = carrot, Tag = red });
            // Three products, two tags and three links make the 8 rows the first test expects.
            return context.SaveChanges();
        }

        [Fact]
        public void SaveChangesThroughAnOwnedConnectionGivesRowsWrittenAndIncludeLoadsEachPath()
        {
            var connection = new SqliteConnection(_connectionString);
            connection.Open();
            using (var context = new MyAppContext(connection))
            {
                Assert.Equal(8, AddProducts(context));
            }
            // Disposing the context closed the connection it was handed open, so the context owns
            // that connection.
            Assert.Equal(ConnectionState.Closed, connection.State);

            using (var context = new MyAppContext(_connectionString))
            {
                // ToList runs the query before the names are read, so the names come only from
                // what Include loaded; this context tracks nothing from the seeding.
                var links = context.ProductTags.Include("Product", "Tag").ToList().Select(x => x.Product.Name + " " + x.Tag.Name);
                Assert.Equal(new[] { "Apple fruit", "Apple red", "Carrot red" }, links.OrderBy(x => x));
            }
        }

        [Fact]
        public void GetProductsByTagNameFindsTaggedProductsWithOrWithoutTheirTags()
        {
            using (var context = new MyAppContext(_connectionString))
            {
                AddProducts(context);
            }
            using (var context = new MyAppContext(_connectionString))
            {
                var apple = new ProductRepository(context).GetProductsByTagName("fruit", true).Single();
                // Including tags loads all of Apple's links, not only the one that matched.
                Assert.Equal(new[] { "fruit", "red" }, apple.ProductTags.Select(x => x.Tag.Name).OrderBy(x => x));
            }
            using (var context = new MyAppContext(_connectionString))
            {
                var apple = new ProductRepository(context).GetProductsByTagName("fruit", false).Single();
                Assert.Equal("Apple", apple.Name);
                // Without tags the collection is empty rather than null.
                Assert.Empty(apple.ProductTags);
            }
        }

        [Fact]
        public void GetProductsWithDescriptionsLeavesOutNullAndEmpty()
        {
            using (var context = new MyAppContext(_connectionString))
            {
                AddProducts(context);
                Assert.Equal("Apple", new ProductRepository(context).GetProductsWithDescriptions().Single().Name);
            }
        }

        [Fact]
        public void IncludeHandsAnInMemorySetBackForTheRepositoryToFilter()
        {
            var apple = new Product { Name = "Apple" };
            apple.ProductTags.Add(new ProductTag { Tag = new Tag { Name = "fruit" } });
            var products = new List<Product> { apple, new Product { Name = "Carrot" } }.AsQueryable();
            var set = new Mock<IDbSet<Product>>();
            set.Setup(x => x.Provider).Returns(products.Provider);
            set.Setup(x => x.Expression).Returns(products.Expression);
            var context = new Mock<IMyAppContext>();
            context.Setup(x => x.Products).Returns(set.Object);

            // Only Provider and Expression are set up, so the repository's query runs as LINQ to
            // Objects over the list. Carrot has no links and drops out, and Same shows that the
            // list's own Apple instance comes back.
            Assert.Same(apple, new ProductRepository(context.Object).GetProductsByTagName("fruit", true).Single());
        }
    }
}
