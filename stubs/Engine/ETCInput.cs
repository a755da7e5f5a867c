// Plain stand-in for EasyTouch's ETCInput: the touch joystick's axes and its buttons, fed by the
// host's touch commands. A button press or release counts during the next frame only.
using System.Collections.Generic;

public static class ETCInput
{
	static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
	static readonly HashSet<string> s_Down = new HashSet<string>(), s_Up = new HashSet<string>();
	static readonly HashSet<string> s_NextDown = new HashSet<string>(), s_NextUp = new HashSet<string>();

	public static float GetAxis(string axisName)
	{
		float f_Value;
		return s_Axes.TryGetValue(axisName, out f_Value) ? f_Value : 0f;
	}

	public static bool GetButtonDown(string buttonName)
	{
		return s_Down.Contains(buttonName);
	}

	public static bool GetButtonUp(string buttonName)
	{
		return s_Up.Contains(buttonName);
	}

	// Host side: what the player's finger does.
	public static void SetAxis(string axisName, float value)
	{
		s_Axes[axisName] = value;
	}

	public static void SetButton(string buttonName, bool down)
	{
		(down ? s_NextDown : s_NextUp).Add(buttonName);
	}

	internal static void NextFrame()
	{
		s_Down.Clear();
		s_Up.Clear();
		s_Down.UnionWith(s_NextDown);
		s_Up.UnionWith(s_NextUp);
		s_NextDown.Clear();
		s_NextUp.Clear();
	}

	internal static void Clear()
	{
		s_Axes.Clear();
		s_NextDown.Clear();
		s_NextUp.Clear();
		NextFrame();
	}
}
