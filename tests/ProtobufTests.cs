/*
 * Round-trips every concrete IMessage type found in the assembly that holds PAccount's ping
 * message. Messages supplies the types as theory data, and Fill sets each writable property and
 * adds two items to each repeated field by reflection, taking values from Sample. The theory then
 * serializes the message, checks CalculateSize against the byte count, parses the bytes through
 * the static Parser and compares the result with AssertSame, which recurses through nested
 * messages and sequences. A separate fact checks that MessageDataFactory returns null for a
 * cut-off body and leaves the stream just past the length it was given.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using Google.Protobuf;
using IxnoMex.Message;
using Xunit;

/// <summary>
/// Every message class of every package, filled in each kind of field it has, written, measured
/// and parsed back.
/// </summary>
public class ProtobufTests
{
    public static TheoryData<Type> Messages()
    {
        var data = new TheoryData<Type>();
        // Types are sorted by full name so theory cases keep the same order between runs. Abstract
        // types are filtered out because Activator.CreateInstance cannot construct them.
        foreach (Type type in typeof(PAccount.CTS_Ping_MSG).Assembly.GetTypes().Where(t => typeof(IMessage).IsAssignableFrom(t) && !t.IsAbstract).OrderBy(t => t.FullName))
        {
            data.Add(type);
        }
        return data;
    }

    /// <summary>Sample values that differ from each field's default (and between fields).</summary>
    private static object Sample(Type type, int seed, int depth)
    {
        // Each scalar is offset by the property's seed so fields in one message get distinct
        // values; the third property, if it is an int, gets 1003. Large bases such as 5000000000
        // (beyond int range) and 300 (two varint bytes) exercise multi-byte encodings.
        if (type == typeof(int)) return 1000 + seed;
        if (type == typeof(long)) return 5000000000L + seed;
        if (type == typeof(uint)) return (uint)(300 + seed);
        if (type == typeof(ulong)) return (ulong)(9000000000UL + (ulong)seed);
        if (type == typeof(bool)) return true;
        if (type == typeof(double)) return 2.5 + seed;
        if (type == typeof(string)) return "text " + seed + " 文字";
        if (type == typeof(ByteString)) return ByteString.CopyFrom(new byte[] { 1, 2, (byte)seed });
        // Enum values alternate by seed parity: seed 4 gives 3 and seed 5 gives 4. Enum.ToObject
        // does not check that the number is a defined member.
        if (type.IsEnum) return Enum.ToObject(type, 3 + seed % 2);
        // Recursion stops once depth passes 3: Fill at depth 4 calls Sample, which returns an
        // empty instance, so message types that contain themselves cannot loop forever.
        if (typeof(IMessage).IsAssignableFrom(type)) return depth > 3 ? Activator.CreateInstance(type) : Fill((IMessage)Activator.CreateInstance(type), depth + 1);
        // Any field type not listed above, such as float, fails the test with the type's name
        // rather than being skipped.
        throw new NotSupportedException(type.FullName);
    }

    private static IMessage Fill(IMessage message, int depth)
    {
        int seed = 0;
        foreach (PropertyInfo p in message.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            // The seed starts at 1 and grows for every public property, including those that end
            // up skipped, so each filled field keeps its own offset.
            seed++;
            Type type = p.PropertyType;
            // Repeated fields have no setter, so items are added to the existing RepeatedField;
            // two items (seed and seed + 1) check that both count and order survive parsing.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Google.Protobuf.Collections.RepeatedField<>))
            {
                Type item = type.GetGenericArguments()[0];
                // GetMethod with the item type as the single parameter selects the Add overload
                // that takes one element.
                MethodInfo add = type.GetMethod("Add", new[] { item });
                add.Invoke(p.GetValue(message), new[] { Sample(item, seed, depth) });
                add.Invoke(p.GetValue(message), new[] { Sample(item, seed + 1, depth) });
            }
            else if (p.CanWrite)
            {
                // Get-only properties that are not RepeatedField, such as map fields, stay at
                // their initial values.
                p.SetValue(message, Sample(type, seed, depth));
            }
        }
        return message;
    }

    /// <summary>
    /// Compares by reading the same public properties on both sides rather than calling message
    /// Equals, so a failure names its path, for example Name.Items[1].Text.
    /// </summary>
    private static void AssertSame(object expected, object actual, string path)
    {
        if (expected is IMessage)
        {
            // A missing nested message fails here, before its properties are read on a null
            // object.
            Assert.True(actual != null, path + " is missing");
            foreach (PropertyInfo p in expected.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                AssertSame(p.GetValue(expected), p.GetValue(actual), path + "." + p.Name);
            }
        }
        else if (expected is IEnumerable && !(expected is string))
        {
            // Strings are excluded above so they compare whole; ByteString, repeated fields and
            // maps are enumerable and are compared element by element.
            object[] e = ((IEnumerable)expected).Cast<object>().ToArray();
            object[] a = ((IEnumerable)actual).Cast<object>().ToArray();
            Assert.True(e.Length == a.Length, path + " count " + a.Length);
            for (int i = 0; i < e.Length; i++)
            {
                AssertSame(e[i], a[i], path + "[" + i + "]");
            }
        }
        else
        {
            // Scalars and enums are compared with object.Equals, so both boxed values must also
            // have the same runtime type.
            Assert.True(Equals(expected, actual), path + ": " + expected + " became " + actual);
        }
    }

    private static IMessage Parse(Type type, byte[] bytes)
    {
        // The parser type differs per message, so ParseFrom(byte[]) is looked up on the object
        // returned by the static Parser property.
        object parser = type.GetProperty("Parser", BindingFlags.Public | BindingFlags.Static).GetValue(null);
        return (IMessage)parser.GetType().GetMethod("ParseFrom", new[] { typeof(byte[]) }).Invoke(parser, new object[] { bytes });
    }

    [Theory]
    [MemberData(nameof(Messages))]
    public void FilledMessageIsWrittenMeasuredAndParsedBack(Type type)
    {
        IMessage message = Fill((IMessage)Activator.CreateInstance(type), 0);
        byte[] bytes = message.ToByteArray();
        // The size the message computes must equal the bytes its writer produced.
        Assert.Equal(message.CalculateSize(), bytes.Length);
        AssertSame(message, Parse(type, bytes), type.Name);

        // A field this client does not know (number 1000, a varint and a string) is skipped.
        byte[] unknown = { 0xC0, 0x3E, 0x05, 0xC2, 0x3E, 0x02, (byte)'h', (byte)'i' };
        // AssertSame reads only public properties, so whatever the parser keeps of the extra field
        // does not affect the comparison.
        AssertSame(message, Parse(type, unknown.Concat(bytes).Concat(unknown).ToArray()), type.Name);
    }

    [Fact]
    public void BodyCutShortGivesNoBodyAndKeepsTheStreamInStep()
    {
        const int command = 202;
        // The command number links STC_Ping_MSG to the factory; DeserializeMessageData looks the
        // type up by that number.
        MessageDataFactory.RegisterDeserializeDataType<PAccount.STC_Ping_MSG>(command);
        byte[] body = new PAccount.STC_Ping_MSG { Wtime = 1, RequestAll = { ByteString.CopyFromUtf8("0123456789") } }.ToByteArray();
        var stream = new MemoryStream();
        // The stream holds the message minus its last 4 bytes, then a marker byte 42.
        stream.Write(body, 0, body.Length - 4);
        stream.Write(new byte[] { 42 }, 0, 1);
        stream.Position = 0;

        // The declared length equals the bytes present, but those bytes are an incomplete message,
        // so parsing fails and null is returned.
        Assert.Null(MessageDataFactory.DeserializeMessageData(command, stream, body.Length - 4));
        // Reading 42 next shows that exactly the declared length was consumed: no fewer after the
        // failure and none past it.
        Assert.Equal(42, stream.ReadByte());
    }
}
