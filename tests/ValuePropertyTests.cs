/*
 * Tests the bound checks and change events of the integer, real and boolean properties, and the
 * constructors of the boolean and string properties. Setters and constructors throw
 * OutOfBoundsException with a message that names which of value, default or bound failed and on
 * which side. The exception also returns the value kept in place, so the tests can check it.
 * Assigning EMPTY clears a value and resets its State to None. Change handlers receive the old
 * value as a double for every type.
 */
using System.Collections.Generic;
using BelneLia.Hydraulics.Data;
using Xunit;

namespace BelneLia.Hydraulics.Data.Tests
{
    public class ValuePropertyTests
    {
        [Fact]
        public void IntegerPropertyStoresValueInBoundsRefusesOutsideAndClearsToEmpty()
        {
            // The arguments are value 2, default 1, low bound 0 and upper bound 10.
            IntegerProperty pumps = new IntegerProperty(2, 1, 0, 10);
            List<double> oldValues = new List<double>();
            pumps.AfterValueChanged += (sender, oldValue) => oldValues.Add(oldValue);

            pumps.Value = 7;
            // 11 is above the upper bound of 10, so no event is raised and the value stays 7,
            // which GetOriginalValue returns.
            OutOfBoundsException refused = Assert.Throws<OutOfBoundsException>(() => pumps.Value = 11);
            refused.GetOriginalValue(out long kept);
            pumps.State = ValueState.UserEntered;
            // Clearing to EMPTY resets State to None, even though it was UserEntered just before.
            pumps.Value = IntegerProperty.EMPTY;

            // Two events fire: 2 to 7, then 7 to EMPTY. The refused 11 adds nothing.
            Assert.Equal(new double[] { 2, 7 }, oldValues);
            Assert.Equal("Value is higher than the upper bound.", refused.Message);
            Assert.Equal(7, kept);
            Assert.Equal(IntegerProperty.EMPTY, pumps.Value);
            Assert.Equal(ValueState.None, pumps.State);
        }

        [Fact]
        public void RealPropertyAcceptsItsBoundsRefusesBelowAndClearsToEmpty()
        {
            RealProperty flow = new RealProperty(1.5, 1.0, 0.5, 20.0);
            List<double> oldValues = new List<double>();
            flow.AfterValueChanged += (sender, oldValue) => oldValues.Add(oldValue);

            // Both bounds are inclusive, so 20.0 and 0.5 are accepted and only 0.25 is refused.
            flow.Value = 20.0;
            flow.Value = 0.5;
            OutOfBoundsException refused = Assert.Throws<OutOfBoundsException>(() => flow.Value = 0.25);
            refused.GetOriginalValue(out double kept);
            flow.Value = RealProperty.EMPTY;

            // Three changes fire: 1.5 to 20.0, 20.0 to 0.5, and 0.5 to EMPTY.
            Assert.Equal(new double[] { 1.5, 20.0, 0.5 }, oldValues);
            Assert.Equal("Value is less than the low bound.", refused.Message);
            Assert.Equal(0.5, kept);
            Assert.Equal(ValueState.None, flow.State);
        }

        [Fact]
        public void BooleanPropertyRaisesOldValueOnlyOnChange()
        {
            BooleanProperty open = new BooleanProperty(true);
            List<double> oldValues = new List<double>();
            open.AfterValueChanged += (sender, oldValue) => oldValues.Add(oldValue);

            open.Value = false;
            // Setting the same value again raises no event. Booleans report their old value as 1.0
            // for true and 0.0 for false.
            open.Value = false;
            open.Value = true;

            Assert.Equal(new double[] { 1.0, 0.0 }, oldValues);
        }

        [Fact]
        public void BooleanAndStringConstructorsReportTheirOwnType()
        {
            // Every constructor form of each type reports the matching PropertyType.
            Assert.All(new[] { new BooleanProperty(), new BooleanProperty(true), new BooleanProperty(true, false) },
                property => Assert.Equal(PropertyType.Boolean, property.Type));
            Assert.All(new[] { new StringProperty(), new StringProperty("a"), new StringProperty("a", "b") },
                property => Assert.Equal(PropertyType.String, property.Type));
        }

        [Fact]
        public void ConstructorsRefuseValueOrDefaultOutsideBounds()
        {
            Assert.Equal("Value is less than the low bound.",
                Assert.Throws<OutOfBoundsException>(() => new IntegerProperty(-1, 1, 0, 10)).Message);
            Assert.Equal("Value is higher than the upper bound.",
                Assert.Throws<OutOfBoundsException>(() => new IntegerProperty(11, 1, 0, 10)).Message);
            Assert.Equal("Default value is higher than the upper bound.",
                Assert.Throws<OutOfBoundsException>(() => new IntegerProperty(5, 11, 0, 10)).Message);
            // The value 5.0 lies within 0 to 10, but the default of -1.0 is below the low bound,
            // so the message names the default.
            Assert.Equal("Default value is less than the low bound.",
                Assert.Throws<OutOfBoundsException>(() => new RealProperty(5.0, -1.0, 0.0, 10.0)).Message);
            Assert.Equal("Value is higher than the upper bound.",
                Assert.Throws<OutOfBoundsException>(() => new RealProperty(10.5, 1.0, 0.0, 10.0)).Message);
        }

        [Fact]
        public void BoundsAndDefaultsRefuseCrossingValuesAndCarryTheOldOne()
        {
            IntegerProperty pumps = new IntegerProperty(2, 1, 0, 10);
            // A low bound of 12 would pass the upper bound of 10, so it is refused and the old low
            // bound of 0 is carried.
            OutOfBoundsException lower = Assert.Throws<OutOfBoundsException>(() => pumps.LBound = 12);
            lower.GetOriginalValue(out double oldLower);
            Assert.Throws<OutOfBoundsException>(() => pumps.UBound = -1);
            Assert.Throws<OutOfBoundsException>(() => pumps.DefaultValue = 11);
            RealProperty flow = new RealProperty(1.5, 1.0, 0.5, 20.0);
            // An upper bound of 0.25 would fall below the low bound of 0.5, so it is refused and
            // 20.0 is kept.
            OutOfBoundsException upper = Assert.Throws<OutOfBoundsException>(() => flow.UBound = 0.25);
            upper.GetOriginalValue(out double oldUpper);
            OutOfBoundsException defaultValue = Assert.Throws<OutOfBoundsException>(() => flow.DefaultValue = 0.25);
            defaultValue.GetOriginalValue(out double oldDefault);
            // 25.0 is above the upper bound of 20.0, so this low bound is refused as well.
            Assert.Throws<OutOfBoundsException>(() => flow.LBound = 25.0);

            Assert.Equal("Low bound is greater than the upper bound.", lower.Message);
            Assert.Equal(0, oldLower);
            Assert.Equal("Upper bound is less than the low bound.", upper.Message);
            Assert.Equal(20.0, oldUpper);
            Assert.Equal("Default value is less than the low bound.", defaultValue.Message);
            Assert.Equal(1.0, oldDefault);
            // Every refusal above leaves the bounds and defaults as they were built.
            Assert.Equal(new double[] { 0, 10, 1 }, new double[] { pumps.LBound, pumps.UBound, pumps.DefaultValue });
            Assert.Equal(new double[] { 0.5, 20.0, 1.0 }, new double[] { flow.LBound, flow.UBound, flow.DefaultValue });
        }
    }
}
