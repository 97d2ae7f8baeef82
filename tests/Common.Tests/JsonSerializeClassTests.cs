/*
 * Tests the JSON serializer's exact output and the DeepCopy.Clone helper, both on a small Order
 * type that can refer to another Order.
 */
using System;
using Xunit;

namespace Common.Tests
{
    public class JsonSerializeClassTests
    {
        private class Order
        {
            public string Name { get; set; }
            public DateTime Placed { get; set; }
            /// <summary>
            /// Parent lets an order point at itself, which forms a reference loop.
            /// </summary>
            public Order Parent { get; set; }
        }

        [Fact]
        public void JsonSerialize_WritesOneLineWithIsoDates_LeavingOutReferenceLoops()
        {
            Order order = new() { Name = "table 4", Placed = new DateTime(2024, 5, 6, 7, 8, 9) };
            order.Parent = order;
            // The expected text has no line breaks but keeps two spaces before each property.
            // Parent is left out because it loops back to the order, and the date carries no
            // offset.
            Assert.Equal("{  \"Name\": \"table 4\",  \"Placed\": \"2024-05-06T07:08:09\"}", JsonSerializeClass.JsonSerialize(order));
        }

        [Fact]
        public void DeepCopyClone_CopiesValuesIntoDistinctObjects()
        {
            Order order = new() { Name = "table 4", Parent = new Order { Name = "bill 1" } };
            Order copy = JsonSerializeClass.DeepCopy.Clone(order);
            Assert.NotSame(order, copy);
            // The nested order is copied too, not shared.
            Assert.NotSame(order.Parent, copy.Parent);
            Assert.Equal("table 4", copy.Name);
            Assert.Equal("bill 1", copy.Parent.Name);
        }
    }
}
