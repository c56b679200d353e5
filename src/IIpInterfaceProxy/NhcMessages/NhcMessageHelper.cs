using System;
using System.Text;

namespace IIpInterfaceProxy.NhcMessages
{
	/// <summary>
	/// Class that allow to convert Nhc messages.
	/// </summary>
	public static class NhcMessageHelper
	{
		/// <summary>
		/// Convert an array of uint to an array of bytes.
        /// For each uint convert it to big endian if required and write bytes until high end or sizeInBytes is reached
        /// This code is designed to operate correctly on a big endian as well as a little endian architecture.
        /// BitConverter.IsLittleEndian indicates whether the architecture is little endian or big endian.
        /// We have to convert uints / multi-bytes into an array of bytes that is in little endian hex form / big endian bit order
        /// So we needed to convert uints to little endian hex form and then reverse bit order
        /// If we are on a big endian architecture we will need to double reverse, so first we convert to little endian hex then
        /// reverse the order of the bytes, then we do it again
        /// </summary>
        /// <param name="inputArray">The uint word array.</param>
        /// <param name="sizeInBytes">the size in bytes of the final result</param>
        /// <returns>The bytes array corresponding to the uint array.</returns>
		public static byte[] ConvertUIntWordArrayToByteArray(uint[] inputArray, uint sizeInBytes)
		{
			// Output length is set by sizeInBytes, not by the input length; surplus words are
			// dropped and missing bytes stay zero.
			byte[] byteArray = new byte[sizeInBytes];
			int numberOfBytesWritten = 0;
			// Computed once before the loop, so the truncation below applies to every word when
			// sizeInBytes is under 4, not just to the final partial word.
			int numberOfBytesToWrite = (int)(sizeInBytes - numberOfBytesWritten);

			for (int x = 0; x < inputArray.Length; x++)
			{
				// GetBytes returns the word in machine order, so on little endian machines
				// reversing yields the big endian order the output needs.
				byte[] uintBytes = BitConverter.GetBytes(inputArray[x]);

				if (BitConverter.IsLittleEndian)
				{
					// convert to Big Endian by reversing bytes
					if ( numberOfBytesToWrite < 4 )
					{
						// just transfer end of uint to end of sizeInBytes
						byte[] tempArray = new byte[uintBytes.Length];
						Array.Copy(uintBytes, tempArray, uintBytes.Length);
						// Keeps the low-order bytes before reversing, e.g. 0x11223344 with 2 bytes
						// to write becomes 33 44.
						uintBytes = new byte[numberOfBytesToWrite];
						Array.Copy(tempArray, uintBytes, numberOfBytesToWrite);
					}
					Array.Reverse(uintBytes);
				}

				// Stops at sizeInBytes so a word partially past the end of the output is cut off,
				// e.g. 2 words with sizeInBytes 6 give 4 + 2 bytes.
				for (int y = 0; numberOfBytesWritten < sizeInBytes && y < uintBytes.Length; numberOfBytesWritten++, y++)
				{
					// Each word starts at offset 4 * x regardless of how many bytes earlier words
					// wrote.
					byteArray[4 * x + y] = uintBytes[y];
				}
			}

			return byteArray;
		}

		/// <summary>
        /// Convert an array of byte to an array of uint. Pad the conversion if needed to arrive to a multiple of 4 bytes.
        /// This code is designed to operate correctly on a big endian as well as a little endian architecture.
        /// BitConverter.IsLittleEndian indicates whether the architecture is little endian or big endian.
        /// We have to convert bytes  (which are consider in big endian bit order and little endian hex) to uints / multi-bytes (which are considered in litlle endian order)
        /// So we needed to reverse bit order and convert from little endian hex
        /// If we are on a big endian architecture we will need to double reverse, so first we reverse the order of the bytes, then we 
        /// convert bytes from lilttle endian hex then reverse again on a big endian arch
		/// </summary>
		/// <param name="inputArray">The byte array.</param>
		/// <returns>The long word (uint) array corresponding to the byte array.</returns>
		internal static uint[] ConvertByteArrayToUIntWordArray(byte[] inputArray)
		{
			int lengthOfFinalArray = (int)Math.Ceiling(inputArray.Length / (double)4);
			uint[] uintArray = new uint[lengthOfFinalArray];
			// Zero bytes are inserted at the front, so a short input is right-aligned: bytes AA BB
			// CC become the word 0x00AABBCC.
			int paddingZeros = (lengthOfFinalArray * 4) - inputArray.Length;
			byte[] writeableByteArray = new byte[inputArray.Length + paddingZeros];
			// Copying into a fresh buffer keeps the caller's array unchanged.
			Buffer.BlockCopy(inputArray, 0, writeableByteArray, paddingZeros, inputArray.Length);

			for (int x = 0; x < lengthOfFinalArray; x++)
			{
				byte[] uint32bytes = new byte[sizeof(UInt32)];
				Buffer.BlockCopy(writeableByteArray, x * 4, uint32bytes, 0, sizeof(UInt32));

				// Input bytes are big endian; reversing on little endian machines lets
				// BitConverter read the intended value.
				if (BitConverter.IsLittleEndian)
				{
					// convert to Big Endian
					Array.Reverse(uint32bytes);
				}

				UInt32 i = BitConverter.ToUInt32(uint32bytes, 0);

				uintArray[x] = i;
			}

			return uintArray;
		}
	}
}
