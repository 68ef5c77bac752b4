namespace BraneTia.ICCard
{
    /// <summary>
    /// 接触式IC卡（4442）USB读卡器：USB 口号为 100
    /// </summary>
    public class ICCard4442UMgr : ICCard4442Mgr
    {
        public bool IC4442Connect()
        {
            // The USB reader uses port 100 with baud 0. The base overload is still callable.
            return IC4442Connect(100, 0);
        }
    }
}
