/*
 * Draws a two-by-two menu of level icons plus a help entry, with a small cursor steered by the
 * arrow keys. Update reads the keyboard once per frame and does one of three things: R highlights
 * the item under the cursor, Y chooses it, and otherwise the cursor moves and the highlight is
 * cleared. A choice raises LevelChoosen (and sets SelectedLevel) or HelpChoosen, which the owner
 * reads and then clears with Reset. The item rectangles are laid out in LoadContent, which must
 * therefore run before Update or Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

namespace Labearinth.Pages
{
    using Enums;

    public class SelectionPage
    {
        // window size
        private int windowHeight;
        private int windowWidth;

        // level entries
        private Rectangle levelForest;
        private Rectangle levelIce;
        private Rectangle levelCherry;
        private Rectangle help;

        // level extrus
        private Texture2D levelTextureForest;
        private Texture2D levelTextureIce;
        private Texture2D levelTextureCherry;
        private Texture2D helpTexture;
        /// <summary>
        /// The four menu rectangles in the order forest, cherry, ice, help; selectedMenuItem
        /// indexes this list to find the item to highlight.
        /// </summary>
        private List<Rectangle> itemRect;

        // disabled item
        private Rectangle disabledItem;
        private Texture2D disabledItemTexture;

        // cursor
        private Rectangle cursor;
        private Texture2D cursorTexture;

        // positions
        private Vector2 posCherry;
        private Vector2 posIce;
        private Vector2 posForest;
        private Vector2 posHelp;
        /// <summary>
        /// -1 means that no item is highlighted; otherwise it is an index into itemRect.
        /// </summary>
        private int selectedMenuItem;

        // text
        private SpriteFont font;

        // menu item top left pos
        private int menuStartX;
        private int menuStartY;

        // menu item size
        private int itemSize;

        // chosen level
        private LevelName selectedLevel;
        private bool levelChoosen;
        private bool helpChoosen;

        public SelectionPage(int windowWidth, int windowHeight)
        {
            this.windowHeight = windowHeight;
            this.windowWidth = windowWidth;

            // The four labels sit in an 80-pixel header grid: two columns split at half the window
            // width, and two rows at y = 1 and y = 41.
            posCherry = new Vector2(1, 1);
            posForest = new Vector2(windowWidth / 2 + 1, 1);
            posIce = new Vector2(1, 80 /2 + 1);
            posHelp = new Vector2(posForest.X, posIce.Y);

            // calculate menu poisition
            menuStartX = windowWidth / 2 +  100;
            // The top-left corner of the menu, right of centre and above the middle. For example,
            // with 1920x1080 it is at (1060, 340), so the items cover (1060, 340) to (1460, 740).
            menuStartY = windowHeight / 2 - 200;
            itemSize = 200;

            // Ice is the default returned by SelectedLevel until a level has actually been chosen.
            selectedLevel = LevelName.Ice;
            selectedMenuItem = -1;
            levelChoosen = false;
            helpChoosen = false;
        }

        // member functions

        public void LoadContent(ContentManager content)
        {
            // load menu items
            itemRect = new List<Rectangle>();
            levelForest = new Rectangle(menuStartX, menuStartY, itemSize, itemSize);
            // Items are laid out two by two without a gap, each 200 pixels square.
            levelCherry = new Rectangle(menuStartX + itemSize, menuStartY, itemSize, itemSize);
            // menuStartY is advanced in place to lay out the second row, so LoadContent must be
            // called only once, or the menu would shift further down.
            menuStartY += itemSize;
            levelIce = new Rectangle(menuStartX, menuStartY, itemSize, itemSize);
            help = new Rectangle(menuStartX + itemSize, menuStartY, itemSize, itemSize);

            // Insertion order fixes the indices: forest 0, cherry 1, ice 2, help 3.
            itemRect.Add(levelForest);
            itemRect.Add(levelCherry);
            itemRect.Add(levelIce);
            itemRect.Add(help);

            // load menu pictures
            levelTextureForest = content.Load<Texture2D>("LevelForestIcon");
            levelTextureCherry = content.Load<Texture2D>("LevelCherryIcon");
            levelTextureIce = content.Load<Texture2D>("LevelIceIcon");
            helpTexture = content.Load<Texture2D>("Help");

            // load disbaled item
            int xyDis = itemSize / 2;
            int widthDis = itemSize;
            int heightDis = itemSize / 4;
            // A 200x50 banner at (100, 100) that is only drawn and plays no part in the hit tests.
            disabledItem = new Rectangle(xyDis, xyDis, widthDis, heightDis);
            disabledItemTexture = content.Load<Texture2D>("DisabledItem");

            // load cursor
            cursor = new Rectangle(xyDis, xyDis+ heightDis, widthDis/10, heightDis);
            Texture2D cursorImage = content.Load<Texture2D>("Cursor");
            int size = widthDis/10;
            // The cursor texture is a 20x20 copy of the cursor image's pixel data; the same
            // texture is also stretched over an item to highlight it.
            cursorTexture = new Texture2D(cursorImage.GraphicsDevice, size, size);
            Color[] data = new Color[size*size];
            cursorImage.GetData<Color>(data);
            cursorTexture.SetData(data);

            // load font
            font = content.Load<SpriteFont>("MainFont");
        }

        public void Update()
        {
            // react to user input
            if(Keyboard.GetState().IsKeyDown(Keys.R) == true)
            {
                // level should be displayed
                // -> check if cursor is over any item

                if(levelForest.Contains(cursor) == true)
                {
                    selectedMenuItem = GetItemIndex(levelForest);
                }
                else if(levelCherry.Contains(cursor) == true)
                {
                    selectedMenuItem = GetItemIndex(levelCherry);
                }
                else if(levelIce.Contains(cursor) == true)
                {
                    selectedMenuItem = GetItemIndex(levelIce);
                }
                else if(help.Contains(cursor) == true)
                {
                    selectedMenuItem = GetItemIndex(help);
                }
                else
                {
                    // Pressing R with the cursor outside every item removes the highlight.
                    selectedMenuItem = -1;
                }
            }
            else if(Keyboard.GetState().IsKeyDown(Keys.Y) == true)
            {
                // level should be choosen
                // -> check if cursor is over any item

                if (levelForest.Contains(cursor) == true)
                {
                    selectedMenuItem = GetItemIndex(levelForest);
                    selectedLevel = LevelName.Forest;
                    levelChoosen = true;
                }
                else if (levelCherry.Contains(cursor) == true)
                {
                    selectedMenuItem = GetItemIndex(levelCherry);
                    selectedLevel = LevelName.Cherry;
                    levelChoosen = true;
                }
                else if (levelIce.Contains(cursor) == true)
                {
                    selectedMenuItem = GetItemIndex(levelIce);
                    selectedLevel = LevelName.Ice;
                    levelChoosen = true;
                }
                else if (help.Contains(cursor) == true)
                {
                    // Choosing help leaves SelectedLevel unchanged and shows no highlight.
                    helpChoosen = true;
                    selectedMenuItem = -1;
                }
                else
                {
                    // Y pressed outside every item sets the level back to Ice but raises no flag,
                    // so the page stays open.
                    selectedLevel = LevelName.Ice;
                    selectedMenuItem = -1;
                }
            }
            // keyboard control
            else
            {
                // cursor movement x axis
                KeyboardState newKeyboardState = Keyboard.GetState();

                // Right takes priority over Left and Down over Up when both keys of a pair are
                // held; the bounds keep the cursor rectangle inside the window.
                if(newKeyboardState.IsKeyDown(Keys.Right) == true &&
                   cursor.X < windowWidth - cursor.Width)
                {
                    // The cursor moves 10 pixels per frame while a key is held.
                    cursor.X += 10;
                }
                else if(newKeyboardState.IsKeyDown(Keys.Left) == true &&
                        cursor.X > 0)
                {
                    cursor.X -= 10;
                }

                // cursor movement  y axis
                newKeyboardState = Keyboard.GetState();

                if(newKeyboardState.IsKeyDown(Keys.Down) == true &&
                   cursor.Y < windowHeight - cursor.Height)
                {
                    cursor.Y += 10;
                }
                else if(newKeyboardState.IsKeyDown(Keys.Up) == true &&
                        cursor.Y > 0)
                {
                    cursor.Y -= 10;
                }
   
                // reset seledcted item
                selectedMenuItem = -1;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // draw levels
            spriteBatch.Draw(levelTextureForest, levelForest, Color.White);
            spriteBatch.Draw(levelTextureCherry, levelCherry, Color.White);
            spriteBatch.Draw(levelTextureIce, levelIce, Color.White);
            spriteBatch.Draw(helpTexture, help, Color.White);

            // highlight selected item
            if(selectedMenuItem != -1)
            {
                // The highlight is the cursor texture drawn at half opacity over the whole item
                // rectangle.
                spriteBatch.Draw(cursorTexture, itemRect[selectedMenuItem], Color.White * 0.5f);
            }

            spriteBatch.Draw(disabledItemTexture, disabledItem, Color.White);

            // draw cursor
            spriteBatch.Draw(cursorTexture, cursor, null, Color.White, 0, new Vector2(cursor.Width / 2, cursor.Width / 2), SpriteEffects.None, 1);

            spriteBatch.DrawString(font, "Forest", posForest, Color.Black);
            spriteBatch.DrawString(font, "Cherry", posCherry, Color.Black);
            spriteBatch.DrawString(font, "Ice", posIce, Color.Black);
            spriteBatch.DrawString(font, "Help", posHelp, Color.Black);
        }

        /// <summary>
        /// Clears only the two choice flags; the cursor position, the highlight and the selected
        /// level are kept for the next visit.
        /// </summary>
        public void Reset()
        {
            // reset flags
            levelChoosen = false;
            helpChoosen = false;
        }

        /// <summary>
        /// Looks the rectangle up in itemRect by value equality and returns its index from 0 to 3,
        /// or -1 when no stored rectangle has the same position and size.
        /// </summary>
        private int GetItemIndex(Rectangle item)
        {
            int index =  -1;

            switch(itemRect.IndexOf(item))
            {
                case 0:
                {
                    index = 0;
                    break;
                }
                case 1:
                {
                    index = 1;
                    break;
                }
                case 2:
                {
                    index = 2;
                    break;
                }
                case 3:
                {
                    index = 3;
                    break;
                }
            }

            return index;
        }

        // accessors

        public LevelName SelectedLevel
        {
            get {return selectedLevel;}
        }

        public bool LevelChoosen
        {
            get {return levelChoosen;}
        }

        public bool HelpChoosen
        {
            get {return helpChoosen;}
        }
    }
}
