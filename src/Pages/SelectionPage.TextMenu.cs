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
    /// This is a selectionpage containing methods to change the settings of this page.
    /// </summary>
    public class SelectionPage 
    {
        private int windowHeight;
        private int windowWidth;
        private string textLevelForest;
        private string textLevelCherry;
        private string textLevelIce;
        private string textHelp;
        private string textExit;
        private Vector2 posLevelForest;
        private Vector2 posLevelCherry;
        private Vector2 posLevelIce;
        private Vector2 posHelp;
        private Vector2 posExit;
        private SpriteFont font;
        private LevelName selectedLevel;
        private bool levelChoosen;
        private bool helpChoosen;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionPage" /> class.
        /// </summary>
        /// <param name="windowWidth">
        /// The window width.
        /// </param>
        /// <param name="windowHeight">
        /// The window height.
        /// </param>
        public SelectionPage(int windowWidth, int windowHeight)
        {
            this.windowHeight = windowHeight;
            this.windowWidth = windowWidth;
            this.textLevelForest = "Press '1'   to escape the Forest World (Easy-Level)!";
            this.textLevelCherry = "Press '2'   to escape the Cherry Blossom World (Medium-Level)!";
            this.textLevelIce = "Press '3'   to escape the Ice World (Hard-Level)!";
            this.textHelp = "Press 'H'   to learn how to Play.";
            this.textExit = "Press 'ESC' to exit the Game...";
            this.helpChoosen = false;
            this.levelChoosen = false;
            this.selectedLevel = LevelName.Forest;
        }

        /// <summary>
        /// Loads all content used for this page.
        /// </summary>
        /// <param name="content">An object that refernces all resources.</param>  
        public void LoadContent(ContentManager content)
        {
            this.font = content.Load<SpriteFont>("MainFont_Big");
            // The first row is half a text height below the top. The rows below it start at fifths
            // of the window height, using integer division.
            Vector2 size = this.font.MeasureString(this.textLevelForest);
            this.posLevelForest = new Vector2((this.windowWidth / 2) - (size.X / 2), size.Y / 2);
           
            size = this.font.MeasureString(this.textLevelCherry);
            // With a height of 600 the rows fall at 0, 120, 240, 360 and 480, each plus half the
            // text height.
            this.posLevelCherry = new Vector2((this.windowWidth / 2) - (size.X / 2), (this.windowHeight / 5) + (size.Y / 2));
            
            size = this.font.MeasureString(this.textLevelIce);
            this.posLevelIce = new Vector2((this.windowWidth / 2) - (size.X / 2), (this.windowHeight / 5 * 2) + (size.Y / 2));
           
            size = this.font.MeasureString(this.textHelp);
            this.posHelp = new Vector2((this.windowWidth / 2) - (size.X / 2), (this.windowHeight / 5 * 3) + (size.Y / 2));

            size = this.font.MeasureString(this.textExit);
            this.posExit = new Vector2((this.windowWidth / 2) - (size.X / 2), (this.windowHeight / 5 * 4) + (size.Y / 2));
        }
        
        /// <summary>
        /// Updates pressed input key for selectionpage.
        /// </summary>
        public void Update()
        {
            // The checks run in order with no else, so if several number keys are held in one
            // frame the last match wins: 3 over 2 over 1.
            if (Keyboard.GetState().IsKeyDown(Keys.D1))
            {
               this.selectedLevel = LevelName.Forest;
               // The flag is latched until Reset. A key held while this page reappears selects
               // again on the first update.
               this.levelChoosen = true;
            }

            if (Keyboard.GetState().IsKeyDown(Keys.D2))
            {
                this.selectedLevel = LevelName.Cherry;
                this.levelChoosen = true;
            }

            if (Keyboard.GetState().IsKeyDown(Keys.D3))
            {
                this.selectedLevel = LevelName.Ice;
                this.levelChoosen = true;
            }
            
            // Help and level flags can both become true in the same frame. The caller decides
            // which one takes precedence.
            if (Keyboard.GetState().IsKeyDown(Keys.H))
            {
                this.helpChoosen = true;
            }
        }

        /// <summary>
        /// Draws all text elements.
        /// </summary>
        /// <param name="spriteBatch">An object for drawing sprites.</param>
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(this.font, this.textLevelForest, this.posLevelForest, Color.Black);
            spriteBatch.DrawString(this.font, this.textLevelCherry, this.posLevelCherry, Color.Black);
            spriteBatch.DrawString(this.font, this.textLevelIce, this.posLevelIce, Color.Black);
            spriteBatch.DrawString(this.font, this.textHelp, this.posHelp, Color.Black);
            spriteBatch.DrawString(this.font, this.textExit, this.posExit, Color.Black);    
        }

        /// <summary>
        /// Resets all set variables.
        /// </summary>
        public void Reset()
        {
            // selectedLevel goes back to Forest, the same value as in the constructor, so
            // SelectedLevel reads Forest whenever LevelChoosen is false.
            this.levelChoosen = false;
            this.helpChoosen = false;
            this.selectedLevel = LevelName.Forest;
        }     
   
        /// <summary>
        /// Returns level of forest, cherry or ice for further processing.
        /// </summary>
        public LevelName SelectedLevel
        {
            get { return this.selectedLevel;  }
        }
              
        /// <summary>
        /// Returns true if a level is choosen.
        /// </summary>
        public bool LevelChoosen
        {
            get { return this.levelChoosen; }
        }  

        /// <summary>
        /// Returns true if help option is clicked in order to show keyboard instructions for playing the game.
        /// </summary>
        public bool HelpChoosen
        {
            get { return this.helpChoosen; }
        }    
    }   
    
    
    
}
