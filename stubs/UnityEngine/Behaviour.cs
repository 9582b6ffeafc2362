// Stand-in for the game engine's Behaviour: a component that can be turned on and off.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool _enabled = true, awoken, started;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (awoken && gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}
}
