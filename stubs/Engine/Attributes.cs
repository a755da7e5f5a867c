// Plain stand-in for the Unity engine: the inspector attributes, and the namespaces that the
// scripts name in `using` lines but take nothing from. A namespace only exists in another assembly
// through a type, so each holds one empty marker class.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}

namespace UnityEngine.Networking
{
	public static class NamespaceMarker
	{
	}
}

namespace EasyRoads3D
{
	public static class NamespaceMarker
	{
	}
}

namespace EasyRoads3Dv3
{
	public static class NamespaceMarker
	{
	}
}

namespace DarkTonic.MasterAudio
{
	public static class NamespaceMarker
	{
	}
}
