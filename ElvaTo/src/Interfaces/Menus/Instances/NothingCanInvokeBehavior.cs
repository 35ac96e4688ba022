/*
 * An IInvocable whose Invoke always throws NotImplementedException whenever a caller reaches it.
 */
using System;

namespace ElvaTo.Interfaces.Menus.Instances
{
    public class NothingCanInvokeBehavior : IInvocable
    {
        public void Invoke()
        {
            throw new NotImplementedException("Behavior not overrided!");
        }
    }
}
