/*
 * Empty abstract base with a protected constructor, so only subclasses get instantiated.
 */
namespace ElvaTo.Interfaces.Base
{
    public abstract class HostAssemblyBase
    {
        protected HostAssemblyBase() { }
    }
}
