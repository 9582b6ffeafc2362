// Stand-in for the game engine's MonoBehaviour: scripts with delayed calls and coroutines.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, at = Time.time + time, repeat = repeatRate }); }

		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.target == this); }

		/// <summary>
		/// Unity starts no coroutine on an inactive object; this stub still runs its first step.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName) { return Engine.StartCoroutine(this, Engine.Call(this, methodName) as IEnumerator, methodName); }

		public void StopCoroutine(string methodName) { foreach (Coroutine r in Engine.routines) if (r.owner == this && r.name == methodName) r.done = true; }

		public void StopAllCoroutines() { foreach (Coroutine r in Engine.routines) if (r.owner == this) r.done = true; }
	}
}
