namespace Labearinth.Enums
{
    using System;

    /// <summary>
    /// Enum for different names for pages.
    /// </summary>
    public enum PageName
    {
        /// <summary>
        /// Enum for naming the launch page.
        /// </summary>
        Launch,
    
        /// <summary>
        /// Enum for naming the selection page.
        /// </summary>
        Select,
        
        /// <summary>
        /// Enum for naming the game page.
        /// </summary>
        Game,
        
        /// <summary>
        /// Enum for naming the help page.
        /// </summary>
        Help,
        
        /// <summary>
        /// Enum for naming the result page.
        /// </summary>
        Result,
        
        /// <summary>
        /// Enum for naming the credits page.
        /// </summary>
        Credits
    }
}
