namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Used to specify the gender of the user for demographic targeting purposes.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is the default value 0, so an unset field reads as Unknown.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
