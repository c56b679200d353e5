/*
 * Defines a byte-valued flag type with four single-bit values that can be combined with the |
 * operator. Combining creates a new instance holding the OR of both bytes; for example,
 * Conditional | Upgrade holds 0xC0. The implicit conversion lets any flag, combined or not, be
 * used directly as a byte.
 */
using Backbone.Utilities;

namespace Hal.Enums
{
    public class RebootBehaviourFlag : ClassBasedEnum<RebootBehaviourFlag>
    {
        private byte _value;

        private RebootBehaviourFlag(byte value)
        {
            _value = value;
        }

        public static implicit operator byte(RebootBehaviourFlag rbf)
        {
            return rbf._value;
        }

        public static RebootBehaviourFlag operator |(RebootBehaviourFlag left, RebootBehaviourFlag right)
        {
            // The result is a fresh instance and not one of the static fields, so it carries only
            // the byte value.
            return new RebootBehaviourFlag((byte) (left._value | right._value));
        }

        public static RebootBehaviourFlag Conditional = new RebootBehaviourFlag(0x80);
        public static RebootBehaviourFlag Upgrade = new RebootBehaviourFlag(0x40);
        public static RebootBehaviourFlag NoTunneling = new RebootBehaviourFlag(0x20);
        public static RebootBehaviourFlag BootLoader2 = new RebootBehaviourFlag(0x10);
    }
}
