using Xunit;

namespace Tests
{
	public class SmokeTests : GameTest
	{
		[Fact]
		public void MainMenuStarts()
		{
			MainMenu();
			Assert.NotNull(Find("PlayButton"));
			NoErrors();
		}
	}
}
