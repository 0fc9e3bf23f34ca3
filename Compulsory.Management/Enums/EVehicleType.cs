/*
 * Vehicle kinds are numbered from 1, so Motorcycle is 1 and Other is 2.
 */
namespace Compulsory.Management.Enums
{
    public enum EVehicleType
    {
        Motorcycle = 1,
        Other
    }
}
