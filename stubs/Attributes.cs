// Stand-in for the Unity 4 attributes and types that the scripts name but do not use at run time
// (UnityEngine is not here).
using System;

namespace UnityEngine
{
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}

	// Android's Java bridge: a type only.
	public class AndroidJavaObject
	{
	}
}

namespace UnityEngine.UI
{
	// Only so that the namespace exists.
	public class Text : Behaviour
	{
	}
}
