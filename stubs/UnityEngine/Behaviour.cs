// Unity engine stand-in: a component that can be enabled and disabled. The player loop sends its
// messages (Awake, Start, Update, ...) only while it is enabled on an active object.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                bool was = isEnabled;
                isEnabled = value;
                if (value && !was && awoken && gameObject.activeInHierarchy)
                    Enabled();
            }
        }

        /// <summary>Runs each time the behaviour becomes enabled on an active object, like OnEnable.</summary>
        internal virtual void Enabled()
        {
        }
    }
}
