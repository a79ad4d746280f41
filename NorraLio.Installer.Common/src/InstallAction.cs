using System;

namespace NorraLio.Installer.Common
{
    /// <summary>
    /// A step that Installer runs after starting the install: Action is called with Param.
    /// </summary>
    public class InstallAction
    {
        public event Action<object> Action;

        public object Param { get; set; }

        public void InvokeAction()
        {
            if (Action != null)
                Action(Param);
        }
    }
}
