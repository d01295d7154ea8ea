namespace ILRuntimeMVCS
{
    public interface IService
    {
        /// <summary>
        /// 启动
        /// </summary>
        void Start();
    }
}
