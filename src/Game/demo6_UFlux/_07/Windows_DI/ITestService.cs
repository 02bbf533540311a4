/*
 * Declares a service contract whose only member is a parameterless Log method.
 */
namespace Game.demo6_UFlux._07.Windows_DI
{
    public interface ITestService
    {
        void Log();
    }
}
