#region Using directives

using System.Collections.Generic;
using System.IO;

#endregion

namespace Communications.TransportProtocol
{
    /// <summary>
    /// Stateful CR-LF framer. Bytes accumulate across calls until CR followed by LF is seen. CR and
    /// LF bytes are never copied into the message. One instance must serve one stream.
    /// </summary>
    public class TransportProtocolCrLfTerminator
    {
        #region Constructor

        public TransportProtocolCrLfTerminator()
        {
            Reset();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The buffer containing the completed data as largest array without any terminators.
        /// </summary>
        public byte[] CompletedDataBuffer
        {
            // Returns a copy. It is valid after a true result from DetectMessageComplete and until
            // the next call, which starts a new message.
            get
            {
                // content buffer is temporarily available
                return _completedDataBufferStream.ToArray();
            }
        }

        #endregion Public properties

        #region Pack - Unpack

        public byte[] Pack(byte[] payload)
        {
            var result = new List<byte>();
            result.AddRange(payload);
            result.AddRange(TerminatorBytes);

            return result.ToArray();
        }

        public byte[] Unpack(byte[] message)
        {
            // unpacking actually takes place in DetectMessageComplete
            return message;
        }

        /// <summary>
        /// Returns true when a CR-LF completes the message, and puts any bytes after it into
        /// remainingBuffer. Scanning also stops at any LF, so the bytes after a lone LF are dropped
        /// rather than returned.
        /// </summary>
        public bool DetectMessageComplete(byte[] buffer, out byte[] remainingBuffer)
        {
            // Deferred reset, so the completed message stays readable until the next chunk
            // arrives.
            if (_resetNeeded)
            {
                Reset();
            }

            var mustExitAfterCrLfTermination = false;
            var remainingBufferStream = new MemoryStream();

            for (var index = 0; index < buffer.Length; index++)
            {
                if (buffer[index] == CrByte)
                {
                    // carriage return byte received

                    switch (_state)
                    {
                        case State.Message:

                            _state = State.CrFound;

                            break;

                        // A second CR cancels the pending one, so "\r\r\n" does not terminate a
                        // message.
                        case State.CrFound:

                            _state = State.Message;

                            break;
                    }
                }
                else if (buffer[index] == LfByte)
                {
                    // line feed byte received:

                    switch (_state)
                    {
                        case State.Message:

                            _state = State.Message;

                            break;

                        case State.CrFound:

                            // the message is terminated by a cr-lf end terminator!
                            // if any left-over bytes, write to remaining buffer

                            if (buffer.Length > index + 1)
                            {
                                remainingBufferStream.Write(buffer, index + 1, buffer.Length - index - 1);
                            }

                            _resetNeeded = true;

                            // the message is completed
                            mustExitAfterCrLfTermination = true;

                            break;

                        default:

                            break;
                    }

                    // Stops after any LF, including one not preceded by CR. remainingBuffer is
                    // then empty and the rest of the chunk is not scanned.
                    break; // exit because a LF was found (especially when it has been the last one in the buffer).
                }
                else
                {
                    // any other byte is regarded message body

                    _state = State.Message;

                    // received data is part of the message, store it...
                    _completedDataBufferStream.WriteByte(buffer[index]);
                }
            }

            remainingBuffer = remainingBufferStream.ToArray();

            return mustExitAfterCrLfTermination;
        }

        #endregion

        #region Resetting

        private void Reset()
        {
            _completedDataBufferStream = new MemoryStream();
            _state = State.Message;
            _resetNeeded = false;
        }

        #endregion

        #region Local types

        private enum State
        {
            /// <summary>
            /// We're receiving message bytes and scanning for the terminator
            /// </summary>
            Message,

            /// <summary>
            /// The last received byte was a cr
            /// </summary>
            CrFound
        }

        #endregion

        #region Transport content and terminator

        private MemoryStream _completedDataBufferStream;

        private const byte CrByte = 0x0D;
        private const byte LfByte = 0x0A;

        private static readonly byte[] TerminatorBytes = new[] { CrByte, LfByte };

        #endregion

        #region Fields

        private State _state;
        private bool _resetNeeded = true;

        #endregion
    }
}
