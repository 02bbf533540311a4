/*
 * Hotfix entry contract: one Start call plus Update and LateUpdate hooks.
 */
namespace BDFramework.GameStart
{
    public interface IHotfixGameStart
    {
        void Start();

        void Update();

        void LateUpdate();
    }
}
