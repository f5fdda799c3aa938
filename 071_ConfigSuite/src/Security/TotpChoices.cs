namespace ConfigSuite.Security
{
    /// <summary>
    /// Second factor chosen for a user (User.TwoFactorAuthentication holds the value as int).
    /// </summary>
    public enum TotpChoices
    {
        None,
        Email,
        TOTP
    }
}
