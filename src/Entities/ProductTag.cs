/*
 * Join entity linking one product to one tag by their ids, with a creation date and navigation
 * properties to both ends.
 */
using System;

namespace TestingEf.Data.Entities
{
    public class ProductTag
    {
        public System.Guid Id { get; set; }
        public System.Guid ProductId { get; set; }
        public System.Guid TagId { get; set; }
        public System.DateTime CreatedDate { get; set; }

        public virtual Product Product { get; set; }
        public virtual Tag Tag { get; set; }
    }
}
