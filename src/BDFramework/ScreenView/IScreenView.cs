/*
 * Screen view contract with an integer Name, load flag, init and exit.
 */
namespace BDFramework.ScreenView
{
    public interface IScreenView
    {
        int Name { get; set; }

        bool IsLoad { get; }

        void BeginInit();

        void BeginExit();
    }
}
