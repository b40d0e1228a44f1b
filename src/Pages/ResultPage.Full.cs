namespace Labearinth.Pages
{
    using Labearinth.Enums;
    using Microsoft.Xna.Framework; 
    using Microsoft.Xna.Framework.Audio; 
    using Microsoft.Xna.Framework.Content; 
    using Microsoft.Xna.Framework.Graphics; 
    using Microsoft.Xna.Framework.Input; 
    using Microsoft.Xna.Framework.Media; 
    
    /// <summary>
    /// This is a resultpage containing methods to change the settings of this page.
    /// </summary>
    public class ResultPage
    {
        private int windowHeight;
        private int windowWidth;
        private string textGameOver;
        private string textCompleted;
        private string textScore;
        private string textExit;
        private string textContinue;
        private Vector2 posGameOver;
        private Vector2 posScore;
        private Vector2 posCompleted;
        private Vector2 posExit;
        private Vector2 posContinue;
        private bool continueGame;
        private SpriteFont font;
        private Song winSound;
        private Song looseSound;  
                        
        /// <summary>
        /// Initializes a new instance of the <see cref="ResultPage" /> class.
        /// </summary>
        /// <param name="windowWidth">
        /// The window width.
        /// </param>
        /// <param name="windowHeight">
        /// The window height.
        /// </param>
        public ResultPage(int windowWidth, int windowHeight)
        {
            this.windowHeight = windowHeight;
            this.windowWidth = windowWidth;
            this.textGameOver = "GAME OVER!... retry?";
            this.textCompleted = "YOU ESCAPED!... continue?";
            this.textScore = "Your Score: 9999";
            this.textContinue = "Press 'Y' to play another round";
            this.textExit = "Press 'ESC' to exit the Game";
            this.continueGame = false;
        }

        /// <summary>
        /// Loads all content used for this page.
        /// </summary>
        /// <param name="content">An object that refernces all resources.</param>  
        public void LoadContent(ContentManager content)
        {
            this.font = content.Load<SpriteFont>("MainFont_Big");
            this.winSound = content.Load<Song>("Sound_Win");
            this.looseSound = content.Load<Song>("Sound_Loose");
  
            // Each position centres its text horizontally by taking half the measured width off
            // the window centre, so LoadContent must run before Draw or every position stays at
            // the origin.
            Vector2 size = this.font.MeasureString(this.textGameOver);
            // The title sits one text height below the top edge. Game over and completed share
            // this row because Draw shows only one of them.
            this.posGameOver = new Vector2((this.windowWidth / 2) - (size.X / 2), size.Y);
            
            size = this.font.MeasureString(this.textCompleted);
            this.posCompleted = new Vector2((this.windowWidth / 2) - (size.X / 2), size.Y);
            
            // The score is drawn from a fresh string, so this placeholder only sets the centring
            // width. A score with more or fewer digits than "9999" shifts the text slightly off
            // centre.
            size = this.font.MeasureString(this.textScore);
            // The lower rows use quarters of the window height, and windowHeight / 4 is integer
            // division. With a height of 600 the score row sits at 150, continue at 300 and exit
            // at 450, each plus half the text height.
            this.posScore = new Vector2((this.windowWidth / 2) - (size.X / 2), (this.windowHeight / 4) + (size.Y / 2));
            
            size = this.font.MeasureString(this.textContinue);
            this.posContinue = new Vector2((this.windowWidth / 2) - (size.X / 2), (this.windowHeight / 4 * 2) + (size.Y / 2));

            size = this.font.MeasureString(this.textExit);
            this.posExit = new Vector2((this.windowWidth / 2) - (size.X / 2), (this.windowHeight / 4 * 3) + (size.Y / 2));
        }

        /// <summary>
        /// This method play a differnt song based 
        /// </summary>
        /// <param name="gameOver">
        /// A boolean parameter for determining if winning or loosing sound should play.
        /// </param>
        public void PlaySound(bool gameOver)
        {
            // True means the player lost. The same flag picks the title in Draw.
            if (gameOver)
            {
                MediaPlayer.Play(this.looseSound);
            }
            else
            {
                MediaPlayer.Play(this.winSound);
            }

            // Repeat and volume are set after Play starts, so they also hold for whatever the
            // media player plays next until something changes them.
            MediaPlayer.IsRepeating = false;
            MediaPlayer.Volume = 0.25f;
        }
        
        /// <summary>
        /// Updates pressed input key for resultpage.
        /// </summary>
        public void Update()
        {
            // The key is polled as held, not as a fresh press. Once Y is seen the flag stays true
            // until Reset, so the caller must call Reset before showing this page again or it will
            // continue at once.
            if (Keyboard.GetState().IsKeyDown(Keys.Y))
            {
                this.continueGame = true;
            }
        }

        /// <summary>
        /// Draws all text elements.
        /// </summary>
        /// <param name="spriteBatch">An object for drawing sprites.</param>
        /// /// <param name="gameOver">
        /// A boolean parameter for determining if the player escaped or not.
        /// </param>
        /// <param name="score">
        /// The current score of the player.
        /// </param>
        public void Draw(SpriteBatch spriteBatch, bool gameOver, double score)
        {
            if (gameOver)
            {
                spriteBatch.DrawString(this.font, this.textGameOver, this.posGameOver, Color.Black);                
            }
            else
            {
                spriteBatch.DrawString(this.font, this.textCompleted, this.posCompleted, Color.Black);
            }
            
            // The score is shown with the default double formatting, so a fractional score prints
            // all its decimals.
            spriteBatch.DrawString(this.font, "Your Score: " + score.ToString(), this.posScore, Color.Black);
            spriteBatch.DrawString(this.font, this.textExit, this.posExit, Color.Black);
            spriteBatch.DrawString(this.font, this.textContinue, this.posContinue, Color.Black);
        }

        /// <summary>
        /// Resets all set variables.
        /// </summary>
        public void Reset()
        {
            this.continueGame = false;
        }
              
        /// <summary>
        /// Returns true if player would like to continue the game.
        /// </summary>
        public bool ContinueGame
        {
            get { return this.continueGame; }
        }  
                
   
    }   
    
    
    
}
