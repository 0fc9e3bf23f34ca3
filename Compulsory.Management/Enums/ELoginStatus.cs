/*
 * Outcomes of a login attempt, returned through LoginWebPageBase.Login's out parameter.
 */
namespace Compulsory.Management.Enums
{
    public enum ELoginStatus
    {
        LoggedIn,
        NoUser,
        IncorrectPassword,
        Error
    }
}
