/*
 * Shows the logo centred vertically with a prompt underneath, and raises StartGame when Y is
 * pressed. The logo rectangle is fixed in the constructor, and the text position is derived from
 * it in LoadContent once the font can measure the string. The flag has no Reset, so once raised it
 * stays raised.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Labearinth.Pages
{
    public class LaunchPage
    {
        // texture settings
        private Rectangle logo;
        private Texture2D logoTexture;
        private SpriteFont font;
        private Vector2 posStartGame;

        // text
        private string text;

        // start game flag
        private bool startGame;

        public LaunchPage(int windowWidth, int windowHeight)
        {
            int logoWidth = windowWidth;
            int logoHeight = (int)(logoWidth * 0.2);
            int x = 0;
            // Centres the full-width logo vertically. For example, with 1920x1080 the logo is 384
            // pixels tall and its top sits at 540 - 192 = 348.
            int y = windowHeight / 2 - logoHeight / 2;
            logo = new Rectangle(x, y, logoWidth, logoHeight);

            // text
            text = "Press 'Y' to start the Game!";

            // game will not be started in first place
            startGame = false;
        }

        public void LoadContent(ContentManager content)
        {
            // load logo texture
            logoTexture = content.Load<Texture2D>("Logo");

            // load font
            font = content.Load<SpriteFont>("MainFont_Big");

            // calc position for text
            Vector2 textSize = font.MeasureString(text);
            // The prompt is centred on the logo's horizontal middle and placed half a text height
            // below the logo's bottom edge.
            posStartGame = new Vector2(logo.Center.X - textSize.X / 2, logo.Y + logo.Height + textSize.Y / 2);
        }

        public void Update()
        {
            if (Keyboard.GetState().IsKeyDown(Keys.Y))
            {
                 // game will be started -> raise flag
                 startGame = true;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(logoTexture, logo, Color.White);
            spriteBatch.DrawString(font, text, posStartGame, Color.Black);
        }

        public bool StartGame
        {
            get {return startGame;}
        }
    }
}
