// The host's part for purchases, energy, membership and the gacha: what their prefabs hold.
namespace Start
{
	public static partial class Scenes
	{
		/// <summary>The gacha screen (GotchaUI.OpenGotchaUI) with its result screen and the box's sounds.</summary>
		static readonly bool purchasePrefabs = Add("UI Root_prefab_Gotcha", name => Placeholders.Prefab(name, typeof(GotchaUI), typeof(GotchaResultUI), typeof(GotchaSound)));
	}
}
