// Unity engine stand-in: the base of the game's scripts, with coroutines and Invoke on game time.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Player.StartRoutine(this, routine, false);
        }

        public void StartCoroutine(string methodName)
        {
            MethodInfo m = Player.Method(GetType(), methodName);
            StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        /// <summary>Calls the method after that many seconds, even if the object is inactive by then.</summary>
        public void Invoke(string methodName, float time)
        {
            Player.StartRoutine(this, Later(methodName, time), true);
        }

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Player.Send(this, methodName);
        }
    }
}
