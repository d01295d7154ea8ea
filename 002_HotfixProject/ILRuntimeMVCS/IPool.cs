/*
 * Pooled-object contract exposing removeComponent and clear.
 */
namespace ILRuntimeMVCS
{
    public interface IPool
    {
        void removeComponent();

        void clear();
    }
}
