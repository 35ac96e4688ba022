/*
 * Declares one parameterless Invoke action that implementers run on demand.
 */
namespace ElvaTo.Interfaces.Menus
{
    public interface IInvocable
    {
        void Invoke();
    }
}
