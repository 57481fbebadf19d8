/*
 * Wheel whose Randomize override does nothing, so calling it leaves the wheel as it is;
 * ResetRotationToZero sets the current rotation to 0.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.CherryRedHD
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class CherryRedHDWheel : HydraWheelv2
    {
        public CherryRedHDWheel() {}

        public override void Randomize() {}

        public void ResetRotationToZero()
        {
            SetCurrentRotation(0.0f);
        }
    }
}
