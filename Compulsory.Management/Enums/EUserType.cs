/*
 * Categories of user, numbered 0 to 3 in declaration order with Undefined last.
 */
namespace Compulsory.Management.Enums
{
    public enum EUserType
    {
        Admin,
        Main,
        Sub,
        Undefined
    }
}
