/*
 * Model contract with a single init method that sets the model up.
 */
namespace ILRuntimeMVCS
{
    public interface IModel
    {
        void init();
    }
}
