/*
 * Collects bytes in order into one growing list through chained Add calls, each of which returns
 * the same builder. Multi-byte numbers go through ByteConvertor in either an explicit byte order
 * or the builder's default byte order. Strings are encoded and then framed by a
 * StringLengthEncoding. Collections are converted item by item and framed by a
 * CollectionCountEncoding using the default order. Build and BuildAsArray read the accumulated
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Hal
{
    public class ByteListBuilder
    {
        /// <summary>
        /// Used by every overload without an explicit order and by all collection conversions.
        /// Changing it affects only bytes added afterwards.
        /// </summary>
        private ByteOrder _defaultByteOrder = ByteOrder.BigEndian;
        private List<byte> _list = new List<byte>();

        public ByteListBuilder()
        {
        }

        public ByteListBuilder WithDefaultByteOrder(ByteOrder byteOrder)
        {
            _defaultByteOrder = byteOrder;
            return this;
        }

        public ByteListBuilder AddByte(byte b)
        {
            _list.Add(b);
            return this;
        }

        /// <summary>
        /// Convert.ToByte maps true to 1 and false to 0.
        /// </summary>
        public ByteListBuilder AddByte(bool b)
        {
            _list.Add(Convert.ToByte(b));
            return this;
        }

        public ByteListBuilder AddBytes(IEnumerable<byte> bytes)
        {
            _list.AddRange(bytes);

            return this;
        }

        /// <summary>
        /// Reads the default order at call time, so a later WithDefaultByteOrder does not alter
        /// bytes already added.
        /// </summary>
        public ByteListBuilder Add2Bytes(Int16 s)
        {
            return Add2Bytes(s, _defaultByteOrder);
        }

        public ByteListBuilder Add2Bytes(Int16 s, ByteOrder byteOrder)
        {
            _list.AddRange(ByteConvertor.ConvertTo2Bytes(s, byteOrder));
            return this;
        }

        public ByteListBuilder Add2Bytes(UInt16 s)
        {
            return Add2Bytes(s, _defaultByteOrder);
        }

        public ByteListBuilder Add2Bytes(UInt16 s, ByteOrder byteOrder)
        {
            _list.AddRange(ByteConvertor.ConvertTo2Bytes(s, byteOrder));
            return this;
        }

        public ByteListBuilder Add4Bytes(Int32 i)
        {
            return Add4Bytes(i, _defaultByteOrder);
        }

        public ByteListBuilder Add4Bytes(Int32 i, ByteOrder byteOrder)
        {
            _list.AddRange(ByteConvertor.ConvertTo4Bytes(i, byteOrder));
            return this;
        }

        public ByteListBuilder Add4Bytes(UInt32 i)
        {
            return Add4Bytes(i, _defaultByteOrder);
        }

        public ByteListBuilder Add4Bytes(UInt32 i, ByteOrder byteOrder)
        {
            _list.AddRange(ByteConvertor.ConvertTo4Bytes(i, byteOrder));
            return this;
        }

        public ByteListBuilder Add8Bytes(Int64 l)
        {
            return Add8Bytes(l, _defaultByteOrder);
        }

        public ByteListBuilder Add8Bytes(Int64 l, ByteOrder byteOrder)
        {
            _list.AddRange(ByteConvertor.ConvertTo8Bytes(l, byteOrder));
            return this;
        }

        public ByteListBuilder Add8Bytes(UInt64 l)
        {
            return Add8Bytes(l, _defaultByteOrder);
        }

        public ByteListBuilder Add8Bytes(UInt64 l, ByteOrder byteOrder)
        {
            _list.AddRange(ByteConvertor.ConvertTo8Bytes(l, byteOrder));
            return this;
        }

        /// <summary>
        /// Defaults to UTF-8 followed by a single terminating zero byte.
        /// </summary>
        public ByteListBuilder AddString(String s)
        {
            return AddString(s, Encoding.UTF8, StringLengthEncoding.NullTerminated);
        }

        public ByteListBuilder AddString(String s, StringLengthEncoding lengthEncoding)
        {
            return AddString(s, Encoding.UTF8, lengthEncoding);
        }

        /// <summary>
        /// The length framing is applied to the encoded bytes, not to the characters, so a
        /// multi-byte UTF-8 character counts as several bytes.
        /// </summary>
        public ByteListBuilder AddString(String s, Encoding encoding, StringLengthEncoding lengthEncoding)
        {
            var bytes = encoding.GetBytes(s);
            _list.AddRange(lengthEncoding.AddBytes(bytes));
            return this;
        }

        public ByteListBuilder AddCollection(IEnumerable<byte> collection, CollectionCountEncoding countEncoding)
        {
            // For single bytes the item count and the byte count are equal, so item-count and
            // byte-count encodings give the same prefix here.
            var list = collection.ToList();
            _list.AddRange(countEncoding.AddCount(list.Count, list, _defaultByteOrder));
            return this;
        }

        /// <summary>
        /// Each item becomes 4 bytes. With 3 items, PrependItemCount1Byte writes 3 as the prefix,
        /// while PrependByteCount1Byte writes 12.
        /// </summary>
        public ByteListBuilder AddCollection(IEnumerable<UInt32> collection, CollectionCountEncoding countEncoding)
        {
            return AddCollection(collection, countEncoding, i => ByteConvertor.ConvertTo4Bytes(i, _defaultByteOrder));
        }

        public ByteListBuilder AddCollection(IEnumerable<Int32> collection, CollectionCountEncoding countEncoding)
        {
            return AddCollection(collection, countEncoding, i => ByteConvertor.ConvertTo4Bytes(i, _defaultByteOrder));
        }

        /// <summary>
        /// Each item becomes 2 bytes. Two items give an item-count prefix of 2 and a byte-count
        /// prefix of 4.
        /// </summary>
        public ByteListBuilder AddCollection(IEnumerable<Int16> collection, CollectionCountEncoding countEncoding)
        {
            return AddCollection(collection, countEncoding, i => ByteConvertor.ConvertTo2Bytes(i, _defaultByteOrder));
        }

        public ByteListBuilder AddCollection(IEnumerable<UInt16> collection, CollectionCountEncoding countEncoding)
        {
            return AddCollection(collection, countEncoding, i => ByteConvertor.ConvertTo2Bytes(i, _defaultByteOrder));
        }

        private ByteListBuilder AddCollection<T>(IEnumerable<T> collection, CollectionCountEncoding countEncoding, Func<T, IEnumerable<byte>> itemConvertor)
        {
            // Materialised once so that the count and the converted items come from the same
            // enumeration of the source.
            var list = collection.ToList();
            var bytes = list.SelectMany(itemConvertor);
            // AddRange enumerates the lazy SelectMany immediately. The item conversion therefore
            // uses the default order in effect during this call.
            _list.AddRange(countEncoding.AddCount(list.Count, bytes, _defaultByteOrder));
            return this;
        }

        /// <summary>
        /// Returns the internal list itself, so any later Add call on this builder also changes the
        /// list already handed out.
        /// </summary>
        public List<byte> Build()
        {
            return _list;
        }

        /// <summary>
        /// Copies the bytes, so the array does not change with later additions.
        /// </summary>
        public byte[] BuildAsArray()
        {
            return _list.ToArray();
        }
    }
}
