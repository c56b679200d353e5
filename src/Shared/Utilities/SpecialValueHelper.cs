/*
 * Turns a special value type into localized display text by looking up a fixed Localizer key for
 * each supported case.
 */
using System;
using Shared.Localization;
using Shared.ElvinixValues;

namespace Shared.Utilities
{
    public static class SpecialValueHelper
    {
        public static String GetValue(SpecialValueType type)
        {
            // The Stop case uses the key Stop_Motor rather than Stop. Any type not listed returns
            // an empty string instead of throwing, so callers get blank text for it.
            switch (type)
            {
                case SpecialValueType.MotorOpen:
                    return Localizer.GetText("Open");

                case SpecialValueType.MotorClosed:
                    return Localizer.GetText("Closed");

                case SpecialValueType.Stop:
                    return Localizer.GetText("Stop_Motor");

                case SpecialValueType.Lock:
                    return Localizer.GetText("Lock");

                case SpecialValueType.Unlock:
                    return Localizer.GetText("Unlock");

                case SpecialValueType.EcoSaveOn:
                    return Localizer.GetText("EcoSaveOn");

                case SpecialValueType.EcoSaveOff:
                    return Localizer.GetText("EcoSaveOff");
                default:
                    return string.Empty;
            }
        }
    }
}
