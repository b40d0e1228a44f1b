namespace Labearinth.Enums
{
    using System;

    /// <summary>
    /// Enum for different names for levels.
    /// </summary>
    public enum LevelName
    {
        /// <summary>
        /// Enum for naming the forest level.
        /// </summary>
        Forest,
        
        /// <summary>
        /// Enum for naming the ice level.
        /// </summary>
        Ice,
        
        /// <summary>
        /// Enum for naming the cherry level.
        /// </summary>
        Cherry
    }
}
