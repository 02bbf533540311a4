/*
 * Manager contract: Init and Start, receive types with their ManagerAttribute, and create
 * instances or class data by integer tag.
 */
namespace BDFramework.Mgr
{
    public interface IMgr
    {
        void Init();

        void Start();

        void CheckType(System.Type type, ManagerAttribute attribute);

        T CreateInstance<T>(int tag, params object[] args) where T : class;

        ClassData GetClassData(int tag);
    }
}
