/*
 * Serializable option enums, mostly image-effect settings such as depth of field, bloom, lens
 * flare and sun shafts, plus jump movement transfer.
 */
using System;


[Serializable]
public enum ColorCorrectionMode
{
    Simple,
    Advanced,
}


[Serializable]
public enum Dof34QualitySetting
{
    /// <summary>
    /// No member is zero, so a default-initialized field holds an unnamed 0.
    /// </summary>
    OnlyBackground = 1,
    BackgroundAndForeground = 2,
}


[Serializable]
public enum DofBlurriness
{
    Low = 1,
    High = 2,
    VeryHigh = 4,
}


[Serializable]
public enum DofResolution
{
    /// <summary>
    /// Values rise as the named resolution falls, High 2 to Low 4.
    /// </summary>
    High = 2,
    Medium = 3,
    Low = 4,
}


[Serializable]
public enum EdgeDetectMode
{
    Thin,
    Thick,
}


[Serializable]
public enum HDRBloomMode
{
    Auto,
    On,
    Off,
}


[Serializable]
public enum LensflareStyle34
{
    Ghosting,
    Anamorphic,
    Combined,
}


[Serializable]
public enum MovementTransferOnJump
{
    None,
    InitTransfer,
    PermaTransfer,
    PermaLocked,
}


[Serializable]
public enum ShaftsScreenBlendMode
{
    Screen,
    Add,
}


[Serializable]
public enum SunShaftsResolution
{
    Low,
    Normal,
    High,
}


[Serializable]
public enum TweakMode34
{
    Basic,
    Complex,
}
