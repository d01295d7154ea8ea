/*
 * Command contract: execute runs the command against the GEvent it is given.
 */
namespace ILRuntimeMVCS
{
    public interface ICommand
    {
        void execute(GEvent evt);
    }
}
