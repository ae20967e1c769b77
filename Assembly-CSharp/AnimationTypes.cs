/// <summary>
/// The kinds of animation that AnimationManager plays: screwing a bolt with its key in or out, and
/// sliding the measurement bar.
/// </summary>
public enum AnimationTypes
{
    ScrewinBigBoltandKey,
    ScrewinSmallBoltandKey,
    ScrewinSmallBearingBoltandKey,
    ScrewoutBigBoltandKey,
    ScrewoutSmallBoltandKey,
    ScrewoutSmallBearingBoltandKey,
    MeasurementBar
}
