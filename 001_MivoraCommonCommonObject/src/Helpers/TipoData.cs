/*
 * Enum of date kinds; its only member, Revisione, has the value 0.
 */
namespace Mivora.Common.CommonObject.Helpers
{
    public enum TipoData
    {
        Revisione
    }
}
