/*
 * A ManagerAttribute that carries one extra value, a System.Type in BindType.
 */
namespace BDFramework.UFlux
{
    public class ComponentBindAdaptorAttribute : BDFramework.Mgr.ManagerAttribute
    {
        public System.Type BindType;
    }
}
