/*
 * Registers a child IComponent on its owner under a field name.
 */
namespace BDFramework.UFlux
{
    public interface ISubComponent
    {
        void RegisterSubComponent(string fieldname, IComponent component);
    }
}
