// Stand-in for the LV-8540 control unit's interface DLL.
namespace LV8540
{
    public class LV8540
    {
        public bool Initialize(int comPortNumber)
        {
            return false;
        }

        public bool Get_IsControlAvailable()
        {
            return false;
        }

        public void Close()
        {
        }
    }
}
