/*
 * Boots a session and checks that the game manager survives in the login scene, with the scene's
 * LoginManager as its singleton and the join box hidden.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartKeepsTheGameManagerAndBringsUpTheLoginScreen()
	{
		using (var session = new Session())
		{
			Assert.Equal("Scene_Login", Engine.SceneName);
			Assert.Equal(CurrentScene.SCENE_LOGIN, GameManger.Instance.curScene);
			Assert.True(GameManger.Instance);
			Assert.True(LoginManager.Instance && LoginManager.Instance == Commands.Find("LoginManager").GetComponent<LoginManager>());
			Assert.False(session.Active("m_JoinBox"));
		}
	}
}
