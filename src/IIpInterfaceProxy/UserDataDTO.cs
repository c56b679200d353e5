/*
 * Holds a parameter id together with its raw data bytes.
 */
using System;

namespace IIpInterfaceProxy {
    public class UserDataDTO {
        public UserDataDTO() { }
        public uint ParameterId { get; set; }
        public Byte[] DataBytes { get; set; }
    }
}
