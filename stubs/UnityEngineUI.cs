// Stand-in for Unity's UI components (UnityEngine.UI) and events (UnityEngine.Events): only the members
// that the game's scripts call. Nothing is drawn; the host prints what is active.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		internal abstract UnityEventBase Copy();
	}

	public class UnityEvent : UnityEventBase
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }
		/// <summary>
		/// Only listeners added through AddListener run here, unlike Unity, whose Invoke also calls
		/// the persistent listeners set up in the Inspector.
		/// </summary>
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
		internal override UnityEventBase Copy() { return new UnityEvent { listeners = new List<UnityAction>(listeners) }; }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0); }
		internal override UnityEventBase Copy() { return new UnityEvent<T0> { listeners = new List<UnityAction<T0>>(listeners) }; }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount = 1;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick = new UnityEvent();
		public bool interactable = true;
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Toggle : Behaviour
	{
		bool mIsOn;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
		/// <summary>A new value invokes onValueChanged.</summary>
		public bool isOn
		{
			get { return mIsOn; }
			set
			{
				if (mIsOn == value) return;
				mIsOn = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour { }
}
