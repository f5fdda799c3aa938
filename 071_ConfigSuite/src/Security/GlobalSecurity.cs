namespace ConfigSuite.Security
{
    /// <summary>
    /// The project-wide rights, held as a profile that is not one of the user profiles: it draws no
    /// profile id (see the Profile constructor).
    /// </summary>
    public class GlobalSecurity : Profile
    {
    }
}
