/*
 * Tests Properties as an ordered collection: adding, joining with +, enumerating, reaching items
 * by index through several accessors, and removing by index. The second test checks which
 * accessors throw IndexOutOfRangeException on a bad index and which return null instead.
 */
using System;
using System.Collections.Generic;
using BelneLia.Hydraulics.Data;
using Xunit;

namespace BelneLia.Hydraulics.Data.Tests
{
    public class PropertiesTests
    {
        [Fact]
        public void CollectionAddsIndexesEnumeratesJoinsAndRemoves()
        {
            IntegerProperty pumps = new IntegerProperty(2);
            RealProperty flow = new RealProperty(1.5);
            BooleanProperty open = new BooleanProperty(true);
            Properties model = new Properties();
            model.Add(pumps);
            model.Add(flow);
            Properties more = new Properties();
            more.Add(open);

            // The + operator appends the right-hand items to the left-hand collection and returns
            // that same left-hand instance, so model itself becomes the joined list.
            Properties joined = model + more;
            List<Property> seen = new List<Property>();
            foreach (Property item in joined)
            {
                seen.Add(item);
            }
            object dispatched = null;
            // GetIDispatch writes the item at the given index into the ref argument.
            joined.GetIDispatch(2, ref dispatched);
            // Removing index 0 drops pumps and shifts flow to index 0 and open to index 1.
            joined.Remove(0);
            // Adding more to itself yields two entries, both the same BooleanProperty.
            Properties doubled = more + more;

            Assert.Same(model, joined);
            Assert.Equal(new Property[] { pumps, flow, open }, seen);
            Assert.Same(open, dispatched);
            Assert.Equal(2, joined.ObjectCount);
            Assert.Same(flow, joined[0]);
            Assert.Same(open, joined.GetItem(1));
            Assert.Same(open, joined.GetObject(1));
            Assert.Equal(2, doubled.Count);
        }

        [Fact]
        public void OutOfRangeIndexThrowsOrGivesNull()
        {
            Properties model = new Properties();
            model.Add(new StringProperty("Main line"));
            // Starting from a non-null value shows that GetIDispatch overwrites it with null for a
            // bad index.
            object dispatched = model[0];

            model.GetIDispatch(1, ref dispatched);

            Assert.Null(dispatched);
            // GetItem, GetObject and GetIDispatch give null for an index outside the range, while
            // the indexer and Remove throw.
            Assert.Null(model.GetItem(-1));
            Assert.Null(model.GetObject(1));
            Assert.Throws<IndexOutOfRangeException>(() => model[1]);
            Assert.Throws<IndexOutOfRangeException>(() => model.Remove(1));
            Assert.Throws<IndexOutOfRangeException>(() => model.Remove(-1));
        }
    }
}
