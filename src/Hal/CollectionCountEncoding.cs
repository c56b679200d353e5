/*
 * Frames an already converted byte sequence with an optional length prefix through a function
 * chosen at construction. The item-count variants write the count passed in by the caller. The
 * byte-count variants ignore it and count the bytes themselves. Only the 2-byte variants use the
 * byte order argument. For two 2-byte items, PrependItemCount1Byte writes 2 before the data and
 * PrependByteCount1Byte writes 4.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Hal
{
    public class CollectionCountEncoding
    {
        private readonly Func<long, IEnumerable<byte>, ByteOrder, IEnumerable<byte>> _addCount;

        private CollectionCountEncoding(Func<long, IEnumerable<byte>, ByteOrder, IEnumerable<byte>> addCount)
        {
            _addCount = addCount;
        }

        /// <summary>
        /// The count argument matters only to the item-count variants. Callers must still pass it,
        /// because the encoding is chosen independently.
        /// </summary>
        public IEnumerable<byte> AddCount(long count, IEnumerable<byte> byteCollection, ByteOrder byteOrder)
        {
            return _addCount(count, byteCollection, byteOrder);
        }

        public static readonly CollectionCountEncoding PrependItemCount1Byte =
            new CollectionCountEncoding((itemCount, bytes, bo) => ByteConvertor.ConvertTo1Byte(itemCount).Concat(bytes));

        public static readonly CollectionCountEncoding PrependItemCount2Bytes =
            new CollectionCountEncoding((itemCount, bytes, bo) => ByteConvertor.ConvertTo2Bytes((uint) itemCount, bo).Concat(bytes));

        /// <summary>
        /// Count() enumerates the sequence before Concat enumerates it again to emit the data.
        /// </summary>
        public static readonly CollectionCountEncoding PrependByteCount1Byte =
            new CollectionCountEncoding((ignored, bytes, bo) => ByteConvertor.ConvertTo1Byte(bytes.Count()).Concat(bytes));

        public static readonly CollectionCountEncoding PrependByteCount2Bytes =
            new CollectionCountEncoding((ignored, bytes, bo) => ByteConvertor.ConvertTo2Bytes((uint) bytes.Count(), bo).Concat(bytes));

        /// <summary>
        /// Returns the data unchanged, with no prefix and no byte-order effect.
        /// </summary>
        public static readonly CollectionCountEncoding None =
            new CollectionCountEncoding((itemcount, bytes, bo) => bytes);
    }
}
