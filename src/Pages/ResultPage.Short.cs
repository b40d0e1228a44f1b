/*
 * Shows the outcome of a finished level and raises ContinueGame while Y is held. Draw picks a
 * congratulation line with the accumulated points or a game-over line, depending on the flag the
 * owner passes in. PlaySound loops one of two songs by the same flag. LoadContent must run before
 * Draw and PlaySound, because it loads the font, computes the text positions and loads both songs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace Labearinth.Pages
{
    public class ResultPage
    {
        private int windowHeight;
        private int windowWidth;

        // texts
        private SpriteFont font;
        private string textResult;
        private string textTotalScore;
        private string textContinue;
        private Vector2 posTotalScore;
        private Vector2 posResult;
        private Vector2 posContinue;

        // continue flag
        private bool continueGame;

        // sound
        private Song endSound;
        private Song gameOverSound;

        public ResultPage(int windowWidth, int windowHeight)
        {
            this.windowHeight = windowHeight;
            this.windowWidth = windowWidth;

            // setup result texts
            textResult = "Congratulation ";
            textTotalScore = "for escaping the Level";
            textContinue = "Press 'Y' to continue the Game!";

            // init continue game flag
            continueGame = false;
        }

        public void LoadContent(ContentManager content)
        {
            // load font
            font = content.Load<SpriteFont>("MainFont_Big");

            // calc position for text
            Vector2 textSizeResult = font.MeasureString(textResult);
            // The three lines are centred horizontally and placed on the quarter lines of the
            // window height. For example, with a height of 1080 their centres are at 270, 540 and
            // 810.
            posResult = new Vector2(windowWidth / 2 - textSizeResult.X / 2, windowHeight / 4 - textSizeResult.Y / 2);

            Vector2 textSizeTotalScore = font.MeasureString(textTotalScore);
            posTotalScore = new Vector2(windowWidth / 2 - textSizeTotalScore.X / 2, windowHeight / 4 * 2 - textSizeTotalScore.Y / 2);

            Vector2 textSizeContinue = font.MeasureString(textContinue);
            posContinue = new Vector2(windowWidth / 2 - textSizeContinue.X / 2, windowHeight / 4 * 3 - textSizeContinue.Y / 2);

            // load end sound
            endSound = content.Load<Song>("Sound_End");
            gameOverSound = content.Load<Song>("Sound_GameOver");
        }

        /// <summary>
        /// Loops the end song after a completed level or the game-over song after a timeout, at a
        /// quarter of full volume, replacing the level song.
        /// </summary>
        public void PlaySound(bool gameOver)
        {
            if(gameOver == false)
            {
                MediaPlayer.Play(endSound);
            }
            else
            {
                MediaPlayer.Play(gameOverSound);
            }
            
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Volume = 0.25f;
        }

        /// <summary>
        /// The flag goes up on any frame in which Y is down, and stays up until Reset.
        /// </summary>
        public void Update()
        {
            // react to user input
            if(Keyboard.GetState().IsKeyDown(Keys.Y))
            {
                // continue game
                // -> set flag
                continueGame = true;
            }
        }

        public void Draw(SpriteBatch spriteBatch, bool gameOver, double totalScore)
        {
            // draw textst
            if(gameOver == false)
            {
                // The total is added to the string as a double, so a total of 426 prints as
                // "Congratulation 426 points".
                spriteBatch.DrawString(font, textResult + totalScore + " points" , posResult, Color.Black);
                spriteBatch.DrawString(font, textTotalScore, posTotalScore, Color.Black);
            }
            else
            {
                spriteBatch.DrawString(font, "Game Over!", posResult, Color.Black);
                spriteBatch.DrawString(font, "but there is a fresh start....", posTotalScore, Color.Black);
            }
            spriteBatch.DrawString(font, textContinue, posContinue, Color.Black);
        }

        /// <summary>
        /// The owner calls this after reading ContinueGame, so the next result screen waits for a
        /// new key press.
        /// </summary>
        public void Reset()
        {
            // reset flag
            continueGame = false;
        }

        // accessors
        public bool ContinueGame
        {
            get {return continueGame;}
        }

    }
}
