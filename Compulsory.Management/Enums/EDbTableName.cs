/*
 * Names the two sticker tables, matching the c_stick_distribute and c_stick_web row types.
 */
namespace Compulsory.Management.Enums
{
    public enum EDbTableName
    {
        c_stick_distribute,
        c_stick_web
    }
}
