/*
 * Three UI layers ordered by value: Bottom 0, Center 1, Top 2.
 */
namespace BDFramework.UFlux
{
    public enum UILayer
    {
        Bottom = 0,
        Center = 1,
        Top = 2,
    }
}
