/*
 * Stand-in for Unity's UI (not Unity's code): the text label and the three settings controls. As
 * in Unity, a change of a toggle's or a dropdown's value tells the listeners of onValueChanged;
 * the example tells an input field's onEndEdit when the player ends typing.
 */
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class Toggle : Behaviour
	{
		bool on;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

		public bool isOn
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class InputField : Behaviour
	{
		public string text { get; set; } = "";
		public UnityEvent<string> onEndEdit = new UnityEvent<string>();
	}

	public class Dropdown : Behaviour
	{
		int index;
		public UnityEvent<int> onValueChanged = new UnityEvent<int>();

		public int value
		{
			get => index;
			set
			{
				if (index == value) return;
				index = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
