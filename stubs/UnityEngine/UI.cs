// Stand-in for Unity's UI (Text, Image, Button, InputField) and its EventSystem: the members the
// game's scripts call. The host taps a button by setting currentSelectedGameObject and firing onClick.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			internal List<Action> listeners = new List<Action>();

			public void AddListener(Action call)
			{
				listeners.Add(call);
			}

			public void Invoke()
			{
				foreach (Action call in listeners.ToArray())
					call();
			}
		}

		internal override Component CopyTo(GameObject owner)
		{
			Button copy = (Button)base.CopyTo(owner);
			copy.onClick = new ButtonClickedEvent { listeners = new List<Action>(onClick.listeners) };
			return copy;
		}
	}

	/// <summary>
	/// Setting text to a new value fires onValueChanged, as typing does.
	/// </summary>
	public class InputField : MonoBehaviour
	{
		string value = string.Empty;
		public OnChangeEvent onValueChanged = new OnChangeEvent();

		public string text
		{
			get { return value; }
			set
			{
				if (this.value == value)
					return;
				this.value = value;
				foreach (Action<string> call in onValueChanged.listeners.ToArray())
					call(value);
			}
		}

		public class OnChangeEvent
		{
			internal List<Action<string>> listeners = new List<Action<string>>();

			public void AddListener(Action<string> call)
			{
				listeners.Add(call);
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current { get; } = new EventSystem();

		public GameObject currentSelectedGameObject { get; set; }
	}
}
