/*
 * Tests EnumProperty, whose value must be one of the keys in an EnumValues list. The tests cover
 * assignment and refusal through the change event and OutOfBoundsException, lookups of names and
 * values by key and by zero-based position, and the EMPTY default that the two-argument
 * constructor leaves. Each test builds a fresh three-entry list through Materials, so no state is
 * shared between tests.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using BelneLia.Hydraulics.Data;
using Xunit;

namespace BelneLia.Hydraulics.Data.Tests
{
    public class EnumPropertyTests
    {
        /// <summary>
        /// Keys 1, 2 and 3 sit at positions 0, 1 and 2, which the position lookups below depend on.
        /// </summary>
        private static EnumValues Materials()
        {
            EnumValues materials = new EnumValues();
            materials.Add(1, "Steel");
            materials.Add(2, "Copper");
            materials.Add(3, "Plastic");
            return materials;
        }

        [Fact]
        public void ValueComesOnlyFromTheListAndNamesAreFoundByKeyAndPosition()
        {
            EnumProperty material = new EnumProperty(Materials(), 1, 1);
            List<double> oldValues = new List<double>();
            material.AfterValueChanged += (sender, oldValue) => oldValues.Add(oldValue);

            // Key 3 is on the list, so it is accepted and raises one event with old value 1. Key 4
            // is refused, and the exception carries 3 as the kept value.
            material.Value = 3;
            OutOfBoundsException refused = Assert.Throws<OutOfBoundsException>(() => material.Value = 4);
            refused.GetOriginalValue(out long kept);
            // ValueOffset gives the position of the current key, so with value 3 as the third
            // entry it is 2.
            uint position = (uint)material.ValueOffset();

            Assert.Equal(new double[] { 1 }, oldValues);
            Assert.Equal("Value is not on the enumerated list.", refused.Message);
            Assert.Equal(3, kept);
            Assert.Equal(3, material.Count);
            // EnumName looks up by key, while EnumNameAt and EnumValueAt look up by position.
            Assert.Equal("Copper", material.EnumName(2));
            Assert.Equal(3, material.EnumValueAt(position));
            Assert.Equal("Plastic", material.EnumNameAt(position));
        }

        [Fact]
        public void LookupsOutsideTheListThrowIndexOutOfRange()
        {
            EnumProperty material = new EnumProperty(Materials(), 1, 1);

            Assert.Throws<IndexOutOfRangeException>(() => material.EnumName(4));
            // With three entries the last position is 2, so position 3 throws, just as key 4 does
            // for EnumName.
            Assert.Throws<IndexOutOfRangeException>(() => material.EnumNameAt(3));
            Assert.Throws<IndexOutOfRangeException>(() => material.EnumValueAt(3));
            // A property built without a list has no current value, so its offset is -1.
            Assert.Equal(-1, new EnumProperty().ValueOffset());
        }

        [Fact]
        public void TwoArgumentConstructorLeavesTheDefaultEmpty()
        {
            // With only the list and a value, the default is EMPTY, and the XML writes it as "Not
            // Set".
            EnumProperty material = new EnumProperty(Materials(), 2);

            XElement written = XmlExportTests.Export(new Properties { material })[0];

            Assert.Equal(EnumProperty.EMPTY, material.DefaultValue);
            Assert.Equal("Not Set", (string)written.Element("DefaultOption"));
        }

        [Fact]
        public void RefusedDefaultCarriesTheDefaultsMessageAndOriginalValue()
        {
            EnumProperty material = new EnumProperty(Materials(), 1, 2);

            // 4 is not a key, so the setter refuses it and the default stays at 2. The message
            // names the default rather than the value.
            OutOfBoundsException refused = Assert.Throws<OutOfBoundsException>(() => material.DefaultValue = 4);
            refused.GetOriginalValue(out long kept);

            Assert.Equal("Default value is not on the enumerated list.", refused.Message);
            Assert.Equal(2, kept);
            Assert.Equal(2, material.DefaultValue);
        }

        [Fact]
        public void ConstructorsRefuseValueOrDefaultOffTheList()
        {
            // The constructors run the same list check as the setters, for the value and for the
            // default.
            Assert.Equal("Value is not on the enumerated list.",
                Assert.Throws<OutOfBoundsException>(() => new EnumProperty(Materials(), 4)).Message);
            Assert.Equal("Default value is not on the enumerated list.",
                Assert.Throws<OutOfBoundsException>(() => new EnumProperty(Materials(), 1, 4)).Message);
        }
    }
}
