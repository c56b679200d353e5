/*
 * Marks an entry with a special kind but with no device data. It sets no id or length, reading it
 * changes nothing, and it turns into an empty DTO. The registrar and the reset helper skip it
 * entirely.
 */
using IIpInterfaceProxy;

namespace Shared.ElvinixValues
{
    public class SpecialValue : ElvinixValue
    {
        private readonly SpecialValueType _specialValueType;

        public SpecialValue(SpecialValueType type)
        {
            ElvinixValueType = ElvinixValueTypeEnum.Special;
            _specialValueType = type;
        }

        public SpecialValueType SpecialValueType
        {
            get
            {
                return _specialValueType;
            }
        }

        protected override void AssignFromDTO(UserDataDTO dto)
        {
        }

        protected override UserDataDTO ToDTO()
        {
            return new UserDataDTO();
        }
    }
}
