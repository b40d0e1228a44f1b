namespace Labearinth.Infos
{
    using System.Collections.Generic;
    using Labearinth.Enums;
    using Microsoft.Xna.Framework; 
    using Microsoft.Xna.Framework.Audio; 
    using Microsoft.Xna.Framework.Content; 
    using Microsoft.Xna.Framework.Graphics; 
    using Microsoft.Xna.Framework.Input; 
    using Microsoft.Xna.Framework.Media; 
    
    /// <summary>
    /// This is an info containing specific information for each level.
    /// </summary>
    public class LevelInfo
    {
        private LevelName name;
        private string avatarName;
        private double maxLevelTimeSec;
        private double scoreFactor;
        private List<string> layout;
        private Color floorColor;
        private string wallName;
        private int avatarSpeed;
        private string soundName; 

        /// <summary>
        /// Initializes a new instance of the <see cref="LevelInfo" /> class and added specific informatiuon based on the chosen name.
        /// </summary>
        /// <param name="name">
        /// The name of the level (forest, cherry, ice).
        /// </param>
        public LevelInfo(LevelName name)
        {
            // All settings are fixed by the level name at construction. A LevelName with no case
            // here leaves the layout empty and the strings null.
            this.name = name;
            this.layout = new List<string>();
            // Every world uses the same avatar speed. The worlds differ in layout, score factor
            // and assets, not in movement speed.
            this.avatarSpeed = 2;

            switch (this.name)
            {
                case LevelName.Forest:
                    this.avatarName = "BrownBear";
                    this.maxLevelTimeSec = 50;
                    this.scoreFactor = 1;
                    this.soundName = "Sound_Forest";

                    // In the layout, X cells are walls, O cells are floor, A is where the avatar
                    // starts and Z is the exit. Every row in one level has the same length, and
                    // the outer rows and columns are walled except for the Z cell.
                    this.layout.Add("XXXXXXXXXXXXXXX");
                    this.layout.Add("XOXOOOXXOOOXOOX");
                    this.layout.Add("XOOOXOOOOXOOOXX");
                    this.layout.Add("XOXXXXXXXOXXOOX");
                    this.layout.Add("XOOOOOOOOOOOXOX");
                    this.layout.Add("XOXXXXXXXXXOXOX");
                    this.layout.Add("XAOOOOOOOOOOXOZ");
                    this.layout.Add("XXXXXXXXXXXXXXX");
                 
                    this.floorColor = Color.BlanchedAlmond;
                    this.wallName = "Forest_Wall";
                    break;

                case LevelName.Cherry:
                    this.avatarName = "PandaBear";
                    this.maxLevelTimeSec = 50;
                    this.scoreFactor = 1.5;
                    this.soundName = "Sound_Cherry";

                    this.layout.Add("XXXXXXXXXXXXXXXXXXX");
                    this.layout.Add("XAOOXOOOOXOOOXOXOOX");
                    this.layout.Add("XXXOXOXXOOXXOOOOXOX");
                    this.layout.Add("XOOOXOOXXOOOOXXOOOX");
                    this.layout.Add("XOXOOXOOXOXOXOOOXOX");
                    this.layout.Add("XOXXXOOXOXOXOXOXOOX");
                    this.layout.Add("XOOOOOXOOXOOOOXOOXX");
                    this.layout.Add("XOXXXOXXOOOXXOOXOOX");
                    this.layout.Add("XOOXOOOOOXOOXXOOXOZ");
                    this.layout.Add("XXXXXXXXXXXXXXXXXXX");

                    this.floorColor = Color.LightPink;
                    this.wallName = "Cherry_Wall";
                    break;

                case LevelName.Ice:
                    this.avatarName = "IceBear";
                    // All three worlds have the same 50-second limit, so difficulty comes only
                    // from maze size.
                    this.maxLevelTimeSec = 50;
                    // The score factor grows much more steeply than the maze size: the Ice world
                    // scores ten times the Forest world, while its grid is only about twice as
                    // large.
                    this.scoreFactor = 10;
                    this.soundName = "Sound_Ice";

                    this.layout.Add("XXXXXXXXXXXXXXXXXXXX");
                    this.layout.Add("XOOOOOOOOOOOOOOOXOOZ");
                    this.layout.Add("XOXOXXXXXOXXXXXOOOXX");
                    this.layout.Add("XOOXOOOOOXOOOOOXOXOX");
                    this.layout.Add("XOXOOXXXOOOXXXOOXOOX");
                    this.layout.Add("XOXOXOOOXOXOOOXOXOXX");
                    this.layout.Add("XOXOXOOOOOOOOOXOOOOX");
                    this.layout.Add("XOOOXOOOOXOOOOXXOXOX");
                    this.layout.Add("XOXOOXOOOOOOOXOOXOOX");
                    this.layout.Add("XXOXOOXOOOOOXOOXOOXX");
                    this.layout.Add("XOOOXOOXOOOXOOXOXOOX");
                    this.layout.Add("XOXOOXOOXOXOOXOOOXOX");
                    this.layout.Add("XOXXOOXXOXOXXOOXOXOX");
                    this.layout.Add("XAOOXOOOOOOOOOXOOOOX");
                    this.layout.Add("XXXXXXXXXXXXXXXXXXXX");

                    this.floorColor = Color.DeepSkyBlue;
                    this.wallName = "Ice_Wall";
                    break;
            }
        }
        
        /// <summary>
        /// Returns the name of the chosen world (forest, cherry, ice).
        /// </summary>
        public LevelName Name
        {
            get { return this.name; }
        }
        
        /// <summary>
        /// Returns the name of the avatar for each world (brownbear, pandabear, icebear).
        /// </summary>
        public string AvatarName
        {
            get { return this.avatarName; }
        }
          
        /// <summary>
        /// Returns the maximum time for completing/escaping a world level.
        /// </summary>
        public double MaxLevelTimeSec
        {
            get { return this.maxLevelTimeSec; }
        }

        /// <summary>
        /// Returns the score factor of the world level.
        /// </summary>
        public double ScoreFactor
        {
            get { return this.scoreFactor; }
        }
          
        /// <summary>
        /// Returns the entire build layout of a world level
        /// </summary>
        public List<string> Layout
        {
            // The getter hands out the list the class holds, so a caller that changes it changes
            // this level's layout.
            get { return this.layout; }
        } 
            
        /// <summary>
        /// Returns the color of the background floor for each world.
        /// </summary>
        public Color FloorColor
        {
            get { return this.floorColor; }
        } 

        /// <summary>
        /// Returns the texture name for the wall for each world.
        /// </summary>
        public string WallName
        {
            get { return this.wallName; }
        }
        
        /// <summary>
        /// Returns the speed of the avatar.
        /// </summary>
        public int AvatarSpeed
        {
            get { return this.avatarSpeed; }
        }
        
        /// <summary>
        /// Returns the sound name to plat when game starts.
        /// </summary>
        public string SoundName
        {
            get { return this.soundName; }
        }  
           
    }
    
    
    
}
