// Stand-in for the lite protobuf runtime the message classes are written against (a non-generic
// IMessage without descriptors). The wire encoding itself is done by the real Google.Protobuf
// package, reached through the extern alias ProtobufReal.
extern alias ProtobufReal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Real = ProtobufReal::Google.Protobuf;

namespace Google.Protobuf
{
    public interface IMessage
    {
        void MergeFrom(CodedInputStream input);
        void WriteTo(CodedOutputStream output);
        int CalculateSize();
    }

    public static class MessageExtensions
    {
        public static void WriteTo(this IMessage message, Stream output)
        {
            var coded = new CodedOutputStream(output);
            message.WriteTo(coded);
            coded.Flush();
        }

        public static byte[] ToByteArray(this IMessage message)
        {
            var ms = new MemoryStream();
            message.WriteTo(ms);
            return ms.ToArray();
        }
    }

    public static class ProtoPreconditions
    {
        public static T CheckNotNull<T>(T value, string name) where T : class
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
            return value;
        }
    }

    public sealed class MessageParser<T> where T : IMessage
    {
        private readonly Func<T> _factory;

        public MessageParser(Func<T> factory)
        {
            _factory = factory;
        }

        public T ParseFrom(byte[] data)
        {
            return ParseFrom(new CodedInputStream(data));
        }

        public T ParseFrom(byte[] data, int offset, int length)
        {
            return ParseFrom(new CodedInputStream(data, offset, length));
        }

        public T ParseFrom(CodedInputStream input)
        {
            T message = _factory();
            message.MergeFrom(input);
            return message;
        }
    }

    /// <summary>
    /// There is no == operator here, so == on two ByteStrings compares references, unlike the
    /// library's ByteString, whose == compares contents; Equals compares contents in both.
    /// </summary>
    public sealed class ByteString
    {
        private readonly byte[] _bytes;

        public static readonly ByteString Empty = new ByteString(new byte[0]);

        private ByteString(byte[] bytes)
        {
            _bytes = bytes;
        }

        public int Length { get { return _bytes.Length; } }

        public static ByteString CopyFrom(byte[] bytes)
        {
            return new ByteString((byte[])bytes.Clone());
        }

        public static ByteString CopyFromUtf8(string text)
        {
            return new ByteString(Encoding.UTF8.GetBytes(text));
        }

        public byte[] ToByteArray()
        {
            return (byte[])_bytes.Clone();
        }

        internal Real.ByteString ToReal()
        {
            return Real.ByteString.CopyFrom(_bytes);
        }

        internal static ByteString FromReal(Real.ByteString real)
        {
            return new ByteString(real.ToByteArray());
        }

        public override bool Equals(object obj)
        {
            var other = obj as ByteString;
            if (other == null || other._bytes.Length != _bytes.Length)
            {
                return false;
            }
            for (int i = 0; i < _bytes.Length; i++)
            {
                if (_bytes[i] != other._bytes[i])
                {
                    return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 23;
            foreach (byte b in _bytes)
            {
                hash = hash * 31 + b;
            }
            return hash;
        }
    }

    public sealed class CodedInputStream
    {
        private readonly Real.CodedInputStream _in;

        /// <summary>
        /// A null buffer throws NullReferenceException here from buffer.Length, whereas the
        /// library's constructor throws ArgumentNullException.
        /// </summary>
        public CodedInputStream(byte[] buffer) : this(buffer, 0, buffer.Length)
        {
        }

        public CodedInputStream(byte[] buffer, int offset, int length)
        {
            _in = new Real.CodedInputStream(new MemoryStream(buffer, offset, length, false));
        }

        /// <summary>The tag read last, so a repeated field can tell packed from unpacked input.</summary>
        public uint LastTag { get; private set; }

        public bool IsAtEnd { get { return _in.IsAtEnd; } }

        public uint ReadTag() { return LastTag = _in.ReadTag(); }
        public void SkipLastField() { _in.SkipLastField(); }
        public int ReadInt32() { return _in.ReadInt32(); }
        public long ReadInt64() { return _in.ReadInt64(); }
        public uint ReadUInt32() { return _in.ReadUInt32(); }
        public ulong ReadUInt64() { return _in.ReadUInt64(); }
        public bool ReadBool() { return _in.ReadBool(); }
        public int ReadEnum() { return _in.ReadEnum(); }
        public double ReadDouble() { return _in.ReadDouble(); }
        public string ReadString() { return _in.ReadString(); }
        public ByteString ReadBytes() { return ByteString.FromReal(_in.ReadBytes()); }

        /// <summary>A length-delimited field read whole and handed on as its own input.</summary>
        internal CodedInputStream ReadDelimited()
        {
            return new CodedInputStream(_in.ReadBytes().ToByteArray());
        }

        /// <summary>
        /// Each nested message is parsed from a fresh stream, so the library's recursion depth
        /// limit (100 by default) is never reached or enforced here.
        /// </summary>
        public void ReadMessage(IMessage message)
        {
            message.MergeFrom(ReadDelimited());
        }
    }

    public sealed class CodedOutputStream
    {
        private readonly Real.CodedOutputStream _out;

        public CodedOutputStream(Stream output)
        {
            _out = new Real.CodedOutputStream(output, true);
        }

        public void Flush() { _out.Flush(); }
        public void WriteRawTag(byte b1) { _out.WriteRawTag(b1); }
        public void WriteRawTag(byte b1, byte b2) { _out.WriteRawTag(b1, b2); }
        public void WriteTag(uint tag) { _out.WriteTag(tag); }
        public void WriteLength(int length) { _out.WriteLength(length); }
        public void WriteInt32(int value) { _out.WriteInt32(value); }
        public void WriteInt64(long value) { _out.WriteInt64(value); }
        public void WriteUInt32(uint value) { _out.WriteUInt32(value); }
        public void WriteUInt64(ulong value) { _out.WriteUInt64(value); }
        public void WriteBool(bool value) { _out.WriteBool(value); }
        public void WriteEnum(int value) { _out.WriteEnum(value); }
        public void WriteDouble(double value) { _out.WriteDouble(value); }
        public void WriteString(string value) { _out.WriteString(value); }
        public void WriteBytes(ByteString value) { _out.WriteBytes(value.ToReal()); }

        public void WriteMessage(IMessage value)
        {
            _out.WriteLength(value.CalculateSize());
            value.WriteTo(this);
        }

        public static int ComputeInt32Size(int value) { return Real.CodedOutputStream.ComputeInt32Size(value); }
        public static int ComputeInt64Size(long value) { return Real.CodedOutputStream.ComputeInt64Size(value); }
        public static int ComputeUInt32Size(uint value) { return Real.CodedOutputStream.ComputeUInt32Size(value); }
        public static int ComputeUInt64Size(ulong value) { return Real.CodedOutputStream.ComputeUInt64Size(value); }
        public static int ComputeEnumSize(int value) { return Real.CodedOutputStream.ComputeEnumSize(value); }
        public static int ComputeStringSize(string value) { return Real.CodedOutputStream.ComputeStringSize(value); }
        public static int ComputeLengthSize(int length) { return Real.CodedOutputStream.ComputeLengthSize(length); }

        public static int ComputeBytesSize(ByteString value)
        {
            return ComputeLengthSize(value.Length) + value.Length;
        }

        public static int ComputeMessageSize(IMessage value)
        {
            int size = value.CalculateSize();
            return ComputeLengthSize(size) + size;
        }
    }

    public sealed class FieldCodec<T>
    {
        internal readonly uint Tag;
        internal readonly bool Packable;
        internal readonly Func<CodedInputStream, T> Reader;
        internal readonly Action<CodedOutputStream, T> Writer;
        internal readonly Func<T, int> Sizer;

        internal FieldCodec(uint tag, bool packable, Func<CodedInputStream, T> reader, Action<CodedOutputStream, T> writer, Func<T, int> sizer)
        {
            Tag = tag;
            Packable = packable;
            Reader = reader;
            Writer = writer;
            Sizer = sizer;
        }

        /// <summary>A tag of wire type 2 on a number field asks for the packed form.</summary>
        internal bool WritesPacked { get { return Packable && (Tag & 7) == 2; } }
    }

    public static class FieldCodec
    {
        public static FieldCodec<int> ForInt32(uint tag)
        {
            return new FieldCodec<int>(tag, true, i => i.ReadInt32(), (o, v) => o.WriteInt32(v), CodedOutputStream.ComputeInt32Size);
        }

        public static FieldCodec<string> ForString(uint tag)
        {
            return new FieldCodec<string>(tag, false, i => i.ReadString(), (o, v) => o.WriteString(v), CodedOutputStream.ComputeStringSize);
        }

        public static FieldCodec<ByteString> ForBytes(uint tag)
        {
            return new FieldCodec<ByteString>(tag, false, i => i.ReadBytes(), (o, v) => o.WriteBytes(v), CodedOutputStream.ComputeBytesSize);
        }

        public static FieldCodec<T> ForEnum<T>(uint tag, Func<T, int> toInt32, Func<int, T> fromInt32)
        {
            return new FieldCodec<T>(tag, true, i => fromInt32(i.ReadEnum()), (o, v) => o.WriteEnum(toInt32(v)), v => CodedOutputStream.ComputeEnumSize(toInt32(v)));
        }

        public static FieldCodec<T> ForMessage<T>(uint tag, MessageParser<T> parser) where T : IMessage
        {
            return new FieldCodec<T>(tag, false, i =>
            {
                T message = parser.ParseFrom(i.ReadDelimited());
                return message;
            }, (o, v) => o.WriteMessage(v), v => CodedOutputStream.ComputeMessageSize(v));
        }
    }

    namespace Reflection
    {
        /// <summary>Placeholder: the lite runtime has no descriptors; the messages only import this namespace.</summary>
        public sealed class MessageDescriptor
        {
        }
    }

    namespace Collections
    {
        /// <summary>
        /// Equals and GetHashCode are not overridden, so two lists with the same items are unequal
        /// here, unlike the library's RepeatedField, which compares element by element.
        /// </summary>
        public sealed class RepeatedField<T> : IList<T>
        {
            private readonly List<T> _items = new List<T>();

            public void AddEntriesFrom(CodedInputStream input, FieldCodec<T> codec)
            {
                // Number fields come packed (one length-delimited run) or one value per tag.
                if (codec.Packable && (input.LastTag & 7) == 2)
                {
                    CodedInputStream packed = input.ReadDelimited();
                    while (!packed.IsAtEnd)
                    {
                        _items.Add(codec.Reader(packed));
                    }
                }
                else
                {
                    _items.Add(codec.Reader(input));
                }
            }

            public int CalculateSize(FieldCodec<T> codec)
            {
                if (_items.Count == 0)
                {
                    return 0;
                }
                int tagSize = CodedOutputStream.ComputeUInt32Size(codec.Tag);
                int dataSize = 0;
                foreach (T item in _items)
                {
                    dataSize += codec.Sizer(item);
                }
                if (codec.WritesPacked)
                {
                    return tagSize + CodedOutputStream.ComputeLengthSize(dataSize) + dataSize;
                }
                return tagSize * _items.Count + dataSize;
            }

            public void WriteTo(CodedOutputStream output, FieldCodec<T> codec)
            {
                if (_items.Count == 0)
                {
                    return;
                }
                if (codec.WritesPacked)
                {
                    int dataSize = 0;
                    foreach (T item in _items)
                    {
                        dataSize += codec.Sizer(item);
                    }
                    output.WriteTag(codec.Tag);
                    output.WriteLength(dataSize);
                    foreach (T item in _items)
                    {
                        codec.Writer(output, item);
                    }
                    return;
                }
                foreach (T item in _items)
                {
                    output.WriteTag(codec.Tag);
                    codec.Writer(output, item);
                }
            }

            public void Add(T item)
            {
                ProtoPreconditions.CheckNotNull((object)item, nameof(item));
                _items.Add(item);
            }

            /// <summary>
            /// A null sequence fails in the foreach with NullReferenceException, where the library
            /// throws ArgumentNullException.
            /// </summary>
            public void Add(IEnumerable<T> values)
            {
                foreach (T item in values)
                {
                    Add(item);
                }
            }

            /// <summary>
            /// The setter stores null without a check, unlike the library, which throws
            /// ArgumentNullException for a null item.
            /// </summary>
            public T this[int index] { get { return _items[index]; } set { _items[index] = value; } }
            public int Count { get { return _items.Count; } }
            public bool IsReadOnly { get { return false; } }
            public void Clear() { _items.Clear(); }
            public bool Contains(T item) { return _items.Contains(item); }
            public void CopyTo(T[] array, int arrayIndex) { _items.CopyTo(array, arrayIndex); }
            public IEnumerator<T> GetEnumerator() { return _items.GetEnumerator(); }
            IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
            public int IndexOf(T item) { return _items.IndexOf(item); }
            /// <summary>
            /// Insert accepts null here, unlike the library, which throws ArgumentNullException as
            /// Add does.
            /// </summary>
            public void Insert(int index, T item) { _items.Insert(index, item); }
            public bool Remove(T item) { return _items.Remove(item); }
            public void RemoveAt(int index) { _items.RemoveAt(index); }
        }
    }
}
