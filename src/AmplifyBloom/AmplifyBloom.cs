/*
 * Declares AmplifyBloom's option sets: which stage to show on screen for debugging, glare and star
 * presets, upscale quality, threshold buffer size, aperture shape, precision and log severity.
 */
namespace AmplifyBloom {
    using System;
    using UnityEngine.Rendering;
    using UnityEngine;

    public enum DebugToScreenEnum
    {
        None,
        Bloom,
        MainThreshold,
        FeaturesThreshold,
        TemporalFilter,
        BokehFilter,
        LensFlare,
        LensGlare,
        LensDirt,
        LensStarburst
    }

    public enum GlareLibType
    {
        CheapLens,
        CrossScreen,
        CrossScreenSpectral,
        SnowCross,
        SnowCrossSpectral,
        SunnyCross,
        SunnyCrossSpectral,
        VerticalSlits,
        HorizontalSlits,
        /// <summary>
        /// Custom comes after the nine named glare presets.
        /// </summary>
        Custom
    }

    public enum UpscaleQualityEnum
    {
        Realistic,
        Natural
    }

    public enum MainThresholdSizeEnum
    {
        Full,
        Half,
        Quarter
    }

    public enum ApertureShape
    {
        Square,
        Hexagon,
        Octagon
    }

    public enum StarLibType
    {
        Cross,
        Cross_Filter,
        Snow_Cross,
        Vertical,
        Sunny_Cross
    }

    public enum PrecisionModes
    {
        Low,
        High
    }

    public enum LogType
    {
        Normal,
        Warning,
        Error
    }

    /// <summary>
    /// Internal contract with a single member, so implementers can be torn down through Destroy.
    /// </summary>
    internal interface IAmplifyItem
    {
        void Destroy();
    }
}
