/*
 * Checks XML serialization with XmlSerializer. A Properties collection is written as one Property
 * element per item, holding fields particular to its type. EnumValues arrays are written and read
 * back without losing any key. Export is shared with EnumPropertyTests.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using BelneLia.Hydraulics.Data;
using Xunit;

namespace BelneLia.Hydraulics.Data.Tests
{
    public class XmlExportTests
    {
        /// <summary>
        /// Export serializes to text, parses the text back, and returns the root's Property
        /// children in collection order.
        /// </summary>
        internal static XElement[] Export(Properties model)
        {
            StringWriter text = new StringWriter();
            new XmlSerializer(typeof(Properties)).Serialize(text, model);
            return XElement.Parse(text.ToString()).Elements("Property").ToArray();
        }

        [Fact]
        public void CollectionIsWrittenWithEachTypesElements()
        {
            EnumValues materials = new EnumValues();
            materials.Add(1, "Steel");
            IntegerProperty pumps = new IntegerProperty(2, 1, 0, 10);
            pumps.Description = "Number of pumps";
            Properties model = new Properties();
            model.Add(pumps);
            model.Add(new RealProperty(3.0, 2.0, 0.0, 20.0));
            model.Add(new EnumProperty(materials, 1, 1));
            model.Add(new BooleanProperty(true));
            model.Add(new StringProperty("Main line"));
            // A default-constructed IntegerProperty holds EMPTY everywhere, which is written as
            // "Not Set" for both the value and the bounds.
            model.Add(new IntegerProperty());

            XElement[] written = Export(model);

            Assert.Equal(6, written.Length);
            Assert.Equal("Number of pumps", (string)written[0].Element("Description"));
            Assert.Equal("10", (string)written[0].Element("UpperBound"));
            Assert.Equal("1", (string)written[0].Element("DefaultValue"));
            // The real value 3.0 is written as "3", with no trailing fraction.
            Assert.Equal("3", (string)written[1].Element("Value"));
            Assert.Equal("2", (string)written[1].Element("DefaultValue"));
            // Category and ValueState are written even though this test never sets them, with
            // "Standard" and "None".
            Assert.Equal("Standard", (string)written[2].Element("Category"));
            Assert.Equal("None", (string)written[2].Element("ValueState"));
            // Each list entry becomes an element named from its key, so key 1 is written as
            // Option_1.
            Assert.Equal("Steel", (string)written[2].Element("OptionList").Element("Option_1"));
            Assert.Equal("1", (string)written[2].Element("SelecetedOption"));
            Assert.Equal("True", (string)written[3].Element("Value"));
            Assert.Equal("Main line", (string)written[4].Element("Value"));
            Assert.Equal("Not Set", (string)written[5].Element("Value"));
            Assert.Equal("Not Set", (string)written[5].Element("LowerBound"));
        }

        [Fact]
        public void EnumValuesAreWrittenAndReadBack()
        {
            EnumValues materials = new EnumValues();
            materials.Add(1, "Steel");
            materials.Add(3, "Plastic");
            // The array holds a list with non-contiguous keys 1 and 3, an empty list, and the same
            // list a second time. All three must come back intact.
            XmlSerializer serializer = new XmlSerializer(typeof(EnumValues[]));
            StringWriter text = new StringWriter();

            serializer.Serialize(text, new EnumValues[] { materials, new EnumValues(), materials });
            EnumValues[] read = (EnumValues[])serializer.Deserialize(new StringReader(text.ToString()));

            Assert.Equal(3, read.Length);
            Assert.Equal(2, read[0].Count);
            // The indexer looks up by key, not by position, so [3] finds "Plastic" even though it
            // is the second entry.
            Assert.Equal("Steel", read[0][1]);
            Assert.Equal("Plastic", read[0][3]);
            Assert.Empty(read[1]);
            Assert.Equal("Plastic", read[2][3]);
        }
    }
}
