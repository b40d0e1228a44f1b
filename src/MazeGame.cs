/*
 * Runs the game as a page state machine: activePage picks the one page that is updated and drawn
 * each frame. Pages signal a change of page by raising flags, which Update reads and then clears
 * through the page's Reset. Play goes from launch to level selection (with an optional detour to
 * help), into one of three mazes, on to a result screen and back to selection. Escape jumps to a
 * timed credits page that ends the program. totalScore and gameOver live here and carry across
 * levels: a completed level adds its score, a timeout sets gameOver, and continuing past a game
 * over clears both.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Labearinth
{
    using Enums;
    using Pages;
    using Infos;

    // game functions
    public class MazeGame : Game
    {
        /// <summary>
        /// Created in the constructor because the graphics device manager has to exist before
        /// Initialize runs; the full-screen settings are applied to it in Initialize.
        /// </summary>
        private GraphicsDeviceManager _graphics;
        private SpriteBatch _spriteBatch;

        // window size
        private int windowHeight;
        /// <summary>
        /// Both window sizes are handed to every page constructor, so all page layouts are computed
        /// in pixels for this resolution.
        /// </summary>
        private int windowWidth;

        // level sound
        private Song soundMain;

        // pages
        private PageName activePage;
        /// <summary>
        /// The three level pages are built once and live for the whole run; between plays they are
        /// restored with Reset rather than recreated.
        /// </summary>
        private LevelPage levelPageForest;
        private LevelPage levelPageCherry;
        private LevelPage levelPageIce;
        private LaunchPage launchPage;
        private SelectionPage selectionPage;
        private ResultPage resultPage;
        private HelpPage helpPage;
        private CreditPage creditPage;

        // current level and score
        private LevelName activeLevel;
        /// <summary>
        /// Sum of the scores of completed levels; it keeps growing across plays and returns to zero
        /// only when the player continues after a game over.
        /// </summary>
        private double totalScore;
        /// <summary>
        /// Raised when a level ends by timeout; it picks the result text and music and makes the
        /// next continue restart the scoring.
        /// </summary>
        private bool gameOver;

        public MazeGame()
        {
            //----------------------------------------
            // window size

            windowHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            // Width and height come from the display's current mode, so the full-screen back
            // buffer and every page layout match the native resolution.
            windowWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;

            //----------------------------------------
            // game settings

            // game will be started with level Ice
            activeLevel = LevelName.Ice;

            // display launch page
            activePage = PageName.Launch;

            // init game
            _graphics = new GraphicsDeviceManager(this);
            // Every Content.Load name used by the pages is resolved relative to this folder.
            Content.RootDirectory = "Content";

            // A fresh run starts with no game over and no points.
            gameOver = false;
            totalScore = 0;
        }

        /// <summary>
        /// Switches to full screen at the display size, then builds all pages; pages only compute
        /// sizes and positions here, and their textures and fonts are loaded later in LoadContent.
        /// </summary>
        protected override void Initialize()
        {
            this.IsMouseVisible = false;
            _graphics.IsFullScreen = true;
            _graphics.PreferredBackBufferWidth = windowWidth;
            _graphics.PreferredBackBufferHeight = windowHeight;
            // ApplyChanges makes the full-screen and back-buffer settings take effect before any
            // page content is loaded.
            _graphics.ApplyChanges();

            //-----------------------------------------
            // pages

            levelPageForest = new LevelPage(LevelName.Forest, windowWidth, windowHeight);
            levelPageCherry = new LevelPage(LevelName.Cherry, windowWidth, windowHeight);
            levelPageIce = new LevelPage(LevelName.Ice, windowWidth, windowHeight);

            launchPage = new LaunchPage(windowWidth, windowHeight);
            selectionPage = new SelectionPage(windowWidth, windowHeight);
            helpPage = new HelpPage(windowWidth, windowHeight);
            resultPage = new ResultPage(windowWidth, windowHeight);
            creditPage = new CreditPage(windowWidth, windowHeight);

            // base.Initialize goes on to call LoadContent, which calls LoadContent on every page,
            // so all page objects must already exist at this point.
            base.Initialize();
        }

        /// <summary>
        /// Creates the sprite batch shared by all page Draw calls, starts the main music and lets
        /// each page load its own assets; the level and credit pages also need the graphics device
        /// to build solid-colour textures.
        /// </summary>
        protected override void LoadContent()
        {
            _spriteBatch = new SpriteBatch(GraphicsDevice);

            // ------------------------------
            // load sound
            soundMain = Content.Load<Song>("Sound_Main");
            // Started as soon as it is loaded, so the main song already plays on the launch page.
            PlayMainSound();

            //--------------------------
            // load content for level page
            levelPageForest.LoadContent(Content, GraphicsDevice);
            levelPageCherry.LoadContent(Content, GraphicsDevice);
            levelPageIce.LoadContent(Content, GraphicsDevice);

            //--------------------------
            // load content for launch page
            launchPage.LoadContent(Content);

            //--------------------------
            // load content for selection page
            selectionPage.LoadContent(Content);

            //--------------------------
            // load content for help page
            helpPage.LoadContent(Content);

            //--------------------------
            // load content for result page
            resultPage.LoadContent(Content);

            //--------------------------
            // load content for credit page
            creditPage.LoadContent(Content, GraphicsDevice);
        }

        /// <summary>
        /// Loops the main song at a quarter of full volume; because MediaPlayer plays one song at a
        /// time, this replaces any level or result song that is running.
        /// </summary>
        private void PlayMainSound()
        {
            MediaPlayer.Play(soundMain);
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Volume = 0.25f;
        }

        /// <summary>
        /// Each frame runs the Update of the active page only, then checks that page's flag to
        /// decide whether to switch pages; a switch takes effect for the next Draw.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // display credit page after pressing ESC
            if(Keyboard.GetState().IsKeyDown(Keys.Escape))
            {
                // Checked before the page switch on every frame, so Escape overrides any page, and
                // the credits countdown already advances in this same tick.
                activePage = PageName.Credits;
            }

            // update on active page
            switch(activePage)
            {
                // The launch page's flag stays raised and is never cleared, but nothing switches
                // back to Launch, so this only fires once per run.
                case PageName.Launch:
                {
                    launchPage.Update();

                    if(launchPage.StartGame == true)
                    {
                        // activate selection page
                        activePage = PageName.Select;
                    }
                    break;
                }
                case PageName.Select:
                {
                    selectionPage.Update();

                    // Both choices come from the Y key branch of the selection page, which raises
                    // at most one of the two flags in a tick, so only one page switch happens.
                    if(selectionPage.HelpChoosen == true)
                    {
                        // activate help page
                        // clear selectioin page settings
                        activePage = PageName.Help;
                        selectionPage.Reset();
                    }
                    
                    if(selectionPage.LevelChoosen == true)
                    {
                        // activate game page
                        // clear selection page settings
                        activePage = PageName.Game;
                        // The chosen level decides which level page is updated and drawn; playing
                        // its song replaces the main song.
                        activeLevel = selectionPage.SelectedLevel;

                        switch(activeLevel)
                        {
                            case LevelName.Forest:
                            {
                                levelPageForest.PlaySound();
                                break;
                            }
                            case LevelName.Cherry:
                            {
                                levelPageCherry.PlaySound();
                                break;
                            }
                            case LevelName.Ice:
                            {
                                levelPageIce.PlaySound();
                                break;
                            }
                        }

                        // Clears the choice flags so the selection page does not fire again the
                        // next time it is shown; the cursor position is kept.
                        selectionPage.Reset();
                    }
                    break;
                }
                case PageName.Game:
                {
                    // Only the active level page is updated; the other two stay frozen in their
                    // reset state.
                    switch(activeLevel)
                    {
                        case LevelName.Forest:
                        {
                            levelPageForest.Update(gameTime);
                            
                            // Escape is the running state. Any other state means the level ended
                            // on this tick: GameOver sets gameOver and adds nothing, while a
                            // completed run adds the level score. For example, a total of 300 plus
                            // a level score of 250 gives 550.
                            if(levelPageForest.LevelState != LevelState.Escape)
                            {
                                // level is over -> calculate points
                                if (levelPageForest.LevelState == LevelState.GameOver)
                                {
                                    // game over
                                    gameOver = true;
                                }
                                else
                                {
                                    // The score has to be read here, before the level's Reset sets
                                    // it back to zero.
                                    totalScore += levelPageForest.Score;
                                }

                                // reset level
                                levelPageForest.Reset();

                                // play result music
                                resultPage.PlaySound(gameOver);

                                // display result page
                                activePage = PageName.Result;
                            }
                            break;
                        }
                        case LevelName.Cherry:
                        {
                            levelPageCherry.Update(gameTime);

                            if(levelPageCherry.LevelState != LevelState.Escape)
                            {
                                // level is over -> calculate points
                                if(levelPageCherry.LevelState == LevelState.GameOver)
                                {
                                    // game over
                                    gameOver = true;
                                }
                                else
                                {
                                    totalScore += levelPageCherry.Score;
                                }

                                // reset level
                                levelPageCherry.Reset();

                                // play result music
                                resultPage.PlaySound(gameOver);

                                // display result page
                                activePage = PageName.Result;
                            }
                            break;
                        }
                        case LevelName.Ice:
                        {
                                // Same end-of-level handling as the forest and cherry cases.
                                levelPageIce.Update(gameTime);

                            if (levelPageIce.LevelState != LevelState.Escape)
                            {
                                // level is over -> calculate points
                                if(levelPageIce.LevelState == LevelState.GameOver)
                                {
                                    // game over
                                    gameOver = true;
                                }
                                else
                                {
                                    totalScore += levelPageIce.Score;
                                }

                                // reset level
                                levelPageIce.Reset();

                                // play result music
                                resultPage.PlaySound(gameOver);

                                // display result page
                                activePage = PageName.Result;
                            }
                            break;
                        }
                    }
                    break;
                }
                case PageName.Help:
                {
                    helpPage.Update();

                    // Y on the help page leads back to selection, and Reset lowers the flag for
                    // the next visit.
                    if(helpPage.StartGame == true)
                    {
                        // activate selection page
                        // clear help page
                        activePage = PageName.Select;
                        helpPage.Reset();
                    }
                    break;
                }
                case PageName.Result:
                {
                    resultPage.Update();

                    if(resultPage.ContinueGame == true)
                    {
                        // After a game over the next run starts from zero; after a completed level
                        // the total is carried into the next level.
                        if(gameOver == true)
                        {
                            // restart game
                            totalScore = 0;
                            gameOver = false;
                        }

                        // clear result page
                        resultPage.Reset();

                        // activate selection page
                        activePage = PageName.Select;

                        // The result song is replaced by the main song again for the selection
                        // page.
                        PlayMainSound();

                    }
                    break;
                }
                case PageName.Credits:
                {
                    // update credit page
                    creditPage.Update(gameTime);

                    // Finished becomes true once the credits countdown has run out; Exit ends the
                    // game loop so that Run returns.
                    if(creditPage.Finished == true)
                    {
                        // exit game
                        Exit();
                    }
                    break;
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Clears the screen to white and draws the active page inside a single sprite batch
        /// Begin/End pair, so every page Draw must only queue sprites and text.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // set game default background color
            GraphicsDevice.Clear(Color.White);

            // display pages
            _spriteBatch.Begin();
            {
                switch(activePage)
                {
                    // draw launch page
                    case PageName.Launch:
                    {
                        launchPage.Draw(_spriteBatch);
                        break;
                    }
                    // draw selection page
                    case PageName.Select:
                    {
                        selectionPage.Draw(_spriteBatch);
                        break;
                    }
                    // draw game page
                    case PageName.Game:
                    {
                        switch(activeLevel)
                        {
                            case LevelName.Forest:
                            {
                                // The accumulated total is passed in so the level header can show
                                // it added to the current level score.
                                levelPageForest.Draw(_spriteBatch, totalScore);
                                break;
                            }
                            case LevelName.Cherry:
                            {
                                levelPageCherry.Draw(_spriteBatch, totalScore);
                                break;
                            }
                            case LevelName.Ice:
                            {
                                levelPageIce.Draw(_spriteBatch, totalScore);
                                break;
                            }
                        }
                        break;
                    }
                    // draw help page
                    case PageName.Help:
                    {
                        helpPage.Draw(_spriteBatch);
                        break;
                    }
                    // draw result page
                    case PageName.Result:
                    {
                        // The result page needs gameOver to choose its text and the total to show
                        // the points.
                        resultPage.Draw(_spriteBatch, gameOver, totalScore);
                        break;
                    }
                    // draw credit page
                    case PageName.Credits:
                    {
                        creditPage.Draw(_spriteBatch);
                        break;
                    }
                }

            }
            // End sends all queued sprites to the screen; each page draws in its own call order,
            // so later draws cover earlier ones.
            _spriteBatch.End();

            base.Draw(gameTime);
        }
    }

    /// <summary>
    /// Entry point: Run blocks until Exit is called, and the using block then disposes the game and
    /// its graphics resources.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Marks the main thread as a single-threaded apartment, which the platform windowing
        /// expects.
        /// </summary>
        [STAThread]
        static void Main()
        {
            using (var game = new MazeGame())
                game.Run();
        }
    }
}
