// Stand-in for namespaces the game imports but uses nothing from: SimpleJSON (JSON library), Vectrosity (line drawing), IFacebook (Facebook SDK), JALVEDOR.GameSetting and UnityEngine.EventSystems (Unity UI events).
// A namespace exists in an assembly only through a type in it, so each holds one internal placeholder.

namespace SimpleJSON
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace Vectrosity
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace IFacebook
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace JALVEDOR.GameSetting
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace UnityEngine.EventSystems
{
	internal static class NamespacePlaceholder
	{
	}
}
