namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the gender of a user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Corresponds to being Unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Corresponds to male genders.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Corresponds to female genders.
        /// </summary>
        Female = 2,
    }
}
