// Stands in for the Unity engine: UnityEngine.Events and the UI components (Text, Image, Button,
// Toggle with its group, Slider) with no drawing.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		protected List<Delegate> listeners = new List<Delegate>();

		/// <summary>A copy whose listeners on copied objects point to the copies.</summary>
		internal UnityEventBase CloneFor(Dictionary<Object, Object> map)
		{
			var copy = (UnityEventBase)MemberwiseClone();
			copy.listeners = listeners.ConvertAll(d =>
				d.Target is Object o && map.ContainsKey(o) ? Delegate.CreateDelegate(d.GetType(), map[o], d.Method) : d);
			return copy;
		}
	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void Invoke()
		{
			foreach (UnityAction a in listeners.ToArray()) a();
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0);
		}
	}
}

namespace UnityEngine
{
	/// <summary>Only the size is kept.</summary>
	public class RectTransform
	{
		public Vector2 sizeDelta = new Vector2(100f, 100f);
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		RectTransform mRect;

		/// <summary>
		/// Unlike Unity, where the RectTransform is the object's own Transform component, here it
		/// is a separate object holding only a size, made on first use.
		/// </summary>
		public RectTransform rectTransform { get { return mRect ?? (mRect = new RectTransform()); } }

		internal override void OnCloned()
		{
			base.OnCloned();
			if (mRect != null) mRect = new RectTransform { sizeDelta = mRect.sizeDelta };
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Selectable : MonoBehaviour { }

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class ToggleGroup : MonoBehaviour
	{
		internal List<Toggle> toggles = new List<Toggle>();
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }

		public ToggleEvent onValueChanged = new ToggleEvent();
		bool mIsOn;
		ToggleGroup mGroup;

		public ToggleGroup group
		{
			get { return mGroup; }
			set
			{
				if (mGroup != null) mGroup.toggles.Remove(this);
				mGroup = value;
				if (mGroup != null) mGroup.toggles.Add(this);
			}
		}

		/// <summary>Turning one on turns the others of its group off; each change fires onValueChanged.</summary>
		public bool isOn
		{
			get { return mIsOn; }
			set
			{
				if (mIsOn == value) return;
				mIsOn = value;
				if (value && mGroup != null)
					foreach (Toggle t in mGroup.toggles.ToArray())
						if (t != this) t.isOn = false;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }

		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue;
		public float maxValue = 1f;
		public bool wholeNumbers;
		float mValue;

		public float value
		{
			get { return mValue; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (wholeNumbers) v = (float)Math.Round(v);
				if (v == mValue) return;
				mValue = v;
				onValueChanged.Invoke(v);
			}
		}
	}
}
