namespace NinjaGuardian
{
    /// <summary>
    /// Values of VolumeSliderDraw.VolumeType: 0 for the music slider, or 1 for the sound fx slider.
    /// </summary>
    public static class VolumeType
    {
        /// <summary>
        /// VolumeSliderDraw clamps any other value to 0 or 1.
        /// </summary>
        public const int Music = 0;
        public const int Sound = 1;
    }
}
