/*
 * Records changed property names one at a time and returns them as an array.
 */
namespace BDFramework.UFlux
{
    public interface IPropertyChange
    {
        void SetPropertyChange(string name);

        string[] GetChangedPropertise();
    }
}
