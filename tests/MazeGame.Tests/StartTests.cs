using Labearinth.Enums;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;

public class StartTests
{
    [Fact]
    public void GameStartsFullScreenOnTheLaunchPageWithTheMainSong()
    {
        TestGame.Run(game =>
        {
            DisplayMode desktop = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode;
            PresentationParameters screen = game.GraphicsDevice.PresentationParameters;
            Assert.True(screen.IsFullScreen);
            Assert.Equal((desktop.Width, desktop.Height), (screen.BackBufferWidth, screen.BackBufferHeight));
            Assert.Equal(PageName.Launch, game.Get<PageName>("activePage"));
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            Assert.Equal("Sound_Main", MediaPlayer.Queue.ActiveSong.Name);
        });
    }
}
