using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Wellazo;
using Wellazo.Data;
using Wellazo.Objects;
using Wellazo.Text;
using Wellazo.Text.RegularExpressions;
using Xunit;

namespace Tests.Libs
{
    public class HelpersTests
    {
        [Fact]
        public void TrimMultiCharShrinksRunsOfTheSplitChar()
        {
            Assert.Equal(@"C:\a\b\", @"C:\\a\\\b\\".TrimMultiChar('\\'));
            Assert.Equal(" a b ", "  a   b  ".TrimMultiChar(' '));
            Assert.Equal("", "".TrimMultiChar(' '));
            Assert.Null(((string)null).TrimMultiChar(' '));
        }

        [Fact]
        public void ConcatStringJoinsItemsWithTheirConverter()
        {
            Assert.Equal("123", new[] { 1, 2, 3 }.ConcatString());
            Assert.Equal("a;b;", new[] { "a", "b" }.ConcatString(o => o + ";"));
        }

        [Fact]
        public void LeftShiftRecyleRotatesBitsAndBytes()
        {
            // byte 0 is the lowest byte: the top bit of the last byte comes round into byte 0
            var bytes = new byte[] { 0x01, 0x80 };
            Assert.Equal(new byte[] { 0x03, 0x00 }, bytes.LeftShiftRecyle(1));
            Assert.Equal(new byte[] { 0x01, 0x80 }, bytes);
            Assert.Equal(new byte[] { 0x80, 0x01 }, bytes.LeftShiftRecyle(8));
            Assert.Equal(new byte[] { 0x00, 0x03 }, bytes.LeftShiftRecyle(9));
            Assert.Equal(new byte[] { 0x01, 0x80 }, bytes.LeftShiftRecyle(16));
        }

        [Fact]
        public void EscapeAndUnEscapeRoundTrip()
        {
            var escape = new Dictionary<byte, byte> { { 0x7E, 0x01 }, { 0x7D, 0x02 } };
            var unescape = escape.ToDictionary(o => o.Value, o => o.Key);
            var source = new byte[] { 0x30, 0x7E, 0x31, 0x7D };

            var escaped = source.Escape(0x7D, escape);
            Assert.Equal(new byte[] { 0x30, 0x7D, 0x01, 0x31, 0x7D, 0x02 }, escaped);
            Assert.Equal(source, escaped.UnEscape(0x7D, unescape));
        }

        [Fact]
        public void BitHelpersFindAndMeasureSetBits()
        {
            // bits are read from the last byte's top bit down
            Assert.Equal(new[] { 7, 0 }, new byte[] { 0x80, 0x01 }.Distance());
            Assert.Equal(new[] { 3 }, new byte[] { 0x10 }.Distance());
            Assert.Equal(3, new byte[] { 0x10 }.FirstIndexWithH2L());
            Assert.Equal(9, new byte[] { 0x00, 0x40 }.FirstIndexWithH2L());
            Assert.Equal(-1, new byte[] { 0x00, 0x00 }.FirstIndexWithH2L());

            var data = new byte[2];
            var bits = new BitArray(data);
            bits[11] = true;
            Assert.Equal(new byte[] { 0x00, 0x08 }, data);
            Assert.True(bits[8, 16][3]);
            bits[8, 16][3] = false;
            Assert.False(bits[11]);
            Assert.Equal(16, bits.Count);
        }

        public class Person
        {
            public string Name { get; set; }
            public int Age { get; set; }
            public Person Friend { get; set; }
            public string Note;
        }

        [Fact]
        public void ObjectHelperConvertsBetweenObjectsAndDictionaries()
        {
            var person = new Person { Name = "Li", Age = 30, Note = "n" };
            var dic = person.ToDictionary();
            Assert.Equal("Li", dic["Name"]);
            Assert.Equal(30, dic["Age"]);
            Assert.Equal("n", dic["Note"]);

            dic["Friend"] = new Dictionary<string, object> { { "Name", "Wang" } };
            var copy = ObjectHelper.CreateObjectFrom<Person>(dic);
            Assert.Equal("Li", copy.Name);
            Assert.Equal(30, copy.Age);
            Assert.Equal("n", copy.Note);
            Assert.Equal("Wang", copy.Friend.Name);
        }

        [Fact]
        public void AttachPropertyStaysWithItsObject()
        {
            var owner = new object();
            owner.SetAttachPropery("tag");
            Assert.Equal("tag", owner.GetAttachProperty<string>());
            Assert.Null(new object().GetAttachProperty<string>());
            Assert.Null(owner.GetAttachProperty<Person>());
        }

        public class Target
        {
            public string Title { get; set; }
            public int Size;
        }

        [Fact]
        public void ObjectBinderConvertFillsPropertiesAndFieldsByMemberName()
        {
            var convert = new ObjectBinderConvert<Person, Target>(
                new ConvertBinder<Person, Target> { Expression = o => o.Name, Member = o => o.Title },
                new ConvertBinder<Person, Target> { Expression = o => o.Age, Member = o => o.Size });

            var target = convert.Convert(new Person { Name = "Li", Age = 3 });
            Assert.Equal("Li", target.Title);
            Assert.Equal(3, target.Size);
            Assert.Equal("Title", TypeHelper.Property<Target, string>(o => o.Title).Name);
        }

        [Fact]
        public void ConverterReturnsTheSameValueAsAnotherTypeParameter()
        {
            var id = Guid.NewGuid();
            Assert.Equal(id, Wellazo.Converter.ConvertWithOutBox<Guid, Guid>(id));
        }

        [Fact]
        public void RegexStringEscapesRawText()
        {
            RegexString raw = "1+1=(2)";
            var regex = RegexString.Format(@"^{0}\s*{1}$", "a.b", "[x]");

            Assert.Matches(raw, "1+1=(2)");
            Assert.DoesNotMatch(raw, "11=2");
            Assert.Matches(regex, "a.b  [x]");
            Assert.DoesNotMatch(regex, "axb[x]");
            Assert.Equal(@"a\.b\*", (string)(new RegexString("a") + new RegexString(@"\.b").AddRawString("*")));
        }

        [Fact]
        public void MathExtendPicksExtremesAndAveragesDecibels()
        {
            Assert.Equal(9, MathExtend.Max(3, 9, 1));
            Assert.Equal(1, MathExtend.Min(3, 9, 1));
            Assert.Equal(20, MathExtend.Decibel(new[] { 20d, 20d }), 6);
            Assert.Equal(10 * Math.Log10(50.5), MathExtend.Decibel(new[] { 0d, 20d }), 6);
        }

        [Fact]
        public void AngleAndExchangeColorConvert()
        {
            var angle = Wellazo.Mathematics.Angle.FromDegree(12.5125);
            Assert.Equal(12, angle.Degree);
            Assert.Equal(30, angle.Minute);
            Assert.Equal(45, angle.Second, 6);
            Assert.Equal(12.5125, angle.ToDegree(), 6);

            var color = Wellazo.Drawing.ExchangeColor.FromRgb(0x102030);
            Assert.Equal(new byte[] { 255, 0x10, 0x20, 0x30 }, new[] { color.A, color.R, color.G, color.B });
        }

        [Fact]
        public void DataTableHelperConvertsRowsObjectsAndPivots()
        {
            var people = new[] { new Person { Name = "Li", Age = 3 }, new Person { Name = "Wang", Age = 4 } };
            var table = people.ToDataTable();
            Assert.Equal(new[] { "Name", "Age", "Friend" }, table.Columns.Cast<DataColumn>().Select(o => o.ColumnName));
            Assert.Equal(DBNull.Value, table.Rows[0]["Friend"]);

            var rows = table.ConvertToEnumerable().ToList();
            Assert.Equal("Wang", rows[1].GetType().GetProperty("Name").GetValue(rows[1], null));
            Assert.Equal(3, rows[0].GetType().GetProperty("Age").GetValue(rows[0], null));
            Assert.Equal(new[] { 3, 4 }, table.ConvertToEnumerable(o => (int)o["Age"]));

            var sales = new DataTable();
            sales.Columns.Add("Shop");
            sales.Columns.Add("Month");
            sales.Columns.Add("Amount", typeof(int));
            sales.Rows.Add("A", "Jan", 5);
            sales.Rows.Add("A", "Feb", 7);
            sales.Rows.Add("B", "Jan", 3);
            var pivot = sales.RowsToCols("Month", "Shop", "Amount");
            Assert.Equal(new[] { "Shop", "Jan", "Feb" }, pivot.Columns.Cast<DataColumn>().Select(o => o.ColumnName));
            Assert.Equal(new object[] { "A", "5", "7" }, pivot.Rows[0].ItemArray);
            Assert.Equal(new object[] { "B", "3", DBNull.Value }, pivot.Rows[1].ItemArray);
        }

        [Fact]
        public void DbHelperAddsParametersAndPicksTheAdapterOfTheCommand()
        {
            var command = new System.Data.SqlClient.SqlCommand("select @a");
            Assert.Same(command, command.AddParamter("@a", 5));
            Assert.Equal(5, ((IDataParameter)command.Parameters["@a"]).Value);
            Assert.IsType<System.Data.SqlClient.SqlDataAdapter>(command.CreateDataAdapter());
            Assert.IsType<Wellazo.Data.SqlClient.SqlDbBulk>(new System.Data.SqlClient.SqlConnection().CreateBulkCopy());
            Assert.Null(new System.Data.Odbc.OdbcConnection().CreateBulkCopy());
        }
    }
}
