using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Interface for saved game metadata.
    /// </summary>
    public interface ISavedGameMetadata
    {
        /// <summary>
        /// Gets a value indicating <c>true</c> if this instance is open.
        /// </summary>
        /// <value><c>true</c> if this instance is open; otherwise, <c>false</c>.</value>
        bool IsOpen { get;  }

        /// <summary>
        /// Gets the filename for the saved game.
        /// </summary>
        /// <value>The filename.</value>
        string Filename { get;  }

        /// <summary>
        /// Gets the description of the saved game.
        /// </summary>
        /// <value>The description.</value>
        string Description { get;  }

        /// <summary>
        /// Gets the URL to the cover image for this saved game.
        /// </summary>
        /// <value>A URL to the cover image.</value>
        string CoverImageURL { get;  }

        /// <summary>
        /// Gets the total time played.
        /// </summary>
        /// <value>The total time played.</value>
        TimeSpan TotalTimePlayed { get;  }

        /// <summary>
        /// Gets the last modified timestamp in UTC.
        /// </summary>
        /// <value>The last modified timestamp.</value>
        DateTime LastModifiedTimestamp { get;  }
    }
}
