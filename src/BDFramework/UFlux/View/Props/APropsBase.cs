namespace BDFramework.UFlux.View.Props
{
    /// <summary>
    /// Props of a component; an empty bag unless a subclass adds fields.
    /// </summary>
    public class APropsBase
    {
    }
}
