/*
 * Shows a black credits screen with the logo across the top and six centred lines of text, then
 * reports Finished once a five-second countdown has run out. The constructor fixes the text and
 * the logo and background rectangles. LoadContent must run before Draw, because it measures each
 * string with the loaded fonts to compute the positions. Update only counts down, and nothing
 * resets the countdown or the flag afterwards.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace Labearinth.Pages
{
    public class CreditPage
    {
        // window size
        private int windowHeight;
        private int windowWidth;

        // background texture
        private Rectangle background;
        /// <summary>
        /// A 1x1 black texture stretched over the whole window, built in LoadContent because
        /// creating it needs the graphics device.
        /// </summary>
        private Texture2D backgroundTexture;

        // logo texture 
        private Rectangle logo;
        /// <summary>
        /// The logo spans the full window width and is 20% as tall as it is wide, anchored at the
        /// top-left corner.
        /// </summary>
        private Texture2D logoTexture;

        // texts
        private SpriteFont fontBig;
        private SpriteFont font;
        private string textCredits;
        private string textAuthor;
        private string textEngine;
        private string textMusic;
        private string textDesign;
        private string textProject;
        private Vector2 posCredits;
        private Vector2 posAuthor;
        private Vector2 posEngine;
        private Vector2 posMusic;
        private Vector2 posDesign;
        private Vector2 posProject;

        // exit page flag
        private bool finished;

        // display page [sec]
        private double exitCountdownSec;

        public CreditPage(int windowWidth, int windowHeight)
        {
            this.windowHeight = windowHeight;
            this.windowWidth = windowWidth;

            // settings for credit page
            int logoWidth = windowWidth;
            // For a width of 1920 this gives (int)(1920 * 0.2) = 384 pixels.
            int logoHeight = (int)(logoWidth * 0.2);
            background = new Rectangle(0, 0, windowWidth, windowHeight);
            logo = new Rectangle(0, 0, logoWidth, logoHeight);
            textCredits = "CREDITS";
            textAuthor = "Programming: Mira Holm";
            textDesign = "Design: Mira Holm";
            textMusic = "Sound: freesound.org, zapsplat.com, freesfx.co.uk";
            textEngine = "Based on .NET and MonoGames";
            textProject = "MMP1 Project 2021 - Example College";

            // set countdown timer for credit page
            exitCountdownSec = 5;
            // Seconds left until Finished is raised; it is only counted down while the credits
            // page is active.
            finished = false;
        }

        public void LoadContent(ContentManager content, GraphicsDevice graphicsDev)
        {
            // load background texture
            backgroundTexture = new Texture2D(graphicsDev, 1, 1);
            backgroundTexture.SetData(new[] { Color.Black });

            // load logo texture
            logoTexture = content.Load<Texture2D>("Logo_SW");

            // load font
            font = content.Load<SpriteFont>("MainFont");
            fontBig = content.Load<SpriteFont>("MainFont_Big");

            // calculate postion for texts
            Vector2 textSizeCredits = fontBig.MeasureString(textCredits);
            Vector2 textSizeAuthor = font.MeasureString(textAuthor);
            Vector2 textSizeDesign = font.MeasureString(textDesign);
            Vector2 textSizeMusic = font.MeasureString(textMusic);
            Vector2 textSizeEngine = font.MeasureString(textEngine);
            Vector2 textSizeProject = font.MeasureString(textProject);

            // The vertical space below the logo is split into sixths in integer steps, one step
            // per credit line. For example, 1080 - 384 = 696, and 696 / 6 = 116, so the lines
            // start at 384 + 116, 384 + 232 and so on, each pushed down by half its own text
            // height.
            int sizeVertPadding = windowHeight - logo.Height;

            // Every text is centred horizontally by subtracting half its measured width from the
            // window centre; the heading sits just below the logo, above the first step.
            posCredits = new Vector2((windowWidth / 2) - (textSizeCredits.X / 2),
                                     logo.Height + (textSizeCredits.Y / 2));

            posAuthor = new Vector2((windowWidth / 2) - (textSizeAuthor.X / 2),
                                     logo.Height + (sizeVertPadding / 6 * 1) + (textSizeAuthor.Y / 2));

            posDesign = new Vector2((windowWidth / 2) - (textSizeDesign.X / 2),
                                     logo.Height + (sizeVertPadding / 6 * 2) + (textSizeDesign.Y / 2));

            posMusic = new Vector2((windowWidth / 2) - (textSizeMusic.X / 2),
                                     logo.Height + (sizeVertPadding / 6 * 3) + (textSizeMusic.Y / 2));

            posEngine = new Vector2((windowWidth / 2) - (textSizeEngine.X / 2),
                                     logo.Height + (sizeVertPadding / 6 * 4) + (textSizeEngine.Y / 2));

            posProject = new Vector2((windowWidth / 2) - (textSizeProject.X / 2),
                                     logo.Height + (sizeVertPadding / 6 * 5) + (textSizeProject.Y / 2));
        }

        public void Update(GameTime gameTime)
        {
            // Subtracts the real time elapsed since the last frame; for example, at 60 frames per
            // second it takes about 300 updates to reach zero.
            exitCountdownSec -= gameTime.ElapsedGameTime.TotalSeconds;

            // count down has expired -> finish credit page
            if(exitCountdownSec <= 0)
            {
                // Once raised the flag stays set; the game exits on the same tick it reads the
                // flag.
                finished = true;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Draw order matters: the background goes first so the logo and the white text appear
            // on top of it.
            spriteBatch.Draw(backgroundTexture, background, Color.Black);
            spriteBatch.Draw(logoTexture, logo, Color.White);
            spriteBatch.DrawString(fontBig, textCredits, posCredits, Color.White);
            spriteBatch.DrawString(font, textAuthor, posAuthor, Color.White);
            spriteBatch.DrawString(font, textEngine, posEngine, Color.White);
            spriteBatch.DrawString(font, textMusic, posMusic, Color.White);
            spriteBatch.DrawString(font, textDesign, posDesign, Color.White);
            spriteBatch.DrawString(font, textProject, posProject, Color.White);
        }

        public bool Finished
        {
            get {return finished;}
        }
    }
}
