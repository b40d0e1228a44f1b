namespace Labearinth.Enums
{
    using System;

    /// <summary>
    /// Enum for different levelstates.
    /// </summary>
    public enum LevelState
    {
        /// <summary>
        /// Enum for naming the levelstate escape.
        /// </summary>
        Escape,
        
        /// <summary>
        /// Enum for naming the levelstate completed.
        /// </summary>
        Completed,
        
        /// <summary>
        /// Enum for naming the levelstate gameover.
        /// </summary>
        GameOver
    }
}
