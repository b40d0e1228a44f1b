/*
 * Shows the controls on the help screen as six centred lines of black text, and raises StartGame
 * while the Y key is held. LoadContent must run before Draw, because the text positions come from
 * the measured string sizes. The owner reads StartGame after each Update and calls Reset once it
 * has left the page, so the next visit starts with the flag lowered.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace Labearinth.Pages
{
    public class HelpPage
    {
        // window size
        private int windowHeight;
        private int windowWidth;

        // texts
        private SpriteFont font;
        private string textMoveUp;
        private string textMoveDown;
        private string textMoveRight;
        private string textMoveLeft;
        private string textStartGame;
        private string textExitGame;
        private Vector2 posMoveUp;
        private Vector2 posMoveDown;
        private Vector2 posMoveRight;
        private Vector2 posMoveLeft;
        private Vector2 posStartGame;
        private Vector2 posExitGame;

        // start game flag
        private bool startGame;

        /// <summary>
        /// Only stores the window size and the texts; positions depend on the font, so they are
        /// computed in LoadContent.
        /// </summary>
        public HelpPage(int windowWidth, int windowHeight)
        {
            this.windowHeight = windowHeight;
            this.windowWidth = windowWidth;

            // init start game flag
            startGame = false;

            // setup help page
            textMoveUp = "Use arrow '^'     to move up";
            textMoveDown = "Use arrow 'v'   to move down";
            textMoveRight = "Use arrow '>'  to move right";
            textMoveLeft = "Use arrow '<'   to move left";
            textStartGame = "Press 'Y'  to get back and choose a Level";
            textExitGame = "Press 'ESC' to exit the Game";
        }

        public void LoadContent(ContentManager content)
        {
            // load font
            font = content.Load<SpriteFont>("MainFont_Big");

            // calculate position for texts
            Vector2 textSizeMoveUp = font.MeasureString(textMoveUp);
            // The first line sits one text height below the top edge, while the other five start
            // at fixed sixths of the window height.
            posMoveUp = new Vector2((windowWidth / 2) - (textSizeMoveUp.X / 2), (textSizeMoveUp.Y));

            Vector2 textSizeMoveDown = font.MeasureString(textMoveDown);
            // Each further line starts at k sixths of the window height plus half its own height.
            // For example, with a height of 1080 the second line starts at 180, the third at 360
            // and the last at 900.
            posMoveDown = new Vector2((windowWidth / 2) - (textSizeMoveDown.X / 2),
                                      (windowHeight / 6) + (textSizeMoveDown.Y / 2));

            Vector2 textSizeMoveRight = font.MeasureString(textMoveRight);
            posMoveRight = new Vector2((windowWidth / 2) - (textSizeMoveRight.X / 2),
                                       (windowHeight / 6 * 2) + (textSizeMoveRight.Y / 2));

            Vector2 textSizeMoveLeft = font.MeasureString(textMoveLeft);
            posMoveLeft = new Vector2((windowWidth / 2) - (textSizeMoveLeft.X / 2),
                                       (windowHeight / 6 * 3) + (textSizeMoveLeft.Y / 2));

            Vector2 textSizeStartGame = font.MeasureString(textStartGame);
            posStartGame = new Vector2((windowWidth / 2) - (textSizeStartGame.X / 2),
                                       (windowHeight / 6 * 4) + (textSizeStartGame.Y / 2));

            Vector2 textSizeExitGame = font.MeasureString(textExitGame);
            posExitGame = new Vector2((windowWidth / 2) - (textSizeExitGame.X / 2),
                                       (windowHeight / 6 * 5) + (textSizeExitGame.Y / 2));
        }

        public void Update()
        {
            // react to user input
            if(Keyboard.GetState().IsKeyDown(Keys.Y))
            {
                // start selected game
                // -> set flag
                startGame = true;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(font, textMoveUp, posMoveUp, Color.Black);
            spriteBatch.DrawString(font, textMoveDown, posMoveDown, Color.Black);
            spriteBatch.DrawString(font, textMoveRight, posMoveRight, Color.Black);
            spriteBatch.DrawString(font, textMoveLeft, posMoveLeft, Color.Black);
            spriteBatch.DrawString(font, textStartGame, posStartGame, Color.Black);
            spriteBatch.DrawString(font, textExitGame, posExitGame, Color.Black);
        }

        /// <summary>
        /// Must be called after StartGame has been handled; otherwise the flag stays raised and the
        /// page would be left again at once on its next visit.
        /// </summary>
        public void Reset()
        {
            // reset flags
            startGame = false;
        }

        // accessors

        public bool StartGame
        {
            get { return startGame; }
        }
    }
}
