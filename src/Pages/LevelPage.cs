/*
 * Builds one maze level from its LevelInfo layout, then runs it: the avatar moves with the arrow
 * keys, wall collisions are checked, a countdown runs, and the level reports whether it was
 * completed or timed out. The constructor turns the text rows of the layout into pixel rectangles
 * below an 80-pixel header, and LoadContent supplies the textures, font and song. While LevelState
 * is Escape, Update advances the level; once it changes, the owner reads Score and calls Reset to
 * restore the start position and the timer.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace Labearinth.Pages
{
    using Enums;
    using Infos;

    public class LevelPage
    {
        // avatar settings
        private Rectangle avatar;
        private Texture2D avatarTexture;

        // wall settings
        private Texture2D wallTexture;
        /// <summary>
        /// One rectangle per 'X' cell of the layout; the same list is used for drawing and for
        /// every collision test.
        /// </summary>
        private List<Rectangle> walls;

        // exit settings
        private Rectangle start;
        /// <summary>
        /// The exit cell; the level counts as completed only when the avatar rectangle lies
        /// entirely inside it.
        /// </summary>
        private Rectangle stop;
        private Texture2D stopTexture;

        // text settings
        private SpriteFont font;

        // floor settings
        private Rectangle floor;
        private Texture2D floorTexture;
        private Vector2 posLevelName;
        private Vector2 posLevelState;
        private Vector2 posScore;
        private Vector2 posCountdown;

        // head board settings
        private Rectangle headBoard;
        private Texture2D headBoardTexture;

        // level infos
        private LevelInfo levelInfo;

        // runtime parameters
        private LevelState levelState;
        /// <summary>
        /// Counts down from the level's maximum time in seconds; the score is taken from whatever
        /// time is left when the exit is reached.
        /// </summary>
        private double countdownSec;
        private double score;

        // level sound
        private Song levelSound;

        // internal usage
        private double deltaTimeMilliSec;
        private int avatarSize;
        private int itemSizeX;
        private int itemSizeY;
        private int levelWidth;
        private int levelHeight;
        /// <summary>
        /// The height of the header strip; the maze floor and all cells start this many pixels
        /// below the top of the window.
        /// </summary>
        private int levelOffsetY;

        // window size
        private int windowHeight;
        private int windowWidth;

        // constructor

        public LevelPage(LevelName levelName, int windowWidth, int windowHeight)
        {
            levelInfo = new LevelInfo(levelName);
            this.windowHeight = windowHeight;
            this.windowWidth = windowWidth;
            // Escape is the running state: Update only does work while the state is Escape, and
            // the owner treats any other value as the end of the level.
            levelState = LevelState.Escape;
            levelOffsetY = 80;

            levelWidth = windowWidth;
            levelHeight = windowHeight - levelOffsetY;

            posLevelName = new Vector2(1,1);
            posScore = new Vector2(levelWidth / 2 + 1, 1);
            posLevelState = new Vector2(1, levelOffsetY / 2 + 1);
            posCountdown = new Vector2(posScore.X, posLevelState.Y);
            countdownSec = levelInfo.MaxLevelTimeSec;
            score = 0;
            deltaTimeMilliSec = 0;

            // calculate avatar size
            itemSizeX = levelWidth / levelInfo.Layout[0].Length;
            // Cell size is the level area divided by the number of columns (taken from the first
            // row) and the number of rows. For example, 1920 wide by 1000 high with 20 columns and
            // 10 rows gives 96 x 100 cells.
            itemSizeY = levelHeight / levelInfo.Layout.Count;
            avatarSize = itemSizeX;

            if(itemSizeY < itemSizeX)
            {
                avatarSize = itemSizeY;
            }
            // The avatar is a square two thirds of the smaller cell side, e.g. 96 * 2 / 3 = 64, so
            // it can fit inside a corridor cell and inside the exit cell.
            avatarSize = avatarSize * 2  / 3;

            // initialize head board
            headBoard = new Rectangle(0, 0, levelWidth, levelOffsetY);

            // initialize walls
            walls = new List<Rectangle>();

            // init floor
            floor = new Rectangle(0, levelOffsetY, levelWidth, levelHeight);

            // draw level layout
            int cellY = levelOffsetY;
            // Each layout row becomes one band of cells; cellX moves one cell width per character,
            // and each character marks a wall, the start or the exit, while any other character
            // stays open floor.
            foreach (string row in levelInfo.Layout)
            {
                int cellX = 0;
                for (int i = 0; i < row.Length; i++, cellX += itemSizeX)
                {
                    switch (row[i])
                    {
                        // create walls
                        case 'X':
                            {
                                walls.Add(new Rectangle(cellX, cellY, itemSizeX, itemSizeY));
                                break;
                            }
                        // create start
                        case 'A':
                            {
                                start = new Rectangle(cellX, cellY, itemSizeX, itemSizeY);
                                avatar = new Rectangle(cellX, cellY, avatarSize, avatarSize);
                                // The avatar is centred in the start cell; if the layout has no
                                // start cell, both the avatar and the start stay empty rectangles
                                // at the origin. If there are several start cells, the last one
                                // wins.
                                avatar.X = start.Center.X - avatarSize / 2;
                                avatar.Y = start.Center.Y - avatarSize / 2;
                                break;
                            }
                        // create stop
                        case 'Z':
                            {
                                stop = new Rectangle(cellX, cellY, itemSizeX, itemSizeY);
                                break;
                            }
                        default:
                            break;
                    }
                }

                // take over start y position
                cellY += itemSizeY;
            }
        }

        // member functions

        public void LoadContent(ContentManager content, GraphicsDevice graphicsDev)
        {
            // load content
            font = content.Load<SpriteFont>("MainFont");

            // Asset names come from LevelInfo, so the three level pages share this code and differ
            // only in data.
            levelSound = content.Load<Song>(levelInfo.SoundName);

            avatarTexture = content.Load<Texture2D>(levelInfo.AvatarName);

            // The floor is a 1x1 texture filled with the level colour and stretched over the floor
            // rectangle.
            floorTexture = new Texture2D(graphicsDev, 1, 1);
            floorTexture.SetData(new[] { levelInfo.FloorColor });

            wallTexture = content.Load<Texture2D>(levelInfo.WallName);

            headBoardTexture = new Texture2D(graphicsDev, 1, 1);
            headBoardTexture.SetData(new[] { Color.SandyBrown });

            stopTexture = content.Load<Texture2D>("Exit");
        }

        public void PlaySound()
        {
            MediaPlayer.Play(levelSound);
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Volume = 0.25f;
        }

        /// <summary>
        /// Each processed tick first checks the timeout and the exit, then lowers the timer, then
        /// applies arrow-key movement one axis at a time. A step that would make the avatar overlap
        /// any wall is undone, so the avatar stays where it was rather than sliding along the wall.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // level not running
            // -> do not update content
            if(levelState != LevelState.Escape)
            {
                return;
            }

            // measure delta time
            deltaTimeMilliSec += gameTime.ElapsedGameTime.TotalMilliseconds;

            // calculate player movement and collision only every n'th millisecond
            if (deltaTimeMilliSec < 10)
            {
                // Frames that arrive less than 10 ms after the last processed tick are skipped,
                // and their time keeps adding up until the threshold is reached.
                return;
            }

            // check game state
            if(countdownSec <= 0)
            {
                // game is over
                levelState = LevelState.GameOver;
            } 

            // check is exit reached
            if(stop.Contains(avatar) == true)
            {
                // player reaches exit
                // -> calculate game result
                levelState = LevelState.Completed;
                // The exit check runs after the timeout check, so a tick that meets both ends as
                // Completed. The score is the remaining time multiplied by the level factor and
                // rounded; for example, 42.6 s with a factor of 10 gives 426.
                score = System.Math.Round(countdownSec * levelInfo.ScoreFactor);
            }

            // The timer is lowered only on ticks that pass the 10 ms gate, and by this frame's
            // elapsed time.
            countdownSec -= gameTime.ElapsedGameTime.TotalSeconds;

            // update avatar movement
            // right
            KeyboardState newKeyboardState = Keyboard.GetState();

            // The right-edge limit keeps the whole avatar inside the level width; each step moves
            // it by the level's speed in pixels.
            if(newKeyboardState.IsKeyDown(Keys.Right) == true &&
               avatar.X < levelWidth - avatar.Width)
            {
                avatar.X += levelInfo.AvatarSpeed;

                // check if avatar touches a wall
                foreach(Rectangle wall in walls)
                {
                    if(avatar.Intersects(wall) == true)
                    {
                        avatar.X -= levelInfo.AvatarSpeed;
                        break;
                    }
                }
            }

            // left
            newKeyboardState = Keyboard.GetState();

            if(newKeyboardState.IsKeyDown(Keys.Left) == true &&
               avatar.X > 0)
            {
                avatar.X -= levelInfo.AvatarSpeed;

                // check if avatar touches a wall
                foreach (Rectangle wall in walls)
                {
                    if (avatar.Intersects(wall) == true)
                    {
                        avatar.X += levelInfo.AvatarSpeed;
                        break;
                    }
                }
            }

            // down
            newKeyboardState = Keyboard.GetState();

            // The lower limit adds the header offset back, because avatar coordinates are measured
            // from the top of the window, not from the floor.
            if(newKeyboardState.IsKeyDown(Keys.Down) == true &&
               avatar.Y < levelHeight + levelOffsetY - avatar.Height)
            {
                avatar.Y += levelInfo.AvatarSpeed;

                // check if avatar touches a wall
                foreach (Rectangle wall in walls)
                {
                    if (avatar.Intersects(wall) == true)
                    {
                        avatar.Y -= levelInfo.AvatarSpeed;
                        break;
                    }
                }
            }

            // up
            newKeyboardState = Keyboard.GetState();

            if(newKeyboardState.IsKeyDown(Keys.Up) == true &&
               avatar.Y > 0)
            {
                avatar.Y -= levelInfo.AvatarSpeed;

                // check if avatar touches a wall
                foreach (Rectangle wall in walls)
                {
                    if (avatar.Intersects(wall) == true)
                    {
                        avatar.Y += levelInfo.AvatarSpeed;
                        break;
                    }
                }
            }

            // reset time
            deltaTimeMilliSec = 0;

        }

        /// <summary>
        /// Draws the header, the floor, the exit, the walls and then the avatar, so the avatar
        /// appears above the walls; the header text shows the accumulated total plus this level's
        /// score, the remaining time rounded to whole seconds, the state and the level name.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, double totalScore)
        {
            spriteBatch.Draw(headBoardTexture, headBoard, Color.White);
            spriteBatch.Draw(floorTexture, floor, levelInfo.FloorColor);
            spriteBatch.Draw(stopTexture, stop, Color.White);

            // draw walls
            foreach (Rectangle wall in walls)
            {
                spriteBatch.Draw(wallTexture, wall, Color.White);
            }

            // draw avatar
            spriteBatch.Draw(avatarTexture, avatar, Color.White);
            
            spriteBatch.DrawString(font, "Score: " + (score + totalScore).ToString(), posScore, Color.Black);
            spriteBatch.DrawString(font, "Escape Time: " + System.Math.Round(countdownSec).ToString(), posCountdown, Color.Black);
            spriteBatch.DrawString(font, "State: " + levelState.ToString(), posLevelState, Color.Black);
            spriteBatch.DrawString(font, "Level: " + levelInfo.Name.ToString(), posLevelName, Color.Black);
        }

        /// <summary>
        /// Restores the timer, the score, the running state and the centred start position, so the
        /// same page can be played again without rebuilding its walls.
        /// </summary>
        public void Reset()
        {
            // clear runtime parameters
            countdownSec = levelInfo.MaxLevelTimeSec;
            score = 0;
            levelState = LevelState.Escape;

            // clear intern
            deltaTimeMilliSec = 0;
            avatar.X = start.Center.X - avatarSize / 2;
            avatar.Y = start.Center.Y - avatarSize / 2;
        }

        // accessors

        public LevelState LevelState
        {
            get {return levelState;}
        }

        public double Score
        {
            get {return score;}
        }
    }
}
