/*
 * Runs from the splash to the title, then checks the scene reached, the scene load order and the
 * fish, rod and item table sizes.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The program's start: splash, scene 1 with its data tables, logo, title.</summary>
	public class StartTests
	{
		[Fact]
		public void Splash_leads_through_scene_one_and_the_logo_to_the_title_with_the_tables_loaded()
		{
			Play.ToTitle();

			Assert.Equal(GameMain.SceneNum.Title, GameMain.Instance().CurrentScene);
			// Scenes 0 and 1 load in turn, then logo and title are added on top.
			Assert.Equal(new[] { "0", "1", "logo (additive)", "maintitle (additive)" }, Start.Scenes.Loaded.ToArray());
			GlobalData data = GlobalData.Instance();
			Assert.Equal(99, data.fishObjectList2.Length);
			Assert.Equal(7, data.rodObjectList2.Length);
			Assert.Equal(11, data.itemObjectList2.Length);
			// Looking up rod ID 100 returns the entry holding that id.
			Assert.Equal(100, (int)data.GetRodDataFromID(100).id);
			Assert.False(Play.Answered(2050));
		}
	}
}
