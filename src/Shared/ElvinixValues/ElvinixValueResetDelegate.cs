/*
 * Callback receiving the value that was reset and whether the reset succeeded.
 */
namespace Shared.ElvinixValues
{
    public delegate void ElvinixValueResetDelegate(ElvinixValue elvinixValue, bool success);
}
