/*
 * State read by field name as object, plus an integer Source.
 */
namespace BDFramework.UFlux
{
    public interface IState
    {
        int Source { get; }

        object GetValue(string fieldName);
    }
}
