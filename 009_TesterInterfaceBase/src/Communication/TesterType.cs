/*
 * Selects main unit, remote, or both; Main is the default.
 */
namespace TesterInterfaceBase.Communication
{
    public enum TesterType
    {
        Main,
        Remote,
        Both
    }
}
