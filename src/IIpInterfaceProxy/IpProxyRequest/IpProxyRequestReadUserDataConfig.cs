/*
 * Downloads the user-data configuration as a gzip-compressed block. One user-data-config reply
 * completes the exchange. ConstructResponse turns the reply's word array into bytes, decompresses
 * them to UTF-8 text and parses the reply's timestamp. Failures do not propagate: a decompression
 * error or an empty payload gives success false with empty text, and a missing or unreadable date
 * leaves DateTime.MinValue. The error code in the result is always 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using IIpInterfaceProxy.IpProxyResponse;
using IIpInterfaceProxy.NhcMessages;
using System.IO;
using System.IO.Compression;
using System.Globalization;

namespace IIpInterfaceProxy.IpProxyRequest
{
    public class IpProxyRequestReadUserDataConfig : IpProxyRequest
    {
        public IpProxyRequestReadUserDataConfig()
        {
        }

        public override void ValidateReceivedMessage(NhcMessage message, int validMessageIndex, out bool valid,
            out bool complete)
        {
            valid = message is NhcCommandResponseUserDataConfig && validMessageIndex == 0;
            complete = valid;
        }

        public override IpProxyResponse.IpProxyResponse ConstructResponse(
            List<NhcMessage> responseMessages)
        {
            if (responseMessages == null || responseMessages.Count != 1)
            {
                return null;
            }

            // The direct cast relies on ValidateReceivedMessage having admitted only this reply
            // type; a message of another type would throw InvalidCastException here.
            var resp = (NhcCommandResponseUserDataConfig)responseMessages[0];
            byte[] data = NhcMessageHelper.ConvertUIntWordArrayToByteArray(resp.Data.Bytes, resp.Data.Size);

            bool success = true;
            string unzipped = string.Empty;

            // Both the declared size and the converted array must be non-empty; with size 0 the
            // decompressor never runs and the result reports failure.
            if (resp.Data.Size > 0 && data.Length > 0)
            {
                try
                {
                    unzipped = unzip(data);
                }
                catch (Exception)
                {
                    // Any exception from decompression, such as data that is not valid gzip, is
                    // swallowed; the text stays empty and only the flag records the failure.
                    success = false;
                }
            }
            else
            {
                success = false;
            }

            DateTime dateTime = DateTime.MinValue;
            
            if (!string.IsNullOrEmpty(resp.Data.Date))
            {
                try
                {
                    // The text must match yyyyMMdd_HHmmss exactly, which is 15 characters with an
                    // underscore between date and time. It is read as UTC, and the parsed value
                    // keeps UTC kind.
                    dateTime = DateTime.ParseExact(resp.Data.Date, "yyyyMMdd_HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
                }
                catch(Exception)
                {
                }
            }

            IpProxyResponseReadUserDataConfig response = new IpProxyResponseReadUserDataConfig(success, unzipped,
                dateTime, 0);

            return response;
        }

        public override string ToJSONString()
        {
            var request = new NhcCommandRequestUserDataConfig();
            return request.ToJSON();
        }

        /// <summary>
        /// Wraps the bytes in a MemoryStream, decompresses them with GZipStream and reads the whole
        /// output as UTF-8; disposing the GZipStream also disposes the inner MemoryStream.
        /// </summary>
        private string unzip(byte[] bytesArray)
        {
            using (GZipStream stream = new GZipStream(new MemoryStream(bytesArray), CompressionMode.Decompress))
            {
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
