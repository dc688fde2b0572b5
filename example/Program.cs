/*
 * Builds a small property model of integer, real, enumerated, boolean and string values, each
 * carrying its own default and bounds, then collects them into a Properties collection. It listens
 * for a value change, makes one accepted assignment and one refused assignment, and reads the
 * value that was kept after the refusal. Finally it writes the whole collection to the console as
 * XML.
 */
using System;
using System.Xml.Serialization;
using BelneLia.Hydraulics.Data;

namespace BelneLia.Hydraulics.Example
{
    public static class Program
    {
        public static void Main()
        {
            EnumValues pipeMaterials = new EnumValues();
            pipeMaterials.Add(1, "Steel");
            pipeMaterials.Add(2, "Copper");

            // The arguments are value, default, low bound and upper bound, so this is 2 pumps with
            // a default of 1 and an allowed range of 0 to 10.
            IntegerProperty pumpCount = new IntegerProperty(2, 1, 0, 10);
            pumpCount.Description = "Number of pumps";
            RealProperty flow = new RealProperty(1.5, 1.0, 0.0, 20.0);
            flow.Description = "Flow rate";
            Properties model = new Properties();
            model.Add(pumpCount);
            model.Add(flow);
            model.Add(new EnumProperty(pipeMaterials, 1, 1));
            model.Add(new BooleanProperty(true));
            model.Add(new StringProperty("Main line"));

            // The handler receives the previous value, so this assignment prints 1.5.
            flow.AfterValueChanged += (sender, oldValue) =>
                Console.WriteLine("Flow rate changed from " + oldValue);
            flow.Value = 12.5;

            try
            {
                // 25.0 is above the upper bound of 20.0, so the setter throws and the value stays
                // at 12.5.
                flow.Value = 25.0;
            }
            catch (OutOfBoundsException e)
            {
                // The exception carries the value in force before the refused assignment, so this
                // prints 12.5.
                e.GetOriginalValue(out double kept);
                Console.WriteLine(e.Message + " Kept: " + kept);
            }

            new XmlSerializer(typeof(Properties)).Serialize(Console.Out, model);
            Console.WriteLine();
        }
    }
}
