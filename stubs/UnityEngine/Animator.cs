// Stand-in for UnityEngine.Animator. The clips are not written: the animator keeps its integer
// parameters, the last state played and the triggers set, and the host declares the clips' events
// (a method called by name on the object, some seconds after a state, trigger or value begins).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Component
	{
		/// <summary>
		/// The key that stands for the entry state, reached when the object starts.
		/// </summary>
		public const string entry = "Entry";

		private readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		private readonly Dictionary<string, (string method, float seconds)> events = new Dictionary<string, (string, float)>();

		public string state { get; private set; }

		public List<string> triggers { get; } = new List<string>();

		/// <summary>
		/// Declares a clip's event: when key begins (a state name, a trigger, "name=value" for an
		/// integer, or entry), method is sent to this object after the given seconds.
		/// </summary>
		public void on(string key, string method, float seconds)
		{
			events[key] = (method, seconds);
		}

		public int GetInteger(string name)
		{
			integers.TryGetValue(name, out int value);
			return value;
		}

		public void SetInteger(string name, int value)
		{
			integers[name] = value;
			begin(name + "=" + value);
		}

		public void SetTrigger(string name)
		{
			triggers.Add(name);
			begin(name);
		}

		public void Play(string stateName)
		{
			state = stateName;
			begin(stateName);
		}

		internal override void start()
		{
			begin(entry);
		}

		private void begin(string key)
		{
			if (events.TryGetValue(key, out var clipEvent))
			{
				Engine.schedule(gameObject, clipEvent.method, clipEvent.seconds);
			}
		}
	}
}
